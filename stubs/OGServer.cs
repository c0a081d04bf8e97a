// Stand-in for the OG server, on a loopback port of this machine: the backdoor's password check
// always refuses, and the remote config is served from the staging and live files in ogserver/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class OGServer
{
	/// <summary>Starts listening on a free loopback port and returns the server's address.</summary>
	public static string Start()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string host = "http://127.0.0.1:" + port;
		var listener = new HttpListener();
		listener.Prefixes.Add(host + "/");
		listener.Start();
		Task.Run(async () =>
		{
			while (true) Answer(await listener.GetContextAsync());
		});
		return host;
	}

	static void Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		string body = null;
		if (context.Request.HttpMethod == "POST" && path == "/api/backdoor-authenticate")
		{
			body = "password failed";
		}
		else if (context.Request.HttpMethod == "GET" && path.StartsWith("/api/remote-config/"))
		{
			string file = Path.Combine(AppContext.BaseDirectory, "ogserver", Path.GetFileName(path) + ".json");
			if (File.Exists(file)) body = File.ReadAllText(file);
		}
		context.Response.StatusCode = body == null ? 404 : 200;
		byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}
}

// Stand-in for the Unity engine's runtime services: Time, Debug, Application, PlayerPrefs,
// Resources, Input, Network, the on-screen keyboard, JsonUtility and WWW. Settings come from
// environment variables: UNITY_PERSISTENT_DATA_PATH, UNITY_DEBUG_BUILD.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 here; in Unity that is only the default, and scripts may set it.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get; } = Environment.GetEnvironmentVariable("UNITY_DEBUG_BUILD") == "1";

        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Log("Warning: " + message); }
        public static void LogError(object message) { Log("Error: " + message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Log("Exception: " + exception); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool isEditor { get { return false; } }

        public static string persistentDataPath { get; } = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? "persistent-data");
    }

    /// <summary>Kept in PlayerPrefs.json in the data folder; written by Save and when the player stops.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out JsonElement v) ? v.GetInt32() : defaultValue; }

        public static void SetInt(string key, int value) { Prefs[key] = JsonSerializer.SerializeToElement(value); }

        public static void DeleteKey(string key) { Prefs.Remove(key); }

        public static void Save()
        {
            if (prefs == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }
    }

    /// <summary>Holds the prefabs that the game's start registers under their names.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) { assets[path] = asset; }

        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
    }

    public struct NetworkPlayer
    {
        /// <summary>
        /// Always the loopback address here, where Unity reports the device's own address.
        /// </summary>
        public string ipAddress { get { return "127.0.0.1"; } }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    /// <summary>The on-screen keyboard; the player's `type TEXT` command answers the open one.</summary>
    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard open;

        public string text { get; set; }
        public bool done { get; internal set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            // Only the starting text is kept; the keyboard type and the other options that Unity
            // uses are ignored.
            open = new TouchScreenKeyboard { text = text };
            return open;
        }
    }

    /// <summary>Public fields only, as the engine serializes them; handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Only public fields are written and read here, since System.Text.Json skips private ones;
        /// Unity also handles private fields marked SerializeField.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { info => { foreach (JsonPropertyInfo p in info.Properties.Where(p => p.AttributeProvider is System.Reflection.PropertyInfo).ToArray()) info.Properties.Remove(p); } }
            }
        };

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
        }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class WWWForm
    {
        readonly StringBuilder body = new StringBuilder();

        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };

        public byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }

        public void AddField(string fieldName, string value)
        {
            if (body.Length > 0) body.Append('&');
            body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value));
        }
    }

    /// <summary>
    /// A real HTTP request. A coroutine that yields it resumes on the next frame, which waits for the
    /// answer, so that a run repeats the same way however fast the frames go.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<(string text, string error)> request;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
            {
                message.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            request = Send(message);
        }

        static async Task<(string, string)> Send(HttpRequestMessage message)
        {
            try
            {
                using HttpResponseMessage response = await client.SendAsync(message);
                string text = await response.Content.ReadAsStringAsync();
                return (text, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
            }
            catch (Exception e)
            {
                return ("", e.Message);
            }
        }

        public bool isDone { get { return request.IsCompleted; } }

        internal bool Finish() { request.Wait(); return true; }
        public string text { get { return isDone ? request.Result.text : ""; } }
        public string error { get { return isDone ? request.Result.error : null; } }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

        /// <summary>
        /// Does nothing here, where Unity's Dispose aborts a request still under way.
        /// </summary>
        public void Dispose() { }
    }
}

/*
 * Wraps one HttpListener request for route dispatch: it exposes the request and response, decodes
 * the URL path once in the constructor, and carries per-request routing state (the regex match,
 * the pass flag and the current route index).
 */
using System.Net;



using System.Text.RegularExpressions;




using UnityEngine;



namespace CUDLR {
  public class RequestContext {

    public HttpListenerContext context;



    public HttpListenerRequest Request {

      get {

        return context.Request;

      }

    }



    public HttpListenerResponse Response {

      get {

        return context.Response;

      }

    }



    public Match match;

    public bool pass;

    public string path;

    public int currentRoute;



    public RequestContext (HttpListenerContext ctx) {

      this.context = ctx;

      match = null;

      pass = false;

      // The path is unescaped here so routes match decoded text, and a bare "/" is served as
      // "/index.html".
      path = WWW.UnEscapeURL (this.context.Request.Url.AbsolutePath);

      if (path == "/") {

        path = "/index.html";

      }

      currentRoute = 0;

    }

  }

}

// Stand-in for the game's HTTP server: the patch files under /patch/ and the game API (README "The HTTP game server") on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Boomlagoon.JSON;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class HttpServer
    {
        /// <summary>A request's handler: reads the body q, changes the account a (null before login), adds the reply's fields to r; returns the result code.</summary>
        public delegate HttpResult Handler(Account a, JSONObject q, JSONObject r);

        static readonly Dictionary<string, Handler> s_Routes = new Dictionary<string, Handler>();
        // Paths answered without an access token.
        static readonly HashSet<string> s_Open = new HashSet<string> { "/user/guest_id", "/user/create", "/user/login", "/etc/server_status" };
        static HttpListener s_Listener;

        /// <summary>The urlKey the client's NetworkManager hands HttpController (a scene value; REVOLT3_URL_KEY, default empty as the unset field).</summary>
        public static string UrlKey = Environment.GetEnvironmentVariable("REVOLT3_URL_KEY") ?? string.Empty;

        public static void Route(string path, Handler handler)
        {
            s_Routes[path] = handler;
        }

        public static void Start(int port)
        {
            ApiUser.Register();
            ApiGarage.Register();
            ApiRace.Register();
            ApiSocial.Register();

            s_Listener = new HttpListener();
            s_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            s_Listener.Start();
            Thread thread = new Thread(Loop) { IsBackground = true, Name = "HttpServer" };
            thread.Start();
        }

        static void Loop()
        {
            while (s_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = s_Listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        /// <summary>Answers one request: a patch file, or the game API's JSON reply.</summary>
        public static void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            try
            {
                if (path.StartsWith("/patch/"))
                {
                    byte[] file = PatchFiles.Get(Uri.UnescapeDataString(path.Substring("/patch/".Length)));
                    if (file == null)
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    else
                    {
                        ctx.Response.ContentType = "application/octet-stream";
                        ctx.Response.OutputStream.Write(file, 0, file.Length);
                    }
                }
                else
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(Answer(path, ctx.Request.QueryString, body).ToString());
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("HttpServer " + path + ": " + e);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }

        /// <summary>The reply to a game request: {"result": code, ...fields}.</summary>
        public static JSONObject Answer(string path, System.Collections.Specialized.NameValueCollection query, string body)
        {
            JSONObject r = new JSONObject();
            r.Add("result", 0);
            HttpResult result;
            Handler handler;
            string token = query["accesstoken"] ?? string.Empty;
            JSONObject q = JSONObject.Parse(body);
            if (query["key"] != Md5(query["seed"] + "." + UrlKey + "." + token) || q == null)
            {
                result = HttpResult.ERR_URL_PARAM;
            }
            else if (!s_Routes.TryGetValue(path, out handler))
            {
                result = HttpResult.ERR_NOT_DEVEL;
            }
            else
            {
                lock (Accounts.Sync)
                {
                    Account a = Accounts.FindByToken(token);
                    if (a == null && !s_Open.Contains(path))
                    {
                        result = HttpResult.ERR_USER_NOT_FOUND;
                    }
                    else
                    {
                        try
                        {
                            result = handler(a, q, r);
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("HttpServer " + path + ": " + e);
                            result = HttpResult.ERR_LOGIC_ERROR;
                        }
                    }
                }
            }
            if (result != HttpResult.OK)
            {
                r.Clear();
            }
            r.Add("result", (int)result);
            return r;
        }

        static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}

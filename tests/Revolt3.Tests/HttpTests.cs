using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Boomlagoon.JSON;
using ProudNetClient;
using UnityEngine;
using Revolt3;
using Xunit;

[Collection("Player")]
public class HttpTests
{
    // A one-request HTTP server on 127.0.0.1 that answers with the given reply (or never, if null).
    sealed class OneShotServer : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        public readonly string Url;
        public readonly Task<(string path, string query, string body)> Request;

        public OneShotServer(string reply)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(Url);
            m_listener.Start();
            Request = Task.Run(async () =>
            {
                HttpListenerContext ctx = await m_listener.GetContextAsync();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                if (reply != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                return (ctx.Request.Url.AbsolutePath, ctx.Request.Url.Query, body);
            });
        }

        public void Dispose() { m_listener.Close(); }
    }

    static (int err, JSONObject json) Send(string url, float timeout, Func<HttpBase, Protocol> request)
    {
        GameObject go = new GameObject("Network");
        HttpScriptLoader loader = go.AddComponent<HttpScriptLoader>();
        loader.Init();
        HttpController http = go.AddComponent<HttpController>();
        http.Initialize(url, "urlkey", timeout);
        int err = -1;
        JSONObject json = null;
        http.Send(request(loader.GetHttp()), new Listener((e, j) => { err = e; json = j; }), false);
        for (int i = 0; i < 2000 && err == -1; i++)
        {
            Player.Frame();
            Thread.Sleep(2);
        }
        UnityEngine.Object.Destroy(go);
        return (err, json);
    }

    [Fact]
    public async Task NetworkManagerGuestIdIsPostedWithSeedKeyAndReplyIsParsed()
    {
        using (OneShotServer server = new OneShotServer("{\"result\":0,\"guest_id\":\"g-42\"}"))
        {
            Environment.SetEnvironmentVariable("REVOLT3_HTTP_URL", server.Url);
            GameObject go = new GameObject("NetworkManager");
            HttpScriptLoader loader = go.AddComponent<HttpScriptLoader>();
            loader.Init();
            go.AddComponent<HttpController>().Initialize(server.Url, "urlkey", 10f);
            NetworkManager manager = go.AddComponent<NetworkManager>();
            NetworkManager.HttpResult err = (NetworkManager.HttpResult)(-1);
            JSONObject json = null;

            manager.CreateGuestID((e, j) => { err = e; json = j; });
            for (int i = 0; i < 2000 && (int)err == -1; i++)
            {
                Player.Frame();
                Thread.Sleep(2);
            }
            UnityEngine.Object.Destroy(go);
            Environment.SetEnvironmentVariable("REVOLT3_HTTP_URL", null);

            Assert.Equal(NetworkManager.HttpResult.OK, err);
            Assert.Equal("g-42", json.GetString("guest_id"));
            (string path, string query, string body) = await server.Request;
            Assert.Equal("/user/guest_id", path);
            Assert.Equal("", JSONObject.Parse(body).GetString("dummy"));
            string seed = query.Split('&')[0].Substring("?seed=".Length);
            Assert.Contains("&key=" + CustomFunction.GetMd5Hash(seed + ".urlkey." + Protocol.access_token), query);
        }
    }

    [Fact]
    public async Task ServerErrorCodeReachesTheListener()
    {
        using (OneShotServer server = new OneShotServer("{\"result\":10032}"))
        {
            (int err, JSONObject json) = Send(server.Url, 10f, h => h.NickChange("Racer"));

            Assert.Equal(10032, err);
            (string path, string query, string body) = await server.Request;
            Assert.Equal("/user/nick_change", path);
            Assert.Equal("Racer", JSONObject.Parse(body).GetString("nickname"));
        }
    }

    [Fact]
    public void NoReplyWithinTheTimeoutIsHttpTimeOut()
    {
        using (OneShotServer server = new OneShotServer(null))
        {
            Assert.Equal(4, Send(server.Url, 0.5f, h => h.MsgCheck()).err);
        }
    }
}

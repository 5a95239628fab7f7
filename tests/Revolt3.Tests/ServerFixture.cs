using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Revolt3.Server;
using UnityEngine;

// The stand-in servers (stubs/Server) for the tests that talk to them: ServerFixture.Ensure() starts the built
// Revolt3.Server.dll once per test run unless 127.0.0.1:20080 already answers; it ends with the test process
// (REVOLT3_SERVER_PARENT).
public static class ServerFixture
{
    public const int HttpPort = 20080;
    public static readonly string Url = "http://127.0.0.1:" + HttpPort + "/";

    static readonly object s_Lock = new object();
    static Process s_Server;
    static readonly StringBuilder s_Output = new StringBuilder();
    static bool s_Ready;

    /// <summary>The repository root: the folder up from the test assembly holding Revolt3.slnx.</summary>
    public static string RepoRoot
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Revolt3.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }

    static bool Listening()
    {
        using (TcpClient client = new TcpClient())
        {
            try
            {
                return client.ConnectAsync("127.0.0.1", HttpPort).Wait(500) && client.Connected;
            }
            catch (AggregateException)
            {
                return false;
            }
        }
    }

    /// <summary>Makes sure the servers run: the HTTP port answers, or the started program said it is ready (it builds the DB first).</summary>
    public static void Ensure()
    {
        lock (s_Lock)
        {
            if (s_Ready || (s_Server == null && Listening()))
            {
                s_Ready = true;
                return;
            }
            if (s_Server == null)
            {
                // The server's scratch folder (the built DB) beside the test assembly, rebuilt by each start.
                string data = Path.Combine(AppContext.BaseDirectory, "ServerData");
                ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Revolt3.Server.dll") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = AppContext.BaseDirectory,
                };
                start.Environment["REVOLT3_RESOURCES"] = Path.Combine(RepoRoot, "Resources");
                start.Environment["REVOLT3_SERVER_DATA"] = data;
                start.Environment["REVOLT3_SERVER_PARENT"] = Environment.ProcessId.ToString();
                s_Server = Process.Start(start);
                s_Server.OutputDataReceived += (s, e) => { lock (s_Output) { s_Output.AppendLine(e.Data); } };
                s_Server.ErrorDataReceived += (s, e) => { lock (s_Output) { s_Output.AppendLine(e.Data); } };
                s_Server.BeginOutputReadLine();
                s_Server.BeginErrorReadLine();
            }
            for (int i = 0; i < 900 && !s_Ready; i++)
            {
                lock (s_Output)
                {
                    s_Ready = s_Output.ToString().Contains("servers ready");
                }
                if (s_Server.HasExited)
                {
                    // another run's servers took the ports meanwhile: use them
                    s_Ready = Listening();
                    break;
                }
                Thread.Sleep(100);
            }
            if (!s_Ready)
            {
                throw new InvalidOperationException("the stand-in servers did not start:\n" + s_Output);
            }
        }
    }
}

// The stand-in servers answering on the game's frame thread, so a test can give the account what a job spends
// (pieces, materials, coins) and read what the server keeps: its HTTP listener only queues the requests.
public sealed class InProcessServer : MonoBehaviour
{
    static readonly ConcurrentQueue<HttpListenerContext> s_Requests = new ConcurrentQueue<HttpListenerContext>();
    static string s_Url;

    /// <summary>Runs on the account before the server answers its /user/info (the login's), so the client loads what it was given.</summary>
    public static Action<Account> OnInfo;

    /// <summary>The folder of its patch files and tables (SqliteData.db).</summary>
    public static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "InProcessServerData");

    /// <summary>Whether the server listens: each new game then gets the object that answers on its frames (GameSession).</summary>
    public static bool Started { get { return s_Url != null; } }

    /// <summary>Points the games started from now on at this server (its patch files and its game API), or, with false, back
    /// at their default server.</summary>
    public static void Use(bool use)
    {
        Environment.SetEnvironmentVariable("REVOLT3_PATCH_URL", use ? Url + "patch/" : null);
        Environment.SetEnvironmentVariable("REVOLT3_HTTP_URL", use ? Url : null);
    }

    /// <summary>Builds the patch files and listens on a free port of 127.0.0.1 (once a test run); the base URL.</summary>
    public static string Url
    {
        get
        {
            if (s_Url != null) return s_Url;
            PatchFiles.Prepare(Path.Combine(GameSession.RepoRoot, "Resources"), DataDir);
            ApiUser.Register();
            ApiGarage.Register();
            ApiRace.Register();
            ApiSocial.Register();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    try { s_Requests.Enqueue(listener.GetContext()); }
                    catch (Exception) { return; }
                }
            }) { IsBackground = true }.Start();
            return s_Url = "http://127.0.0.1:" + port + "/";
        }
    }

    void Update()
    {
        HttpListenerContext ctx;
        while (s_Requests.TryDequeue(out ctx))
        {
            Account account = ctx.Request.Url.AbsolutePath == "/user/info" && OnInfo != null
                ? Accounts.FindByToken(ctx.Request.QueryString["accesstoken"] ?? "") : null;
            if (account != null) OnInfo(account);
            HttpServer.Serve(ctx);
        }
    }
}

// Stand-in for the game's servers: builds the patch files, then serves HTTP (patch + game API) and the ProudNet chat and game servers on 127.0.0.1 until killed.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Revolt3.Server
{
    public static class Program
    {
        public const int HttpPort = 20080, ChatPort = 20360, GamePort = 20160;

        public static int Main(string[] args)
        {
            string resources = Path.GetFullPath(Environment.GetEnvironmentVariable("REVOLT3_RESOURCES") ?? "Resources");
            string work = Path.GetFullPath(Environment.GetEnvironmentVariable("REVOLT3_SERVER_DATA") ?? "ServerData");
            PatchFiles.Prepare(resources, work);
            HttpServer.Start(HttpPort);
            ProudServers.Start(ChatPort, GamePort);
            Console.WriteLine("Revolt3 stand-in servers ready: http 127.0.0.1:" + HttpPort + ", chat " + ChatPort + ", game " + GamePort);
            string parent = Environment.GetEnvironmentVariable("REVOLT3_SERVER_PARENT");
            if (parent != null)
            {
                // Started by the tests (ServerFixture): ends with the test process.
                Process.GetProcessById(int.Parse(parent)).WaitForExit();
                return 0;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

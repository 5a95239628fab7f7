// The start: the host's part of Unity for the game. Points the addresses at this machine, loads scene "Main",
// runs the frames at real-time pace and takes the typed commands (Commands) from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Engine = UnityEngine.Player;

namespace Revolt3.Player
{
    public static class Program
    {
        /// <summary>The host's settings and scene "Main" (what Unity does before the first frame).</summary>
        public static void Start()
        {
            AssetBundles.Utility.PatchUrl = Environment.GetEnvironmentVariable("REVOLT3_PATCH_URL") ?? "http://127.0.0.1:20080/patch/";
            Engine.SceneLoader = name => { if (name == "Main") MainScene.Build(); };
            Engine.LoadScene("Main");
        }

        public static int Main(string[] args)
        {
            Start();
            Commands commands = new Commands { Pace = Engine.FrameStep };
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            Console.WriteLine("Revolt3: type commands (help lists them)");
            while (!commands.Quitted && !Engine.QuitRequested)
            {
                string line;
                if (lines.TryTake(out line)) commands.Run(line);
                else if (lines.IsCompleted) commands.Run("quit");
                else commands.Frames(1);
            }
            if (!commands.Quitted) Engine.Quit();
            return 0;
        }
    }
}

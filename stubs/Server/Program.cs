// Stand-in for the game's servers: starts them all on 127.0.0.1 and runs until killed.
using System;
using System.Threading;

namespace Revolt3.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("Revolt3 stand-in servers: nothing to serve yet");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

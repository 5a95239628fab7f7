// Stand-in for the game's HTTP server (placeholder until the game API lands).
namespace Revolt3.Server
{
    public static class HttpServer
    {
        public static void Start(int port) { }
    }
}

// Stand-in for the game's ProudNet chat and game servers (placeholder until they land).
namespace Revolt3.Server
{
    public static class ProudServers
    {
        public static void Start(int chatPort, int gamePort) { }
    }
}

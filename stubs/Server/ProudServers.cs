// Stand-in for the game's ProudNet chat and game servers: starts both on 127.0.0.1, each on its own NetServer (background threads).
namespace Revolt3.Server
{
    public static class ProudServers
    {
        public static ChatServer Chat { get; private set; }
        public static GameServer Game { get; private set; }

        /// <summary>Starts the chat and game servers (the game tables through DataManager, as PatchFiles.Prepare left them); returns at once.</summary>
        public static void Start(int chatPort, int gamePort)
        {
            Start(chatPort, gamePort, GameTables.Load());
        }

        /// <summary>The same with the given tables; port 0 picks a free port (see Chat.Port, Game.Port).</summary>
        public static void Start(int chatPort, int gamePort, GameTables tables)
        {
            Stop();
            Game = new GameServer(tables);
            Game.Start(gamePort);
            Chat = new ChatServer(Game);
            Chat.Start(chatPort);
        }

        public static void Stop()
        {
            Chat?.Dispose();
            Game?.Dispose();
            Chat = null;
            Game = null;
        }
    }
}

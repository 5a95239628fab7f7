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
            Game = new GameServer(GameTables.Load());
            Game.Start(gamePort);
            Chat = new ChatServer(Game);
            Chat.Start(chatPort);
        }
    }
}

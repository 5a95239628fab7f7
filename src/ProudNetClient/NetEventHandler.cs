using System;

namespace ProudNetClient
{
    // The game's old socket layer; only NetworkManager.Send (never called) reaches it.
    public class NetEventHandler
    {
        public static readonly NetEventHandler Instance = new NetEventHandler();

        public void Send(StateObject peer, SocketStream stream)
        {
            throw new NotSupportedException("The socket layer is not part of this client; requests go through HttpController.");
        }
    }
}

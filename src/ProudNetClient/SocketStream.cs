namespace ProudNetClient
{
    public class SocketStream
    {
    }
}

namespace ProudNetClient
{
    public class StateObject
    {
    }
}

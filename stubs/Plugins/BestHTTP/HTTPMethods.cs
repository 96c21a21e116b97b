// Stand-in for the BestHTTP plug-in: the game names the namespace BestHTTP and calls none of its requests (its chat goes through WebSocketClient), so it holds the method names alone.
namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }
}

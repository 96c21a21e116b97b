// Stand-in for the Facebook Unity SDK's MiniJSON (Facebook.MiniJSON): the game only names the namespace, so the class holds nothing.
namespace Facebook.MiniJSON
{
    public static class Json
    {
    }
}

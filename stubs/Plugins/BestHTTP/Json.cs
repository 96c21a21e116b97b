// Stand-in for the BestHTTP plug-in's JSON helper (BestHTTP.JSON): the game only names the namespace, so the class holds nothing.
namespace BestHTTP.JSON
{
    public static class Json
    {
    }
}

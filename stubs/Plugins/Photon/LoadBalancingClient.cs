// Stand-in for the ExitGames Photon client (ExitGames.Client.Photon.LoadBalancing): the game only names the namespace and calls none of the client, so the client class holds nothing.
namespace ExitGames.Client.Photon.LoadBalancing
{
    public class LoadBalancingClient
    {
    }
}

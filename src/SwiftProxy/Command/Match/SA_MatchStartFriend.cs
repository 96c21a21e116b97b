/*
 * Tells the arena receiver that a match is starting. Execute calls the same handler as the normal
 * and ranking start commands and reads nothing from the packet.
 */
using Swift.Infra.Network.Packet;


namespace SwiftProxy.Command.Match
{
    public class SA_MatchStartFriend : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code
        {
            get { return 327686; }
        }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            LevelArenaNetReceiver_Swift receiverRef = entity.Logic;
            // If the Entity has no receiver logic, the command does nothing.
            if (null == receiverRef)
                return;

            receiverRef.OnMatchStarting();
        }

    } // class : MatchStartFriend

} // namespace SwiftProxy.Command.Match

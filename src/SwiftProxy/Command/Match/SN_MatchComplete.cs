/*
 * Passes the packet reader to the arena receiver's match-complete handler. Unlike the other match
 * commands, this one leaves the packet body for that handler to read.
 */
using Swift.Infra.Network.Packet;


namespace SwiftProxy.Command.Match
{
    public class SN_MatchComplete : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code
        {
            get { return 327693; }
        }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            LevelArenaNetReceiver_Swift receiverRef = entity.Logic;
            // If the Entity has no receiver logic, the packet is left unread.
            if (null == receiverRef)
                return;

            receiverRef.OnMatchComplete(reader);
        }

    } // class : MatchComplete
} // namespace SwiftProxy.Command.Match

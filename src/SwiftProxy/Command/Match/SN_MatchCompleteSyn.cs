/*
 * Passes a match sync notice on to the arena receiver. Execute calls OnMatchSync without reading
 * anything from the packet.
 */
using Swift.Infra.Network.Packet;


namespace SwiftProxy.Command.Match
{
    public class SN_MatchCompleteSyn : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code
        {
            get { return 327691; }
        }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            LevelArenaNetReceiver_Swift receiverRef = entity.Logic;
            // If the Entity has no receiver logic, the command does nothing.
            if (null == receiverRef)
                return;

            receiverRef.OnMatchSync();
        }

    } // class : MatchCompleteSyn
} // namespace SwiftProxy.Command.Match

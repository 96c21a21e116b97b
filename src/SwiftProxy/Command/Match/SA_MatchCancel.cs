/*
 * Passes a match-cancel notice on to the arena receiver. Code is a fixed constant, and Execute
 * reads nothing from the packet.
 */
using Swift.Infra.Network.Packet;

namespace SwiftProxy.Command.Match
{
    public class SA_MatchCancel : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code
        {
            get { return 327690; }
        }
        
        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            LevelArenaNetReceiver_Swift receiverRef = entity.Logic;
            // If the Entity has no receiver logic, the command does nothing.
            if (null == receiverRef)
                return;

            receiverRef.OnMatchCancel();
        }

    } // class : MatchCancel

} // namespace SwiftProxy.Command.Match

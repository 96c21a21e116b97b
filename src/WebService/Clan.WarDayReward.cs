public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Completion callback for asynchronous P_CLAN_WAR_DAY_REWARD_U calls; it casts arg to
    /// InvokeCompletedEventArgs.
    /// </summary>
    private void OnP_CLAN_WAR_DAY_REWARD_UOperationCompleted(object arg) {
        // With no subscriber, the completion is dropped silently.
        if ((this.P_CLAN_WAR_DAY_REWARD_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Repackages results, error, cancellation flag and user state into typed event args,
            // with this client as sender.
            this.P_CLAN_WAR_DAY_REWARD_UCompleted(this, new P_CLAN_WAR_DAY_REWARD_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}

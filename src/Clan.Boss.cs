/*
 * Client-side SOAP calls to a remote game server for clan missions, clan boss battles and their
 * rewards, boss helper records, the clan action log and the clan shop. Every operation comes in
 * three forms over the SoapHttpClientProtocol base: a blocking call, a Begin/End pair that returns
 * an IAsyncResult, and an event-based Async call. The Async form sends through InvokeAsync and
 * gets back a private completion method, which raises the matching Completed event. Each operation
 * keeps its own SendOrPostCallback field, created on the first Async call and reused after that.
 * Every call carries the ShdValue member as a SOAP header.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Runs when an Async tower reward request finishes. The base class posts this method through
    /// the SynchronizationContext captured at the InvokeAsync call, so a UI caller gets its event
    /// on the thread that started the request.
    /// </summary>
    private void OnP_CLANNER_TOWER_REWARD_INFO_UOperationCompleted(object arg) {
        // With no subscriber the result is dropped, and a server error is not reported anywhere.
        if ((this.P_CLANNER_TOWER_REWARD_INFO_UCompleted != null)) {
            // InvokeAsync always passes InvokeCompletedEventArgs, so this cast matches the base
            // class contract.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are copied unchanged into the typed event
            // args, so a handler can tell overlapping calls apart by the userState it passed in.
            this.P_CLANNER_TOWER_REWARD_INFO_UCompleted(this, new P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The first argument is sent as the SOAPAction HTTP header. The namespaces name the XML
    /// wrapper elements, which the server reply must use or the result will not deserialize.
    /// Literal, Wrapped style puts the single input object inside an element named after the
    /// operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_MISSION_CLEAR_INFO_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_mission_clear_info_r P_CLAN_MISSION_CLEAR_INFO_R(i_clan_mission_clear_info_r input) {
        // Invoke blocks until the reply arrives. It serializes the object array as the request
        // body, in array order. A SOAP fault from the server is thrown as an exception here.
        object[] results = this.Invoke("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input});
        // In wrapped style the return value is the first element of the deserialized results.
        return ((o_clan_mission_clear_info_r)(results[0]));
    }
    
    /// <summary>
    /// Starts the same request without blocking. The callback fires when the reply is in, and
    /// EndP_CLAN_MISSION_CLEAR_INFO_R must then be called with the returned IAsyncResult to get the
    /// result.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_MISSION_CLEAR_INFO_R(i_clan_mission_clear_info_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke waits if the call is still running. It throws any fault or transport error from
    /// the request here, not in BeginP_CLAN_MISSION_CLEAR_INFO_R.
    /// </summary>
    public o_clan_mission_clear_info_r EndP_CLAN_MISSION_CLEAR_INFO_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_mission_clear_info_r)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState, so callers of this overload cannot tell their own overlapping
    /// requests apart in the Completed event.
    /// </summary>
    public void P_CLAN_MISSION_CLEAR_INFO_RAsync(i_clan_mission_clear_info_r input) {
        this.P_CLAN_MISSION_CLEAR_INFO_RAsync(input, null);
    }
    
    /// <summary>
    /// Event-based form that returns at once. The result comes back through
    /// P_CLAN_MISSION_CLEAR_INFO_RCompleted.
    /// </summary>
    public void P_CLAN_MISSION_CLEAR_INFO_RAsync(i_clan_mission_clear_info_r input, object userState) {
        // The callback delegate is built once per proxy instance and shared by all later Async
        // calls for this operation.
        if ((this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted == null)) {
            this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_MISSION_CLEAR_INFO_ROperationCompleted);
        }
        // userState goes back with the result, which lets the Completed handler match the reply to
        // its request.
        this.InvokeAsync("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input}, this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base-class completion into the typed P_CLAN_MISSION_CLEAR_INFO_RCompleted event,
    /// but only when a handler is attached.
    /// </summary>
    private void OnP_CLAN_MISSION_CLEAR_INFO_ROperationCompleted(object arg) {
        if ((this.P_CLAN_MISSION_CLEAR_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_MISSION_CLEAR_INFO_RCompleted(this, new P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss start request. It follows the same SOAPAction, namespace and ShdValue header rules as
    /// the other operations, so the server sees it as a separate wrapped operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_BOSS_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_boss_start P_CLAN_BOSS_START(i_clan_boss_start input) {
        // The input is sent as the only child of the request wrapper. A null input still takes a
        // slot in the array.
        object[] results = this.Invoke("P_CLAN_BOSS_START", new object[] {
                    input});
        // Blocks until the server replies. A fault is thrown from the Invoke call above, so this
        // cast runs only on a successful response.
        return ((o_clan_boss_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BOSS_START(i_clan_boss_start input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start. It must be paired with EndP_CLAN_BOSS_START on the returned
        // IAsyncResult, which is also where errors show up.
        return this.BeginInvoke("P_CLAN_BOSS_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_boss_start EndP_CLAN_BOSS_START(System.IAsyncResult asyncResult) {
        // EndInvoke gives back the same results array as Invoke, with the boss start reply first.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_boss_start)(results[0]));
    }
    
    public void P_CLAN_BOSS_STARTAsync(i_clan_boss_start input) {
        // Overload without userState. It delegates with null.
        this.P_CLAN_BOSS_STARTAsync(input, null);
    }
    
    public void P_CLAN_BOSS_STARTAsync(i_clan_boss_start input, object userState) {
        // The delegate for this operation is created lazily and cached in its own field, apart
        // from every other operation's callback.
        if ((this.P_CLAN_BOSS_STARTOperationCompleted == null)) {
            this.P_CLAN_BOSS_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BOSS_STARTOperationCompleted);
        }
        // Queues the request and returns at once. The outcome arrives on
        // P_CLAN_BOSS_STARTCompleted through the callback above.
        this.InvokeAsync("P_CLAN_BOSS_START", new object[] {
                    input}, this.P_CLAN_BOSS_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for Async boss start calls. It raises P_CLAN_BOSS_STARTCompleted only if someone
    /// has subscribed.
    /// </summary>
    private void OnP_CLAN_BOSS_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_BOSS_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error and Cancelled travel with the results, so a handler should check them before
            // it reads the reply.
            this.P_CLAN_BOSS_STARTCompleted(this, new P_CLAN_BOSS_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss end request, sent with its own SOAPAction value and the same ShdValue header as the
    /// others.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_BOSS_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_boss_end P_CLAN_BOSS_END(i_clan_boss_end input) {
        // Blocking call. It sends the end request and waits for the server's reply object.
        object[] results = this.Invoke("P_CLAN_BOSS_END", new object[] {
                    input});
        return ((o_clan_boss_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BOSS_END(i_clan_boss_end input, System.AsyncCallback callback, object asyncState) {
        // Begin half of the asynchronous pair. The caller owns the IAsyncResult and must hand it
        // to EndP_CLAN_BOSS_END.
        return this.BeginInvoke("P_CLAN_BOSS_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_boss_end EndP_CLAN_BOSS_END(System.IAsyncResult asyncResult) {
        // Throws here if the asynchronous request failed, and otherwise returns the deserialized
        // reply array.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_boss_end)(results[0]));
    }
    
    public void P_CLAN_BOSS_ENDAsync(i_clan_boss_end input) {
        // Null userState overload of the event-based boss end call.
        this.P_CLAN_BOSS_ENDAsync(input, null);
    }
    
    public void P_CLAN_BOSS_ENDAsync(i_clan_boss_end input, object userState) {
        // Builds the cached completion delegate on the first event-based boss end call only.
        if ((this.P_CLAN_BOSS_ENDOperationCompleted == null)) {
            this.P_CLAN_BOSS_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BOSS_ENDOperationCompleted);
        }
        // Starts the boss end request. P_CLAN_BOSS_ENDCompleted reports the result or the error
        // later.
        this.InvokeAsync("P_CLAN_BOSS_END", new object[] {
                    input}, this.P_CLAN_BOSS_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays the finished boss end request to P_CLAN_BOSS_ENDCompleted. With no handler, the
    /// result and any error are lost.
    /// </summary>
    private void OnP_CLAN_BOSS_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_BOSS_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BOSS_ENDCompleted(this, new P_CLAN_BOSS_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss skip request, bound like the other operations: literal, wrapped and sent with the
    /// ShdValue header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_BOSS_SKIP", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_boss_skip P_CLAN_BOSS_SKIP(i_clan_boss_skip input) {
        // Sends the skip input and blocks for the reply. A server fault surfaces as an exception
        // from this call.
        object[] results = this.Invoke("P_CLAN_BOSS_SKIP", new object[] {
                    input});
        return ((o_clan_boss_skip)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BOSS_SKIP(i_clan_boss_skip input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking skip. The result is only available through EndP_CLAN_BOSS_SKIP.
        return this.BeginInvoke("P_CLAN_BOSS_SKIP", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_boss_skip EndP_CLAN_BOSS_SKIP(System.IAsyncResult asyncResult) {
        // Finishes the asynchronous skip, waiting if needed, and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_boss_skip)(results[0]));
    }
    
    public void P_CLAN_BOSS_SKIPAsync(i_clan_boss_skip input) {
        // Delegates with a null userState.
        this.P_CLAN_BOSS_SKIPAsync(input, null);
    }
    
    public void P_CLAN_BOSS_SKIPAsync(i_clan_boss_skip input, object userState) {
        // Lazily caches the skip completion delegate, so repeated calls reuse one instance.
        if ((this.P_CLAN_BOSS_SKIPOperationCompleted == null)) {
            this.P_CLAN_BOSS_SKIPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BOSS_SKIPOperationCompleted);
        }
        // The skip input is the only array element, which matches the single wrapped request
        // parameter.
        this.InvokeAsync("P_CLAN_BOSS_SKIP", new object[] {
                    input}, this.P_CLAN_BOSS_SKIPOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLAN_BOSS_SKIPCompleted with the typed args, on the context captured when the call
    /// started.
    /// </summary>
    private void OnP_CLAN_BOSS_SKIPOperationCompleted(object arg) {
        if ((this.P_CLAN_BOSS_SKIPCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BOSS_SKIPCompleted(this, new P_CLAN_BOSS_SKIPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss reward info request, with the same binding rules and header as the other operations.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_BOSS_REWARD_INFO_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_boss_reward_info_u P_CLANNER_BOSS_REWARD_INFO_U(i_clanner_boss_reward_info_u input) {
        // Blocking reward info call. It returns the first result element cast to the reward reply
        // type.
        object[] results = this.Invoke("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input});
        return ((o_clanner_boss_reward_info_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_REWARD_INFO_U(i_clanner_boss_reward_info_u input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous reward info call. Pair it with EndP_CLANNER_BOSS_REWARD_INFO_U.
        return this.BeginInvoke("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_reward_info_u EndP_CLANNER_BOSS_REWARD_INFO_U(System.IAsyncResult asyncResult) {
        // Collects the reward reply, throwing if the request failed.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_reward_info_u)(results[0]));
    }
    
    public void P_CLANNER_BOSS_REWARD_INFO_UAsync(i_clanner_boss_reward_info_u input) {
        // Overload passing null as userState.
        this.P_CLANNER_BOSS_REWARD_INFO_UAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_REWARD_INFO_UAsync(i_clanner_boss_reward_info_u input, object userState) {
        // The reward info callback delegate is created once and kept for reuse.
        if ((this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_REWARD_INFO_UOperationCompleted);
        }
        // Event-based reward info request. The result arrives through
        // P_CLANNER_BOSS_REWARD_INFO_UCompleted.
        this.InvokeAsync("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input}, this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the completed reward info call to its typed event when one is subscribed.
    /// </summary>
    private void OnP_CLANNER_BOSS_REWARD_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_REWARD_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_REWARD_INFO_UCompleted(this, new P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss info read request, bound with its own SOAPAction value and the shared header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_BOSS_INFO_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_boss_info_r P_CLANNER_BOSS_INFO_R(i_clanner_boss_info_r input) {
        // Sends the boss info input and waits for the reply.
        object[] results = this.Invoke("P_CLANNER_BOSS_INFO_R", new object[] {
                    input});
        return ((o_clanner_boss_info_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_INFO_R(i_clanner_boss_info_r input, System.AsyncCallback callback, object asyncState) {
        // Begin half of the boss info call. The returned IAsyncResult must go to
        // EndP_CLANNER_BOSS_INFO_R.
        return this.BeginInvoke("P_CLANNER_BOSS_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_info_r EndP_CLANNER_BOSS_INFO_R(System.IAsyncResult asyncResult) {
        // Ends the boss info call and surfaces any error from it.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_info_r)(results[0]));
    }
    
    public void P_CLANNER_BOSS_INFO_RAsync(i_clanner_boss_info_r input) {
        // Null userState overload.
        this.P_CLANNER_BOSS_INFO_RAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_INFO_RAsync(i_clanner_boss_info_r input, object userState) {
        // Caches the boss info completion delegate on first use.
        if ((this.P_CLANNER_BOSS_INFO_ROperationCompleted == null)) {
            this.P_CLANNER_BOSS_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_INFO_ROperationCompleted);
        }
        // Non-blocking boss info request. Its result arrives on P_CLANNER_BOSS_INFO_RCompleted.
        this.InvokeAsync("P_CLANNER_BOSS_INFO_R", new object[] {
                    input}, this.P_CLANNER_BOSS_INFO_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLANNER_BOSS_INFO_RCompleted for a finished request when a handler exists.
    /// </summary>
    private void OnP_CLANNER_BOSS_INFO_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_INFO_RCompleted(this, new P_CLANNER_BOSS_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss players read request, sent with the ShdValue header like every operation here.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_BOSS_PLAYERS_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_boss_players_r P_CLANNER_BOSS_PLAYERS_R(i_clanner_boss_players_r input) {
        // Blocking players request. It returns the first deserialized result.
        object[] results = this.Invoke("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input});
        return ((o_clanner_boss_players_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_PLAYERS_R(i_clanner_boss_players_r input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous players request, finished by EndP_CLANNER_BOSS_PLAYERS_R.
        return this.BeginInvoke("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_players_r EndP_CLANNER_BOSS_PLAYERS_R(System.IAsyncResult asyncResult) {
        // Waits for and returns the players reply, rethrowing any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_players_r)(results[0]));
    }
    
    public void P_CLANNER_BOSS_PLAYERS_RAsync(i_clanner_boss_players_r input) {
        // Delegates with a null userState.
        this.P_CLANNER_BOSS_PLAYERS_RAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_PLAYERS_RAsync(i_clanner_boss_players_r input, object userState) {
        // Creates the players completion delegate lazily and reuses it afterwards.
        if ((this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted == null)) {
            this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_PLAYERS_ROperationCompleted);
        }
        // Starts the players request without blocking. The outcome goes to
        // P_CLANNER_BOSS_PLAYERS_RCompleted.
        this.InvokeAsync("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input}, this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for players requests. It only raises the event when it has subscribers.
    /// </summary>
    private void OnP_CLANNER_BOSS_PLAYERS_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_PLAYERS_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_PLAYERS_RCompleted(this, new P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss reset request, with the same literal, wrapped binding and header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_BOSS_RESET", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_boss_reset P_CLANNER_BOSS_RESET(i_clanner_boss_reset input) {
        // Sends the reset input and blocks until the server answers or faults.
        object[] results = this.Invoke("P_CLANNER_BOSS_RESET", new object[] {
                    input});
        return ((o_clanner_boss_reset)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_RESET(i_clanner_boss_reset input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking reset. The caller must call EndP_CLANNER_BOSS_RESET to get the reply or the
        // error.
        return this.BeginInvoke("P_CLANNER_BOSS_RESET", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_reset EndP_CLANNER_BOSS_RESET(System.IAsyncResult asyncResult) {
        // Finishes the asynchronous reset and returns its reply object.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_reset)(results[0]));
    }
    
    public void P_CLANNER_BOSS_RESETAsync(i_clanner_boss_reset input) {
        // Null userState overload of the event-based reset.
        this.P_CLANNER_BOSS_RESETAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_RESETAsync(i_clanner_boss_reset input, object userState) {
        // The reset completion delegate is built only on the first event-based reset call.
        if ((this.P_CLANNER_BOSS_RESETOperationCompleted == null)) {
            this.P_CLANNER_BOSS_RESETOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_RESETOperationCompleted);
        }
        // Starts the reset request. P_CLANNER_BOSS_RESETCompleted reports its result.
        this.InvokeAsync("P_CLANNER_BOSS_RESET", new object[] {
                    input}, this.P_CLANNER_BOSS_RESETOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLANNER_BOSS_RESETCompleted with the finished reset's results, error and state.
    /// </summary>
    private void OnP_CLANNER_BOSS_RESETOperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_RESETCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_RESETCompleted(this, new P_CLANNER_BOSS_RESETCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss helper record read request, bound like the others with the ShdValue header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_BOSS_HELPER_RECORD_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_boss_helper_record_r P_BOSS_HELPER_RECORD_R(i_boss_helper_record_r input) {
        // Blocking helper record read. The reply comes from the first result slot.
        object[] results = this.Invoke("P_BOSS_HELPER_RECORD_R", new object[] {
                    input});
        return ((o_boss_helper_record_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_BOSS_HELPER_RECORD_R(i_boss_helper_record_r input, System.AsyncCallback callback, object asyncState) {
        // Begin half of the helper record read. Pair it with EndP_BOSS_HELPER_RECORD_R.
        return this.BeginInvoke("P_BOSS_HELPER_RECORD_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_boss_helper_record_r EndP_BOSS_HELPER_RECORD_R(System.IAsyncResult asyncResult) {
        // Returns the helper record reply, or throws the request's error.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_boss_helper_record_r)(results[0]));
    }
    
    public void P_BOSS_HELPER_RECORD_RAsync(i_boss_helper_record_r input) {
        // Delegates with a null userState.
        this.P_BOSS_HELPER_RECORD_RAsync(input, null);
    }
    
    public void P_BOSS_HELPER_RECORD_RAsync(i_boss_helper_record_r input, object userState) {
        // Caches the helper record read delegate the first time it is needed.
        if ((this.P_BOSS_HELPER_RECORD_ROperationCompleted == null)) {
            this.P_BOSS_HELPER_RECORD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_BOSS_HELPER_RECORD_ROperationCompleted);
        }
        // Event-based helper record read. Its result is delivered through
        // P_BOSS_HELPER_RECORD_RCompleted.
        this.InvokeAsync("P_BOSS_HELPER_RECORD_R", new object[] {
                    input}, this.P_BOSS_HELPER_RECORD_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays the finished read to P_BOSS_HELPER_RECORD_RCompleted if a handler is attached.
    /// </summary>
    private void OnP_BOSS_HELPER_RECORD_ROperationCompleted(object arg) {
        if ((this.P_BOSS_HELPER_RECORD_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_BOSS_HELPER_RECORD_RCompleted(this, new P_BOSS_HELPER_RECORD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Boss helper record D request. It has a SOAPAction value separate from the R variant above,
    /// so the two reach different server operations.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_BOSS_HELPER_RECORD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_boss_helper_record_d P_BOSS_HELPER_RECORD_D(i_boss_helper_record_d input) {
        // Sends the D input and blocks for its reply.
        object[] results = this.Invoke("P_BOSS_HELPER_RECORD_D", new object[] {
                    input});
        return ((o_boss_helper_record_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_BOSS_HELPER_RECORD_D(i_boss_helper_record_d input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous D request, finished through EndP_BOSS_HELPER_RECORD_D.
        return this.BeginInvoke("P_BOSS_HELPER_RECORD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_boss_helper_record_d EndP_BOSS_HELPER_RECORD_D(System.IAsyncResult asyncResult) {
        // Collects the D reply, rethrowing any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_boss_helper_record_d)(results[0]));
    }
    
    public void P_BOSS_HELPER_RECORD_DAsync(i_boss_helper_record_d input) {
        // Overload with a null userState.
        this.P_BOSS_HELPER_RECORD_DAsync(input, null);
    }
    
    public void P_BOSS_HELPER_RECORD_DAsync(i_boss_helper_record_d input, object userState) {
        // The D completion delegate is created once and reused.
        if ((this.P_BOSS_HELPER_RECORD_DOperationCompleted == null)) {
            this.P_BOSS_HELPER_RECORD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_BOSS_HELPER_RECORD_DOperationCompleted);
        }
        // Starts the D request without blocking. The result goes to
        // P_BOSS_HELPER_RECORD_DCompleted.
        this.InvokeAsync("P_BOSS_HELPER_RECORD_D", new object[] {
                    input}, this.P_BOSS_HELPER_RECORD_DOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for D requests. It raises the event only when it has subscribers.
    /// </summary>
    private void OnP_BOSS_HELPER_RECORD_DOperationCompleted(object arg) {
        if ((this.P_BOSS_HELPER_RECORD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_BOSS_HELPER_RECORD_DCompleted(this, new P_BOSS_HELPER_RECORD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Unlike the other operations, this one takes two plain values instead of a single input
    /// object. Each becomes its own child element of the request wrapper.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/READ_CLAN_ACTION_LOG", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public string[] READ_CLAN_ACTION_LOG(int i_clan_no, double i_last_read) {
        // Array order must follow the parameter order, i_clan_no then i_last_read, because the
        // request elements are written in that order.
        object[] results = this.Invoke("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read});
        // The reply is deserialized straight into a string array, with no wrapper reply type.
        return ((string[])(results[0]));
    }
    
    public System.IAsyncResult BeginREAD_CLAN_ACTION_LOG(int i_clan_no, double i_last_read, System.AsyncCallback callback, object asyncState) {
        // The asynchronous form must pass the same two values in the same order as the blocking
        // call.
        return this.BeginInvoke("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read}, callback, asyncState);
    }
    
    public string[] EndREAD_CLAN_ACTION_LOG(System.IAsyncResult asyncResult) {
        // Ends the log read and returns the string array, throwing if the request failed.
        object[] results = this.EndInvoke(asyncResult);
        return ((string[])(results[0]));
    }
    
    public void READ_CLAN_ACTION_LOGAsync(int i_clan_no, double i_last_read) {
        // Delegates with a null userState, keeping the two arguments in order.
        this.READ_CLAN_ACTION_LOGAsync(i_clan_no, i_last_read, null);
    }
    
    public void READ_CLAN_ACTION_LOGAsync(int i_clan_no, double i_last_read, object userState) {
        // Caches the log read completion delegate on the first event-based call.
        if ((this.READ_CLAN_ACTION_LOGOperationCompleted == null)) {
            this.READ_CLAN_ACTION_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnREAD_CLAN_ACTION_LOGOperationCompleted);
        }
        // Starts the log read. Its strings arrive through READ_CLAN_ACTION_LOGCompleted.
        this.InvokeAsync("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read}, this.READ_CLAN_ACTION_LOGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises READ_CLAN_ACTION_LOGCompleted with the finished log read's results when subscribed.
    /// </summary>
    private void OnREAD_CLAN_ACTION_LOGOperationCompleted(object arg) {
        if ((this.READ_CLAN_ACTION_LOGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.READ_CLAN_ACTION_LOGCompleted(this, new READ_CLAN_ACTION_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Clan shop arrange read request, with the same binding and ShdValue header as the other
    /// operations.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_ARRANGE_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_shop_arrange_r P_CLAN_SHOP_ARRANGE_R(i_clan_shop_arrange_r input) {
        // Blocking shop request. It returns the first result element cast to the shop reply type.
        object[] results = this.Invoke("P_CLAN_SHOP_ARRANGE_R", new object[] {
                    input});
        return ((o_clan_shop_arrange_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_SHOP_ARRANGE_R(i_clan_shop_arrange_r input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking shop request. The IAsyncResult must be passed to EndP_CLAN_SHOP_ARRANGE_R.
        return this.BeginInvoke("P_CLAN_SHOP_ARRANGE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_shop_arrange_r EndP_CLAN_SHOP_ARRANGE_R(System.IAsyncResult asyncResult) {
        // Waits for the shop reply and surfaces any request error.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_arrange_r)(results[0]));
    }
    
    public void P_CLAN_SHOP_ARRANGE_RAsync(i_clan_shop_arrange_r input) {
        // Delegates to the userState overload with null, so overlapping shop requests from this
        // overload cannot be told apart by state.
        this.P_CLAN_SHOP_ARRANGE_RAsync(input, null);
    }
}

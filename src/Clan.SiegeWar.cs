/*
 * Client-side SOAP calls for a set of clan siege and clan war operations on a remote server, each
 * exposed in three styles over the base protocol class. The blocking method hands its single input
 * object to Invoke under the operation's name and casts the first element of the returned array to
 * the matching output type. A Begin/End pair does the same through BeginInvoke and EndInvoke. A
 * pair of Async overloads starts an event-based call through InvokeAsync, using a per-operation
 * SendOrPostCallback field that is created on first use and then reused. That callback sends the
 * finished call to a private handler, which wraps the outcome in an operation-specific args object
 * and raises the matching Completed event. Each operation's blocking method carries the ShdValue
 * header attribute, and the Begin and Async routes pass the same operation name, so the base class
 * looks up the same method metadata for them.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Runs when an event-based P_CLAN_SIEGE_INFO_R call finishes, on the synchronization context
    /// that InvokeAsync captured. The arg is the base class's InvokeCompletedEventArgs, and its
    /// Results, Error, Cancelled flag and UserState are copied unchanged into the
    /// operation-specific args so a subscriber can tell which call ended and whether it failed.
    /// </summary>
    private void OnP_CLAN_SIEGE_INFO_ROperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any error, because nothing else
        // observes an event-based call.
        if ((this.P_CLAN_SIEGE_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_INFO_RCompleted(this, new P_CLAN_SIEGE_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The header attribute makes the base class serialize the value held by the member named
    /// ShdValue into each request for this operation. The document attribute fixes the SOAPAction,
    /// the request and response namespaces, literal encoding and wrapped style, so the input object
    /// travels inside an element named after the operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_SIEGE_INFO_U", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_siege_info_u P_CLAN_SIEGE_INFO_U(i_clan_siege_info_u input) {
        // Invoke blocks until the reply arrives and finds this method's metadata by name, so the
        // string must stay equal to the method name. A SOAP fault or transport failure comes out
        // as an exception here, not as a return value.
        object[] results = this.Invoke("P_CLAN_SIEGE_INFO_U", new object[] {
                    input});
        // The reply has one return part, so element 0 holds the deserialized output; the cast
        // throws if it deserializes to another type.
        return ((o_clan_siege_info_u)(results[0]));
    }
    

    /// <summary>
    /// Sends the same request without blocking. The callback fires when the reply is in, and
    /// asyncState comes back through the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_SIEGE_INFO_U(i_clan_siege_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SIEGE_INFO_U", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Takes the IAsyncResult returned by BeginP_CLAN_SIEGE_INFO_U. EndInvoke waits if the call is
    /// still running and rethrows any failure it met, so errors show up here rather than in the
    /// callback.
    /// </summary>
    public o_clan_siege_info_u EndP_CLAN_SIEGE_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_siege_info_u)(results[0]));
    }

    /// <summary>
    /// A null userState leaves this call with no key, so it can't be told apart from other pending
    /// calls in the completion args or cancelled on its own.
    /// </summary>
    public void P_CLAN_SIEGE_INFO_UAsync(i_clan_siege_info_u input) {
        this.P_CLAN_SIEGE_INFO_UAsync(input, null);
    }

    /// <summary>
    /// Returns at once, and the outcome arrives later through the completion handler. The base
    /// class rejects a userState that still belongs to a pending call, so overlapping calls each
    /// need a distinct one.
    /// </summary>
    public void P_CLAN_SIEGE_INFO_UAsync(i_clan_siege_info_u input, object userState) {
        // The delegate is built on the first call and cached, so later calls reuse it instead of
        // allocating a new callback each time.
        if ((this.P_CLAN_SIEGE_INFO_UOperationCompleted == null)) {
            this.P_CLAN_SIEGE_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SIEGE_INFO_U", new object[] {
                    input}, this.P_CLAN_SIEGE_INFO_UOperationCompleted, userState);
    }

    /// <summary>
    /// Raises P_CLAN_SIEGE_INFO_UCompleted with the finished call's results, error, cancel flag and
    /// the userState passed to P_CLAN_SIEGE_INFO_UAsync.
    /// </summary>
    private void OnP_CLAN_SIEGE_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLAN_SIEGE_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_INFO_UCompleted(this, new P_CLAN_SIEGE_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same header and SOAP binding as the other operations; only the action name differs, and that
    /// name decides which server method runs.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_SIEGE_START", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_siege_start P_CLAN_SIEGE_START(i_clan_siege_start input) {
        // Wraps the single input in a one-element array because Invoke takes the parameter list
        // positionally, in the order the method declares them.
        object[] results = this.Invoke("P_CLAN_SIEGE_START", new object[] {
                    input});
        // Element 0 is the only return part; for example, a reply carrying an o_clan_siege_start
        // body deserializes to that type and casts cleanly.
        return ((o_clan_siege_start)(results[0]));
    }
    

    /// <summary>
    /// Non-blocking form of P_CLAN_SIEGE_START; pair every call with exactly one
    /// EndP_CLAN_SIEGE_START to collect the result or the failure.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_SIEGE_START(i_clan_siege_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SIEGE_START", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// EndInvoke returns the same object array Invoke would have, so the cast mirrors the blocking
    /// method.
    /// </summary>
    public o_clan_siege_start EndP_CLAN_SIEGE_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_siege_start)(results[0]));
    }

    /// <summary>
    /// Convenience overload for a single outstanding call whose completion needs no userState to
    /// identify it.
    /// </summary>
    public void P_CLAN_SIEGE_STARTAsync(i_clan_siege_start input) {
        this.P_CLAN_SIEGE_STARTAsync(input, null);
    }

    public void P_CLAN_SIEGE_STARTAsync(i_clan_siege_start input, object userState) {
        // Lazily binds the shared callback to OnP_CLAN_SIEGE_STARTOperationCompleted, so every
        // event-based START call completes through that one handler.
        if ((this.P_CLAN_SIEGE_STARTOperationCompleted == null)) {
            this.P_CLAN_SIEGE_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_STARTOperationCompleted);
        }
        // The operation name here must match the one used by the blocking method so the base class
        // finds the same header and binding metadata.
        this.InvokeAsync("P_CLAN_SIEGE_START", new object[] {
                    input}, this.P_CLAN_SIEGE_STARTOperationCompleted, userState);
    }

    /// <summary>
    /// Runs on the caller's captured context, so subscribers to P_CLAN_SIEGE_STARTCompleted can
    /// touch UI state without marshalling.
    /// </summary>
    private void OnP_CLAN_SIEGE_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_SIEGE_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_STARTCompleted(this, new P_CLAN_SIEGE_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_SIEGE_END, identical in shape to the other siege operations.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_SIEGE_END", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_siege_end P_CLAN_SIEGE_END(i_clan_siege_end input) {
        // Blocks the calling thread for the full round trip; use the Begin or Async form where
        // that thread must stay responsive.
        object[] results = this.Invoke("P_CLAN_SIEGE_END", new object[] {
                    input});
        return ((o_clan_siege_end)(results[0]));
    }
    

    /// <summary>
    /// Starts the END request in the background and returns a handle that EndP_CLAN_SIEGE_END later
    /// consumes.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_SIEGE_END(i_clan_siege_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SIEGE_END", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Calling this twice with one handle, or with a handle from another operation's Begin method,
    /// gets no valid result back.
    /// </summary>
    public o_clan_siege_end EndP_CLAN_SIEGE_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_siege_end)(results[0]));
    }

    /// <summary>
    /// Defaults userState to null and defers to the full overload.
    /// </summary>
    public void P_CLAN_SIEGE_ENDAsync(i_clan_siege_end input) {
        this.P_CLAN_SIEGE_ENDAsync(input, null);
    }

    public void P_CLAN_SIEGE_ENDAsync(i_clan_siege_end input, object userState) {
        // A null field means no event-based END call has run yet on this instance; the callback
        // created here is kept for the proxy's lifetime.
        if ((this.P_CLAN_SIEGE_ENDOperationCompleted == null)) {
            this.P_CLAN_SIEGE_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_ENDOperationCompleted);
        }
        // Queues the END request; its outcome is delivered only through the completion handler,
        // never as a return value.
        this.InvokeAsync("P_CLAN_SIEGE_END", new object[] {
                    input}, this.P_CLAN_SIEGE_ENDOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the outcome to P_CLAN_SIEGE_ENDCompleted; subscribers should check Error and
    /// Cancelled before reading the result.
    /// </summary>
    private void OnP_CLAN_SIEGE_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_SIEGE_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_ENDCompleted(this, new P_CLAN_SIEGE_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The attribute order differs from the other operations, but attribute order has no effect on
    /// the request.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_SIEGE_REWARD", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_v19 P_CLAN_SIEGE_REWARD(i_game_round_reward_v19 input) {
        // Serializes the i_game_round_reward_v19 input inside a wrapper element named
        // P_CLAN_SIEGE_REWARD and waits for the reply.
        object[] results = this.Invoke("P_CLAN_SIEGE_REWARD", new object[] {
                    input});
        // The reply is read back as o_game_round_reward_v19, the same type other round-reward
        // calls would return.
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <summary>
    /// Background form of the siege reward request; the reward payload type is the same as for the
    /// blocking call.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_SIEGE_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SIEGE_REWARD", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Completes the reward call and rethrows any fault the server returned for it.
    /// </summary>
    public o_game_round_reward_v19 EndP_CLAN_SIEGE_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }

    /// <summary>
    /// Single-call convenience overload with no userState.
    /// </summary>
    public void P_CLAN_SIEGE_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_CLAN_SIEGE_REWARDAsync(input, null);
    }

    public void P_CLAN_SIEGE_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        // Each operation keeps its own callback field, so the reward calls never share a handler
        // with the other operations.
        if ((this.P_CLAN_SIEGE_REWARDOperationCompleted == null)) {
            this.P_CLAN_SIEGE_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_REWARDOperationCompleted);
        }
        // Starts the reward request; the result reaches P_CLAN_SIEGE_REWARDCompleted subscribers
        // through the handler below.
        this.InvokeAsync("P_CLAN_SIEGE_REWARD", new object[] {
                    input}, this.P_CLAN_SIEGE_REWARDOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps the round-reward result in P_CLAN_SIEGE_REWARDCompletedEventArgs so listeners get a
    /// typed view of results[0].
    /// </summary>
    private void OnP_CLAN_SIEGE_REWARDOperationCompleted(object arg) {
        if ((this.P_CLAN_SIEGE_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_REWARDCompleted(this, new P_CLAN_SIEGE_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_SIEGE_WINNER_REWARD, with its own input and output types.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_SIEGE_WINNER_REWARD", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_siege_winner_reward P_CLAN_SIEGE_WINNER_REWARD(i_clan_siege_winner_reward input) {
        // The whole request object is one positional argument; its members are serialized by
        // XmlSerializer rules as literal XML.
        object[] results = this.Invoke("P_CLAN_SIEGE_WINNER_REWARD", new object[] {
                    input});
        // Casts the single return part to o_clan_siege_winner_reward.
        return ((o_clan_siege_winner_reward)(results[0]));
    }
    

    /// <summary>
    /// Non-blocking winner-reward request; state passed as asyncState is available on the
    /// IAsyncResult inside the callback.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_SIEGE_WINNER_REWARD(i_clan_siege_winner_reward input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SIEGE_WINNER_REWARD", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Ends the winner-reward call, waiting if it has not yet finished.
    /// </summary>
    public o_clan_siege_winner_reward EndP_CLAN_SIEGE_WINNER_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_siege_winner_reward)(results[0]));
    }

    /// <summary>
    /// Delegates with a null userState.
    /// </summary>
    public void P_CLAN_SIEGE_WINNER_REWARDAsync(i_clan_siege_winner_reward input) {
        this.P_CLAN_SIEGE_WINNER_REWARDAsync(input, null);
    }

    public void P_CLAN_SIEGE_WINNER_REWARDAsync(i_clan_siege_winner_reward input, object userState) {
        // Creates the winner-reward completion callback only once per proxy instance.
        if ((this.P_CLAN_SIEGE_WINNER_REWARDOperationCompleted == null)) {
            this.P_CLAN_SIEGE_WINNER_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_WINNER_REWARDOperationCompleted);
        }
        // Same name string as the blocking method, so the same header and namespaces apply.
        this.InvokeAsync("P_CLAN_SIEGE_WINNER_REWARD", new object[] {
                    input}, this.P_CLAN_SIEGE_WINNER_REWARDOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the winner-reward outcome to subscribers when any are attached.
    /// </summary>
    private void OnP_CLAN_SIEGE_WINNER_REWARDOperationCompleted(object arg) {
        if ((this.P_CLAN_SIEGE_WINNER_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SIEGE_WINNER_REWARDCompleted(this, new P_CLAN_SIEGE_WINNER_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for the P_CLAN_WAR_R read operation, the first of the clan war calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_R", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_war_r P_CLAN_WAR_R(i_clan_war_r input) {
        // Blocking read of clan war data; the reply comes back as the single return part.
        object[] results = this.Invoke("P_CLAN_WAR_R", new object[] {
                    input});
        // Element 0 holds the o_clan_war_r reply.
        return ((o_clan_war_r)(results[0]));
    }
    

    /// <summary>
    /// Background form of P_CLAN_WAR_R.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_R(i_clan_war_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_R", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Collects the P_CLAN_WAR_R result, or the exception the call ended with.
    /// </summary>
    public o_clan_war_r EndP_CLAN_WAR_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_r)(results[0]));
    }

    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_CLAN_WAR_RAsync(i_clan_war_r input) {
        this.P_CLAN_WAR_RAsync(input, null);
    }

    public void P_CLAN_WAR_RAsync(i_clan_war_r input, object userState) {
        // Caches the P_CLAN_WAR_R callback on first use.
        if ((this.P_CLAN_WAR_ROperationCompleted == null)) {
            this.P_CLAN_WAR_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_ROperationCompleted);
        }
        // Starts the request; completion is reported through OnP_CLAN_WAR_ROperationCompleted.
        this.InvokeAsync("P_CLAN_WAR_R", new object[] {
                    input}, this.P_CLAN_WAR_ROperationCompleted, userState);
    }

    /// <summary>
    /// Raises P_CLAN_WAR_RCompleted with the copied completion data.
    /// </summary>
    private void OnP_CLAN_WAR_ROperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_RCompleted(this, new P_CLAN_WAR_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_PLAY_R.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_PLAY_R", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_war_play_r P_CLAN_WAR_PLAY_R(i_clan_war_play_r input) {
        // Synchronous call that returns only after the server answers or the call fails.
        object[] results = this.Invoke("P_CLAN_WAR_PLAY_R", new object[] {
                    input});
        // Casts the reply part to o_clan_war_play_r.
        return ((o_clan_war_play_r)(results[0]));
    }
    

    /// <summary>
    /// Starts P_CLAN_WAR_PLAY_R without blocking.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_PLAY_R(i_clan_war_play_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_PLAY_R", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Finishes P_CLAN_WAR_PLAY_R using the handle from its Begin method.
    /// </summary>
    public o_clan_war_play_r EndP_CLAN_WAR_PLAY_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_play_r)(results[0]));
    }

    /// <summary>
    /// Overload with no userState.
    /// </summary>
    public void P_CLAN_WAR_PLAY_RAsync(i_clan_war_play_r input) {
        this.P_CLAN_WAR_PLAY_RAsync(input, null);
    }

    public void P_CLAN_WAR_PLAY_RAsync(i_clan_war_play_r input, object userState) {
        // One callback per operation, created on first use.
        if ((this.P_CLAN_WAR_PLAY_ROperationCompleted == null)) {
            this.P_CLAN_WAR_PLAY_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_PLAY_ROperationCompleted);
        }
        // Queues P_CLAN_WAR_PLAY_R with the cached callback and the caller's userState.
        this.InvokeAsync("P_CLAN_WAR_PLAY_R", new object[] {
                    input}, this.P_CLAN_WAR_PLAY_ROperationCompleted, userState);
    }

    /// <summary>
    /// Delivers the play result to P_CLAN_WAR_PLAY_RCompleted listeners.
    /// </summary>
    private void OnP_CLAN_WAR_PLAY_ROperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_PLAY_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_PLAY_RCompleted(this, new P_CLAN_WAR_PLAY_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_BOARD_R.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_BOARD_R", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_war_board_r P_CLAN_WAR_BOARD_R(i_clan_war_board_r input) {
        // Blocking request for the board data, sent with the ShdValue header.
        object[] results = this.Invoke("P_CLAN_WAR_BOARD_R", new object[] {
                    input});
        // Casts the single return part to o_clan_war_board_r.
        return ((o_clan_war_board_r)(results[0]));
    }
    
    /// <summary>
    /// Background form of the board request.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_BOARD_R(i_clan_war_board_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_BOARD_R", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Ends the board request and returns its typed result.
    /// </summary>
    public o_clan_war_board_r EndP_CLAN_WAR_BOARD_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_board_r)(results[0]));
    }

    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_CLAN_WAR_BOARD_RAsync(i_clan_war_board_r input) {
        this.P_CLAN_WAR_BOARD_RAsync(input, null);
    }

    public void P_CLAN_WAR_BOARD_RAsync(i_clan_war_board_r input, object userState) {
        // Lazily creates the board completion callback.
        if ((this.P_CLAN_WAR_BOARD_ROperationCompleted == null)) {
            this.P_CLAN_WAR_BOARD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_BOARD_ROperationCompleted);
        }
        // Starts the board request asynchronously.
        this.InvokeAsync("P_CLAN_WAR_BOARD_R", new object[] {
                    input}, this.P_CLAN_WAR_BOARD_ROperationCompleted, userState);
    }

    /// <summary>
    /// Hands the board result to subscribers.
    /// </summary>
    private void OnP_CLAN_WAR_BOARD_ROperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_BOARD_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_BOARD_RCompleted(this, new P_CLAN_WAR_BOARD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_HISTORY_R; the attribute order is swapped, which has no effect on the
    /// request.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_HISTORY_R", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_war_history_r P_CLAN_WAR_HISTORY_R(i_clan_war_history_r input) {
        // Blocking history request.
        object[] results = this.Invoke("P_CLAN_WAR_HISTORY_R", new object[] {
                    input});
        // Reads the o_clan_war_history_r reply from element 0.
        return ((o_clan_war_history_r)(results[0]));
    }
    
    /// <summary>
    /// Background form of the history request.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_HISTORY_R(i_clan_war_history_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_HISTORY_R", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Ends the history request.
    /// </summary>
    public o_clan_war_history_r EndP_CLAN_WAR_HISTORY_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_history_r)(results[0]));
    }

    /// <summary>
    /// Overload without userState.
    /// </summary>
    public void P_CLAN_WAR_HISTORY_RAsync(i_clan_war_history_r input) {
        this.P_CLAN_WAR_HISTORY_RAsync(input, null);
    }

    public void P_CLAN_WAR_HISTORY_RAsync(i_clan_war_history_r input, object userState) {
        // Creates the history callback on the first event-based call.
        if ((this.P_CLAN_WAR_HISTORY_ROperationCompleted == null)) {
            this.P_CLAN_WAR_HISTORY_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_HISTORY_ROperationCompleted);
        }
        // Starts the history request; the outcome goes to the handler below.
        this.InvokeAsync("P_CLAN_WAR_HISTORY_R", new object[] {
                    input}, this.P_CLAN_WAR_HISTORY_ROperationCompleted, userState);
    }

    /// <summary>
    /// Raises P_CLAN_WAR_HISTORY_RCompleted with the copied completion data.
    /// </summary>
    private void OnP_CLAN_WAR_HISTORY_ROperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_HISTORY_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_HISTORY_RCompleted(this, new P_CLAN_WAR_HISTORY_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_ROUND_START.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_ROUND_START", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_war_round_start P_CLAN_WAR_ROUND_START(i_clan_war_round_start input) {
        // Blocking round-start request.
        object[] results = this.Invoke("P_CLAN_WAR_ROUND_START", new object[] {
                    input});
        // Casts the reply to o_clan_war_round_start.
        return ((o_clan_war_round_start)(results[0]));
    }
    
    /// <summary>
    /// Background round-start request.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_ROUND_START(i_clan_war_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Collects the round-start result or failure.
    /// </summary>
    public o_clan_war_round_start EndP_CLAN_WAR_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_round_start)(results[0]));
    }

    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_CLAN_WAR_ROUND_STARTAsync(i_clan_war_round_start input) {
        this.P_CLAN_WAR_ROUND_STARTAsync(input, null);
    }

    public void P_CLAN_WAR_ROUND_STARTAsync(i_clan_war_round_start input, object userState) {
        // Caches the round-start callback.
        if ((this.P_CLAN_WAR_ROUND_STARTOperationCompleted == null)) {
            this.P_CLAN_WAR_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_ROUND_STARTOperationCompleted);
        }
        // Queues the round-start request.
        this.InvokeAsync("P_CLAN_WAR_ROUND_START", new object[] {
                    input}, this.P_CLAN_WAR_ROUND_STARTOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the round-start outcome to subscribers.
    /// </summary>
    private void OnP_CLAN_WAR_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_ROUND_STARTCompleted(this, new P_CLAN_WAR_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_ROUND_END.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_ROUND_END", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_war_round_end P_CLAN_WAR_ROUND_END(i_clan_war_round_end input) {
        // Blocking round-end request.
        object[] results = this.Invoke("P_CLAN_WAR_ROUND_END", new object[] {
                    input});
        // Casts the reply to o_clan_war_round_end.
        return ((o_clan_war_round_end)(results[0]));
    }
    

    /// <summary>
    /// Background round-end request.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_ROUND_END(i_clan_war_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Ends the round-end call.
    /// </summary>
    public o_clan_war_round_end EndP_CLAN_WAR_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_round_end)(results[0]));
    }

    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_CLAN_WAR_ROUND_ENDAsync(i_clan_war_round_end input) {
        this.P_CLAN_WAR_ROUND_ENDAsync(input, null);
    }

    public void P_CLAN_WAR_ROUND_ENDAsync(i_clan_war_round_end input, object userState) {
        // Creates the round-end callback once.
        if ((this.P_CLAN_WAR_ROUND_ENDOperationCompleted == null)) {
            this.P_CLAN_WAR_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_ROUND_ENDOperationCompleted);
        }
        // Queues the round-end request.
        this.InvokeAsync("P_CLAN_WAR_ROUND_END", new object[] {
                    input}, this.P_CLAN_WAR_ROUND_ENDOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the round-end outcome to subscribers.
    /// </summary>
    private void OnP_CLAN_WAR_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_WAR_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_WAR_ROUND_ENDCompleted(this, new P_CLAN_WAR_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Binding for P_CLAN_WAR_DAY_REWARD_U, with the same header and namespaces as the rest.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-server.example:7069/P_CLAN_WAR_DAY_REWARD_U", RequestNamespace="http://game-server.example:7069", ResponseNamespace="http://game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_war_day_reward_u P_CLAN_WAR_DAY_REWARD_U(i_clan_war_day_reward_u input) {
        // Blocking day-reward request; a fault surfaces as an exception.
        object[] results = this.Invoke("P_CLAN_WAR_DAY_REWARD_U", new object[] {
                    input});
        // Casts the reply to o_clan_war_day_reward_u.
        return ((o_clan_war_day_reward_u)(results[0]));
    }
    

    /// <summary>
    /// Background day-reward request.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_WAR_DAY_REWARD_U(i_clan_war_day_reward_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_WAR_DAY_REWARD_U", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Ends the day-reward call, waiting if needed.
    /// </summary>
    public o_clan_war_day_reward_u EndP_CLAN_WAR_DAY_REWARD_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_war_day_reward_u)(results[0]));
    }

    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_CLAN_WAR_DAY_REWARD_UAsync(i_clan_war_day_reward_u input) {
        this.P_CLAN_WAR_DAY_REWARD_UAsync(input, null);
    }

    public void P_CLAN_WAR_DAY_REWARD_UAsync(i_clan_war_day_reward_u input, object userState) {
        // Binds the day-reward callback to OnP_CLAN_WAR_DAY_REWARD_UOperationCompleted the first
        // time it is needed.
        if ((this.P_CLAN_WAR_DAY_REWARD_UOperationCompleted == null)) {
            this.P_CLAN_WAR_DAY_REWARD_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_WAR_DAY_REWARD_UOperationCompleted);
        }
        // Starts the day-reward request; the outcome is reported only through that completion
        // handler.
        this.InvokeAsync("P_CLAN_WAR_DAY_REWARD_U", new object[] {
                    input}, this.P_CLAN_WAR_DAY_REWARD_UOperationCompleted, userState);
    }
}

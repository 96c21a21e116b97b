/*
 * Exposes remote game-server operations as SOAP client calls on the partial Game class, each in up
 * to three calling styles that share one transport. The blocking form passes its input to Invoke
 * and casts the first element of the returned array. The Begin/End pair splits that same round
 * trip across an IAsyncResult. The Async overloads go through InvokeAsync: they create a
 * SendOrPostCallback field once and reuse it, and completion comes back through a private
 * On…Completed method that wraps the framework's event arguments in a typed args object and raises
 * the handler if one is attached. The operation name string given to the base class must match a
 * method of this class that carries SoapDocumentMethodAttribute, because the base class reads that
 * attribute to build the request.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;

public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Starts the P_PREMIUM_LUCKYBOX_START exchange without blocking. The input is sent as the
    /// single wrapped parameter, callback runs when the reply or an error arrives, and asyncState
    /// comes back unchanged on the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginP_PREMIUM_LUCKYBOX_START(i_premium_luckybox_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_PREMIUM_LUCKYBOX_START", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Must receive the IAsyncResult from the matching Begin call. EndInvoke waits if the call is
    /// still running and rethrows any fault or transport error. Slot 0 of its result array holds
    /// the deserialized return value.
    /// </summary>
    public o_premium_luckybox_start EndP_PREMIUM_LUCKYBOX_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_premium_luckybox_start)(results[0]));
    }

    /// <summary>
    /// Convenience overload that passes a null userState, so the completion event carries no caller
    /// token to tell this call apart from others.
    /// </summary>
    public void P_PREMIUM_LUCKYBOX_STARTAsync(i_premium_luckybox_start input) {
        this.P_PREMIUM_LUCKYBOX_STARTAsync(input, null);
    }

    /// <summary>
    /// Returns at once. Completion is posted through the SynchronizationContext captured when
    /// InvokeAsync runs, so a call made from a UI thread reports back on that thread.
    /// </summary>
    public void P_PREMIUM_LUCKYBOX_STARTAsync(i_premium_luckybox_start input, object userState) {
        // The delegate is built on the first call only and cached in the field, so every later
        // call reuses the same SendOrPostCallback.
        if ((this.P_PREMIUM_LUCKYBOX_STARTOperationCompleted == null)) {
            this.P_PREMIUM_LUCKYBOX_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_PREMIUM_LUCKYBOX_STARTOperationCompleted);
        }
        // userState travels with the call and comes back in InvokeCompletedEventArgs.UserState,
        // which lets one handler tell overlapping calls apart. It is also the key that CancelAsync
        // takes to stop a pending call.
        this.InvokeAsync("P_PREMIUM_LUCKYBOX_START", new object[] {
                    input}, this.P_PREMIUM_LUCKYBOX_STARTOperationCompleted, userState);
    }

    /// <summary>
    /// InvokeAsync hands this callback an InvokeCompletedEventArgs as arg, which is why the cast
    /// below holds for callbacks registered by the method above.
    /// </summary>
    private void OnP_PREMIUM_LUCKYBOX_STARTOperationCompleted(object arg) {
        // When no handler is attached, the outcome, including any Error, is dropped without
        // notice.
        if ((this.P_PREMIUM_LUCKYBOX_STARTCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are copied into the operation's own event
            // args type, so subscribers get a typed view of the same outcome.
            this.P_PREMIUM_LUCKYBOX_STARTCompletedHandler(this, new P_PREMIUM_LUCKYBOX_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// SoapHeaderAttribute names the member whose value is serialized into the SOAP header of this
    /// request. The document/literal wrapped settings send the input as a child of an element named
    /// after the operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_PREMIUM_LUCKYBOX_END", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_premium_luckybox_end P_PREMIUM_LUCKYBOX_END(i_premium_luckybox_end input) {
        // Blocks the calling thread until the server replies. A SOAP fault surfaces here as
        // SoapException and a network failure as WebException.
        object[] results = this.Invoke("P_PREMIUM_LUCKYBOX_END", new object[] {
                    input});
        // The response body is deserialized into an object array whose first slot is the return
        // value. If that slot is null, the cast yields null instead of throwing.
        return ((o_premium_luckybox_end)(results[0]));
    }

    /// <summary>
    /// The string literal is what the base class uses to find P_PREMIUM_LUCKYBOX_END and its SOAP
    /// attributes, so renaming that method without changing this literal breaks the call.
    /// </summary>
    public System.IAsyncResult BeginP_PREMIUM_LUCKYBOX_END(i_premium_luckybox_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_PREMIUM_LUCKYBOX_END", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Waits if the operation is still running, then returns the typed reply or throws the error
    /// the call failed with.
    /// </summary>
    public o_premium_luckybox_end EndP_PREMIUM_LUCKYBOX_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_premium_luckybox_end)(results[0]));
    }

    /// <summary>
    /// The null userState given here means the handler sees UserState as null for calls started
    /// this way.
    /// </summary>
    public void P_PREMIUM_LUCKYBOX_ENDAsync(i_premium_luckybox_end input) {
        this.P_PREMIUM_LUCKYBOX_ENDAsync(input, null);
    }

    /// <summary>
    /// Each operation has its own callback field and completion method, so a pending END call and a
    /// pending START call report through separate handlers even when both are in flight.
    /// </summary>
    public void P_PREMIUM_LUCKYBOX_ENDAsync(i_premium_luckybox_end input, object userState) {
        // The cached delegate is shared by every call to this method, so overlapping calls all
        // complete through the same method and differ only by userState.
        if ((this.P_PREMIUM_LUCKYBOX_ENDOperationCompleted == null)) {
            this.P_PREMIUM_LUCKYBOX_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_PREMIUM_LUCKYBOX_ENDOperationCompleted);
        }
        this.InvokeAsync("P_PREMIUM_LUCKYBOX_END", new object[] {
                    input}, this.P_PREMIUM_LUCKYBOX_ENDOperationCompleted, userState);
    }

    /// <summary>
    /// Raises P_PREMIUM_LUCKYBOX_ENDCompletedHandler. Subscribers need to check Error and Cancelled
    /// before reading the reply, because a failed call still reaches this point.
    /// </summary>
    private void OnP_PREMIUM_LUCKYBOX_ENDOperationCompleted(object arg) {
        if ((this.P_PREMIUM_LUCKYBOX_ENDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The event is raised on the context captured when the call started, not on the thread
            // that received the response.
            this.P_PREMIUM_LUCKYBOX_ENDCompletedHandler(this, new P_PREMIUM_LUCKYBOX_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same shape as P_PREMIUM_LUCKYBOX_END but bound to its own SOAPAction and its own input and
    /// output types, so the two replies are never deserialized into each other's classes.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_PREMIUM_LUCKYBOX_IMMEDIATE_END", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_premium_luckybox_immediate_end P_PREMIUM_LUCKYBOX_IMMEDIATE_END(i_premium_luckybox_immediate_end input) {
        // The input is the only parameter, so the object array holds exactly one element, matching
        // the one parameter of the method signature.
        object[] results = this.Invoke("P_PREMIUM_LUCKYBOX_IMMEDIATE_END", new object[] {
                    input});
        return ((o_premium_luckybox_immediate_end)(results[0]));
    }

    public System.IAsyncResult BeginP_PREMIUM_LUCKYBOX_IMMEDIATE_END(i_premium_luckybox_immediate_end input, System.AsyncCallback callback, object asyncState) {
        // Uses the same operation name as the synchronous method, so both styles send an identical
        // request for the same input.
        return this.BeginInvoke("P_PREMIUM_LUCKYBOX_IMMEDIATE_END", new object[] {
                    input}, callback, asyncState);
    }

    public o_premium_luckybox_immediate_end EndP_PREMIUM_LUCKYBOX_IMMEDIATE_END(System.IAsyncResult asyncResult) {
        // The cast assumes slot 0 holds an o_premium_luckybox_immediate_end, which is the type the
        // serializer builds from this method's declared return type.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_premium_luckybox_immediate_end)(results[0]));
    }

    public void P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDAsync(i_premium_luckybox_immediate_end input) {
        // Passes null as userState, so completions from calls started through this overload can't
        // be told apart by token.
        this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDAsync(input, null);
    }

    /// <summary>
    /// Calling this again while an earlier call is pending reuses the cached callback. Both
    /// completions arrive through P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler.
    /// </summary>
    public void P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDAsync(i_premium_luckybox_immediate_end input, object userState) {
        if ((this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted == null)) {
            this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted);
        }
        this.InvokeAsync("P_PREMIUM_LUCKYBOX_IMMEDIATE_END", new object[] {
                    input}, this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted, userState);
    }

    /// <summary>
    /// Only forwards the outcome. Nothing in this class keeps or inspects the reply.
    /// </summary>
    private void OnP_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted(object arg) {
        if ((this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler(this, new P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Takes no input, so apart from the header the wrapped request element has no children.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/ReadNoticeMessageInfo", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadNoticeMessageInfo ReadNoticeMessageInfo() {
        // An empty parameter array matches the method having no parameters. The reply is still
        // read from slot 0.
        object[] results = this.Invoke("ReadNoticeMessageInfo", new object[0]);
        return ((o_ReadNoticeMessageInfo)(results[0]));
    }

    public System.IAsyncResult BeginReadNoticeMessageInfo(System.AsyncCallback callback, object asyncState) {
        // With no arguments, only callback and asyncState go to BeginInvoke, next to the empty
        // parameter array.
        return this.BeginInvoke("ReadNoticeMessageInfo", new object[0], callback, asyncState);
    }

    public o_ReadNoticeMessageInfo EndReadNoticeMessageInfo(System.IAsyncResult asyncResult) {
        // Throws here, not in Begin, if the notice request failed.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadNoticeMessageInfo)(results[0]));
    }

    public void ReadNoticeMessageInfoAsync() {
        // The null userState means the completion event carries no token for calls made through
        // this overload.
        this.ReadNoticeMessageInfoAsync(null);
    }

    public void ReadNoticeMessageInfoAsync(object userState) {
        // Lazily creates the shared callback for ReadNoticeMessageInfo, the same way the other
        // operations do.
        if ((this.ReadNoticeMessageInfoOperationCompleted == null)) {
            this.ReadNoticeMessageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNoticeMessageInfoOperationCompleted);
        }
        // Like the Begin form, passes an empty parameter array because the operation has no
        // inputs.
        this.InvokeAsync("ReadNoticeMessageInfo", new object[0], this.ReadNoticeMessageInfoOperationCompleted, userState);
    }

    private void OnReadNoticeMessageInfoOperationCompleted(object arg) {
        // Without a subscriber to ReadNoticeMessageInfoCompletedHandler, the notice result is
        // discarded.
        if ((this.ReadNoticeMessageInfoCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadNoticeMessageInfoCompletedHandler(this, new ReadNoticeMessageInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Synchronous call for P_CASTLE_DUNGEON_START. Like every operation here it is one request and
    /// one reply, and this class keeps nothing from the reply between calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_CASTLE_DUNGEON_START", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_castle_dungeon_start P_CASTLE_DUNGEON_START(i_castle_dungeon_start input) {
        // The input object is serialized as-is, so the caller fills every field the server expects
        // before calling.
        object[] results = this.Invoke("P_CASTLE_DUNGEON_START", new object[] {
                    input});
        return ((o_castle_dungeon_start)(results[0]));
    }

    public System.IAsyncResult BeginP_CASTLE_DUNGEON_START(i_castle_dungeon_start input, System.AsyncCallback callback, object asyncState) {
        // Begin form of P_CASTLE_DUNGEON_START. Pair each Begin call with exactly one
        // EndP_CASTLE_DUNGEON_START on the returned IAsyncResult.
        return this.BeginInvoke("P_CASTLE_DUNGEON_START", new object[] {
                    input}, callback, asyncState);
    }

    public o_castle_dungeon_start EndP_CASTLE_DUNGEON_START(System.IAsyncResult asyncResult) {
        // Rethrows a fault from the server at this point, so wrap this call rather than the Begin
        // call when handling remote errors.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_castle_dungeon_start)(results[0]));
    }

    public void P_CASTLE_DUNGEON_STARTAsync(i_castle_dungeon_start input) {
        this.P_CASTLE_DUNGEON_STARTAsync(input, null);
    }

    public void P_CASTLE_DUNGEON_STARTAsync(i_castle_dungeon_start input, object userState) {
        // The cached callback field for this operation is separate from the one for
        // P_CASTLE_DUNGEON_END.
        if ((this.P_CASTLE_DUNGEON_STARTOperationCompleted == null)) {
            this.P_CASTLE_DUNGEON_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CASTLE_DUNGEON_STARTOperationCompleted);
        }
        // Returns before the request is sent or answered. The reply is seen only through
        // P_CASTLE_DUNGEON_STARTCompletedHandler.
        this.InvokeAsync("P_CASTLE_DUNGEON_START", new object[] {
                    input}, this.P_CASTLE_DUNGEON_STARTOperationCompleted, userState);
    }

    private void OnP_CASTLE_DUNGEON_STARTOperationCompleted(object arg) {
        // The handler is read when the callback runs, not when the call is made, so a handler
        // attached after the call started still receives the result.
        if ((this.P_CASTLE_DUNGEON_STARTCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CASTLE_DUNGEON_STARTCompletedHandler(this, new P_CASTLE_DUNGEON_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Carries the ShdValue header like the start call, so both see whatever that member holds at
    /// the moment each request is sent.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_CASTLE_DUNGEON_END", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_castle_dungeon_end P_CASTLE_DUNGEON_END(i_castle_dungeon_end input) {
        // Blocks until the server answers, and rethrows any SOAP fault as SoapException.
        object[] results = this.Invoke("P_CASTLE_DUNGEON_END", new object[] {
                    input});
        return ((o_castle_dungeon_end)(results[0]));
    }

    public System.IAsyncResult BeginP_CASTLE_DUNGEON_END(i_castle_dungeon_end input, System.AsyncCallback callback, object asyncState) {
        // Passes the input as the single wrapped parameter, matching the synchronous form.
        return this.BeginInvoke("P_CASTLE_DUNGEON_END", new object[] {
                    input}, callback, asyncState);
    }

    public o_castle_dungeon_end EndP_CASTLE_DUNGEON_END(System.IAsyncResult asyncResult) {
        // Pairs with BeginP_CASTLE_DUNGEON_END only. An IAsyncResult from another operation's
        // Begin call yields a reply of the wrong type.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_castle_dungeon_end)(results[0]));
    }

    public void P_CASTLE_DUNGEON_ENDAsync(i_castle_dungeon_end input) {
        this.P_CASTLE_DUNGEON_ENDAsync(input, null);
    }

    public void P_CASTLE_DUNGEON_ENDAsync(i_castle_dungeon_end input, object userState) {
        // Builds the callback once and keeps it for later calls.
        if ((this.P_CASTLE_DUNGEON_ENDOperationCompleted == null)) {
            this.P_CASTLE_DUNGEON_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CASTLE_DUNGEON_ENDOperationCompleted);
        }
        this.InvokeAsync("P_CASTLE_DUNGEON_END", new object[] {
                    input}, this.P_CASTLE_DUNGEON_ENDOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps the base class's completion data in P_CASTLE_DUNGEON_ENDCompletedEventArgs before
    /// raising the handler.
    /// </summary>
    private void OnP_CASTLE_DUNGEON_ENDOperationCompleted(object arg) {
        if ((this.P_CASTLE_DUNGEON_ENDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CASTLE_DUNGEON_ENDCompletedHandler(this, new P_CASTLE_DUNGEON_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Uses the i_game_round_reward_v19 and o_game_round_reward_v19 message types instead of types
    /// named after the castle dungeon. Only the operation name sets this call apart on the wire.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_CASTLE_DUNGEON_REWARD", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_CASTLE_DUNGEON_REWARD(i_game_round_reward_v19 input) {
        // The request is sent under the P_CASTLE_DUNGEON_REWARD action even though its body type
        // has a different name.
        object[] results = this.Invoke("P_CASTLE_DUNGEON_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }

    public System.IAsyncResult BeginP_CASTLE_DUNGEON_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CASTLE_DUNGEON_REWARD", new object[] {
                    input}, callback, asyncState);
    }

    public o_game_round_reward_v19 EndP_CASTLE_DUNGEON_REWARD(System.IAsyncResult asyncResult) {
        // Slot 0 is cast to o_game_round_reward_v19, the declared return type of the synchronous
        // method.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }

    public void P_CASTLE_DUNGEON_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_CASTLE_DUNGEON_REWARDAsync(input, null);
    }

    public void P_CASTLE_DUNGEON_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        // Keeps a separate callback field, so reward completions don't mix with the end or start
        // completions.
        if ((this.P_CASTLE_DUNGEON_REWARDOperationCompleted == null)) {
            this.P_CASTLE_DUNGEON_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CASTLE_DUNGEON_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_CASTLE_DUNGEON_REWARD", new object[] {
                    input}, this.P_CASTLE_DUNGEON_REWARDOperationCompleted, userState);
    }

    private void OnP_CASTLE_DUNGEON_REWARDOperationCompleted(object arg) {
        // The reward outcome reaches callers only through P_CASTLE_DUNGEON_REWARDCompletedHandler.
        if ((this.P_CASTLE_DUNGEON_REWARDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CASTLE_DUNGEON_REWARDCompletedHandler(this, new P_CASTLE_DUNGEON_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Sends i_main_party_char_infos_r and returns o_main_party_char_infos_r under the same header
    /// as the other calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_MAIN_PARTY_CHAR_INFOS_R", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_main_party_char_infos_r P_MAIN_PARTY_CHAR_INFOS_R(i_main_party_char_infos_r input) {
        // Blocks until the reply arrives, so calling this on a UI thread freezes it for the whole
        // round trip. The Async overloads avoid that.
        object[] results = this.Invoke("P_MAIN_PARTY_CHAR_INFOS_R", new object[] {
                    input});
        return ((o_main_party_char_infos_r)(results[0]));
    }

    public System.IAsyncResult BeginP_MAIN_PARTY_CHAR_INFOS_R(i_main_party_char_infos_r input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking counterpart that sends the same request, with the reply taken later by
        // EndP_MAIN_PARTY_CHAR_INFOS_R.
        return this.BeginInvoke("P_MAIN_PARTY_CHAR_INFOS_R", new object[] {
                    input}, callback, asyncState);
    }

    public o_main_party_char_infos_r EndP_MAIN_PARTY_CHAR_INFOS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_main_party_char_infos_r)(results[0]));
    }

    public void P_MAIN_PARTY_CHAR_INFOS_RAsync(i_main_party_char_infos_r input) {
        this.P_MAIN_PARTY_CHAR_INFOS_RAsync(input, null);
    }

    public void P_MAIN_PARTY_CHAR_INFOS_RAsync(i_main_party_char_infos_r input, object userState) {
        // First use creates and caches the callback, and every later call reuses it.
        if ((this.P_MAIN_PARTY_CHAR_INFOS_ROperationCompleted == null)) {
            this.P_MAIN_PARTY_CHAR_INFOS_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAIN_PARTY_CHAR_INFOS_ROperationCompleted);
        }
        this.InvokeAsync("P_MAIN_PARTY_CHAR_INFOS_R", new object[] {
                    input}, this.P_MAIN_PARTY_CHAR_INFOS_ROperationCompleted, userState);
    }

    private void OnP_MAIN_PARTY_CHAR_INFOS_ROperationCompleted(object arg) {
        // Raises P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler only when it is set.
        if ((this.P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler(this, new P_MAIN_PARTY_CHAR_INFOS_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Returns a bare HeroGroup array instead of a wrapper object. Callers handle a null result as
    /// well as an empty one.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/ReadTableSoulStoneHeroList", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public HeroGroup[] ReadTableSoulStoneHeroList() {
        // Takes no input, so the request carries an empty parameter list and only the header.
        object[] results = this.Invoke("ReadTableSoulStoneHeroList", new object[0]);
        // Slot 0 holds the deserialized array. A null there casts to a null array.
        return ((HeroGroup[])(results[0]));
    }

    public System.IAsyncResult BeginReadTableSoulStoneHeroList(System.AsyncCallback callback, object asyncState) {
        // Only callback and asyncState are forwarded, because the operation takes no arguments.
        return this.BeginInvoke("ReadTableSoulStoneHeroList", new object[0], callback, asyncState);
    }

    public HeroGroup[] EndReadTableSoulStoneHeroList(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Rethrows a failed call's error, otherwise returns the array exactly as deserialized.
        return ((HeroGroup[])(results[0]));
    }

    public void ReadTableSoulStoneHeroListAsync() {
        this.ReadTableSoulStoneHeroListAsync(null);
    }

    public void ReadTableSoulStoneHeroListAsync(object userState) {
        // Caches the callback for the hero list call on first use.
        if ((this.ReadTableSoulStoneHeroListOperationCompleted == null)) {
            this.ReadTableSoulStoneHeroListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadTableSoulStoneHeroListOperationCompleted);
        }
        // Sends an empty parameter array, the same as the blocking and Begin forms.
        this.InvokeAsync("ReadTableSoulStoneHeroList", new object[0], this.ReadTableSoulStoneHeroListOperationCompleted, userState);
    }

    private void OnReadTableSoulStoneHeroListOperationCompleted(object arg) {
        // Without a subscriber to ReadTableSoulStoneHeroListCompletedHandler, the array is
        // discarded.
        if ((this.ReadTableSoulStoneHeroListCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadTableSoulStoneHeroListCompletedHandler(this, new ReadTableSoulStoneHeroListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_GAME_MISSION_SKIP", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_mission_skip P_GAME_MISSION_SKIP(i_game_mission_skip input) {
        // Sends the input as the only wrapped parameter and blocks until the server answers.
        object[] results = this.Invoke("P_GAME_MISSION_SKIP", new object[] {
                    input});
        return ((o_game_mission_skip)(results[0]));
    }

    public System.IAsyncResult BeginP_GAME_MISSION_SKIP(i_game_mission_skip input, System.AsyncCallback callback, object asyncState) {
        // Begin form of P_GAME_MISSION_SKIP. Its string must match the synchronous method's name
        // for the base class to find its SOAP attributes.
        return this.BeginInvoke("P_GAME_MISSION_SKIP", new object[] {
                    input}, callback, asyncState);
    }

    public o_game_mission_skip EndP_GAME_MISSION_SKIP(System.IAsyncResult asyncResult) {
        // Returns the typed reply or rethrows the call's error.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_mission_skip)(results[0]));
    }

    public void P_GAME_MISSION_SKIPAsync(i_game_mission_skip input) {
        this.P_GAME_MISSION_SKIPAsync(input, null);
    }

    public void P_GAME_MISSION_SKIPAsync(i_game_mission_skip input, object userState) {
        // Caches the callback for this operation the first time it is needed.
        if ((this.P_GAME_MISSION_SKIPOperationCompleted == null)) {
            this.P_GAME_MISSION_SKIPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_MISSION_SKIPOperationCompleted);
        }
        this.InvokeAsync("P_GAME_MISSION_SKIP", new object[] {
                    input}, this.P_GAME_MISSION_SKIPOperationCompleted, userState);
    }

    private void OnP_GAME_MISSION_SKIPOperationCompleted(object arg) {
        // The event for this operation has no Handler suffix, unlike the ones above, so
        // subscribers attach to P_GAME_MISSION_SKIPCompleted.
        if ((this.P_GAME_MISSION_SKIPCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState pass through unchanged into
            // P_GAME_MISSION_SKIPCompletedEventArgs.
            this.P_GAME_MISSION_SKIPCompleted(this, new P_GAME_MISSION_SKIPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_CHARACTER_EXPPOCKET_U", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_exppocket_u P_CHARACTER_EXPPOCKET_U(i_character_exppocket_u input) {
        // Blocks until the reply arrives, and surfaces a SOAP fault as SoapException.
        object[] results = this.Invoke("P_CHARACTER_EXPPOCKET_U", new object[] {
                    input});
        return ((o_character_exppocket_u)(results[0]));
    }

    public System.IAsyncResult BeginP_CHARACTER_EXPPOCKET_U(i_character_exppocket_u input, System.AsyncCallback callback, object asyncState) {
        // Begin form that sends the same wrapped input as P_CHARACTER_EXPPOCKET_U.
        return this.BeginInvoke("P_CHARACTER_EXPPOCKET_U", new object[] {
                    input}, callback, asyncState);
    }

    public o_character_exppocket_u EndP_CHARACTER_EXPPOCKET_U(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult from BeginP_CHARACTER_EXPPOCKET_U, and waits if that call
        // is still running.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_exppocket_u)(results[0]));
    }

    public void P_CHARACTER_EXPPOCKET_UAsync(i_character_exppocket_u input) {
        this.P_CHARACTER_EXPPOCKET_UAsync(input, null);
    }

    public void P_CHARACTER_EXPPOCKET_UAsync(i_character_exppocket_u input, object userState) {
        // Builds the callback once and reuses it for later calls.
        if ((this.P_CHARACTER_EXPPOCKET_UOperationCompleted == null)) {
            this.P_CHARACTER_EXPPOCKET_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EXPPOCKET_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_EXPPOCKET_U", new object[] {
                    input}, this.P_CHARACTER_EXPPOCKET_UOperationCompleted, userState);
    }

    private void OnP_CHARACTER_EXPPOCKET_UOperationCompleted(object arg) {
        // Raises P_CHARACTER_EXPPOCKET_UCompleted, which also has no Handler suffix, and only when
        // a subscriber is attached.
        if ((this.P_CHARACTER_EXPPOCKET_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_EXPPOCKET_UCompleted(this, new P_CHARACTER_EXPPOCKET_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://soap.gameserver.example:7069/P_CHARACTER_ITEM_D", RequestNamespace="http://soap.gameserver.example:7069", ResponseNamespace="http://soap.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_item_d P_CHARACTER_ITEM_D(i_character_item_d input) {
        // Sends i_character_item_d and returns o_character_item_d, blocking the caller for the
        // whole round trip.
        object[] results = this.Invoke("P_CHARACTER_ITEM_D", new object[] {
                    input});
        return ((o_character_item_d)(results[0]));
    }

    public System.IAsyncResult BeginP_CHARACTER_ITEM_D(i_character_item_d input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form of the same request. The reply is taken by EndP_CHARACTER_ITEM_D.
        return this.BeginInvoke("P_CHARACTER_ITEM_D", new object[] {
                    input}, callback, asyncState);
    }

    public o_character_item_d EndP_CHARACTER_ITEM_D(System.IAsyncResult asyncResult) {
        // Rethrows any error from the call before the cast, so a failed call never reaches the
        // cast.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_item_d)(results[0]));
    }

    public void P_CHARACTER_ITEM_DAsync(i_character_item_d input) {
        this.P_CHARACTER_ITEM_DAsync(input, null);
    }

    public void P_CHARACTER_ITEM_DAsync(i_character_item_d input, object userState) {
        // Caches the callback on first use, the same way as every other Async method here.
        if ((this.P_CHARACTER_ITEM_DOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_DOperationCompleted);
        }
        // Returns at once, and the outcome arrives through OnP_CHARACTER_ITEM_DOperationCompleted.
        this.InvokeAsync("P_CHARACTER_ITEM_D", new object[] {
                    input}, this.P_CHARACTER_ITEM_DOperationCompleted, userState);
    }

    private void OnP_CHARACTER_ITEM_DOperationCompleted(object arg) {
        // Raises P_CHARACTER_ITEM_DCompleted only when it is set. Otherwise the outcome, errors
        // included, is dropped.
        if ((this.P_CHARACTER_ITEM_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_ITEM_DCompleted(this, new P_CHARACTER_ITEM_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}

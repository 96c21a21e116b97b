/*
 * Exposes remote SOAP operations as methods on the Game client class, and offers each operation in
 * three calling styles. The synchronous method serializes its input, sends the request, blocks
 * until the reply arrives and returns it typed. The Begin/End pair splits that same call: the
 * caller starts it, then collects the reply through the returned IAsyncResult. The ...Async
 * methods report their outcome through a per-operation completion handler, using per-instance
 * fields that cache each completion delegate and hold the handler. Warning 1591 is turned off
 * across the class, so its public members need no XML documentation comments.
 */
#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// The header attribute makes the base protocol read the member named ShdValue and send it as a
    /// SOAP header with this operation. The document/literal wrapped setting puts the input inside
    /// an element named after the operation in the request namespace, and expects the reply wrapped
    /// the same way in the response namespace.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_TUTORIAL_ROUND_END_LOG", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_tutorial_round_end_log_c P_TUTORIAL_ROUND_END_LOG(i_tutorial_round_end_log_c input) {
        // Invoke looks up this method's SOAP metadata by the name passed here, so the string must
        // match the C# method name exactly; renaming one without the other makes the lookup fail
        // at run time. The call blocks the current thread until the reply arrives, and a SOAP
        // fault from the server surfaces as an exception rather than as a returned value.
        object[] results = this.Invoke("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input});
        // With the wrapped style, the reply's return value is the first element of the results
        // array. The cast throws InvalidCastException if the deserialized object has another type,
        // so the reply schema and o_tutorial_round_end_log_c must agree.
        return ((o_tutorial_round_end_log_c)(results[0]));
    }
    
    /// <summary>
    /// Starts the same request without blocking. The callback runs when the reply arrives, and
    /// asyncState travels with the returned IAsyncResult so the callback can tell concurrent calls
    /// apart.
    /// </summary>
    public System.IAsyncResult BeginP_TUTORIAL_ROUND_END_LOG(i_tutorial_round_end_log_c input, System.AsyncCallback callback, object asyncState) {
        // The argument array must hold the same parameters in the same order as the synchronous
        // method, because both are serialized against the metadata of P_TUTORIAL_ROUND_END_LOG.
        return this.BeginInvoke("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Must be given the IAsyncResult returned by BeginP_TUTORIAL_ROUND_END_LOG on this same
    /// instance; if the call is still running, it waits for it to finish.
    /// </summary>
    public o_tutorial_round_end_log_c EndP_TUTORIAL_ROUND_END_LOG(System.IAsyncResult asyncResult) {
        // EndInvoke rethrows any error raised while sending the request or reading the reply, so
        // failures of the started call appear here and not at the Begin call.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_tutorial_round_end_log_c)(results[0]));
    }
    
    /// <summary>
    /// Starts the event-based call with no user state; the caller sees the outcome only through the
    /// completion handler field.
    /// </summary>
    public void P_TUTORIAL_ROUND_END_LOGAsync(i_tutorial_round_end_log_c input) {
        this.P_TUTORIAL_ROUND_END_LOGAsync(input, null);
    }
    
    /// <summary>
    /// Returns at once; when the call finishes, OnP_TUTORIAL_ROUND_END_LOGOperationCompleted runs
    /// with the results, and userState is handed back unchanged as the event's UserState.
    /// </summary>
    public void P_TUTORIAL_ROUND_END_LOGAsync(i_tutorial_round_end_log_c input, object userState) {
        // The delegate is created on first use and kept in the field, so later calls on this
        // instance reuse the same callback instead of allocating a new one.
        if ((this.P_TUTORIAL_ROUND_END_LOGOperationCompleted == null)) {
            this.P_TUTORIAL_ROUND_END_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_TUTORIAL_ROUND_END_LOGOperationCompleted);
        }
        // InvokeAsync captures the current synchronization context when the call starts and posts
        // the callback through it, so in a UI application the completion runs on the starting
        // thread.
        this.InvokeAsync("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input}, this.P_TUTORIAL_ROUND_END_LOGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the raw completion object from InvokeAsync and converts it into this operation's
    /// own event args before raising the handler.
    /// </summary>
    private void OnP_TUTORIAL_ROUND_END_LOGOperationCompleted(object arg) {
        // With no handler attached, the outcome is dropped without notice, including any error;
        // attach the handler before starting a call whose result matters.
        if ((this.P_TUTORIAL_ROUND_END_LOGCompletedHandler != null)) {
            // When this runs as the InvokeAsync callback, the argument is an
            // InvokeCompletedEventArgs, so the cast relies on this method being used only in that
            // role.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are passed in this order, and the sender is
            // this client instance.
            this.P_TUTORIAL_ROUND_END_LOGCompletedHandler(this, new P_TUTORIAL_ROUND_END_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The Begin and Async variants below pass the same operation name, so they share this method's
    /// metadata and send the same ShdValue header and the same wrapped layout.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_RECORD_RANK_RESET_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_rank_reset_u P_GAME_RECORD_RANK_RESET_U(i_game_record_rank_reset_u input) {
        // The input is wrapped in a one-element array because Invoke takes its parameters
        // positionally; the request element for it is named after the parameter, input.
        object[] results = this.Invoke("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input});
        // The reply carries a single return value, so only index 0 is read and cast to
        // o_game_record_rank_reset_u.
        return ((o_game_record_rank_reset_u)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking counterpart of P_GAME_RECORD_RANK_RESET_U; pair every call with
    /// EndP_GAME_RECORD_RANK_RESET_U to obtain the reply or its error.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_RECORD_RANK_RESET_U(i_game_record_rank_reset_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Casts the first result the same way as the synchronous method, so both styles yield the same
    /// reply type.
    /// </summary>
    public o_game_record_rank_reset_u EndP_GAME_RECORD_RANK_RESET_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_rank_reset_u)(results[0]));
    }
    
    public void P_GAME_RECORD_RANK_RESET_UAsync(i_game_record_rank_reset_u input) {
        this.P_GAME_RECORD_RANK_RESET_UAsync(input, null);
    }
    
    /// <summary>
    /// Each operation has its own cached delegate and handler fields, so a rank reset running at
    /// the same time as another operation's call completes through separate callbacks.
    /// </summary>
    public void P_GAME_RECORD_RANK_RESET_UAsync(i_game_record_rank_reset_u input, object userState) {
        if ((this.P_GAME_RECORD_RANK_RESET_UOperationCompleted == null)) {
            this.P_GAME_RECORD_RANK_RESET_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_RANK_RESET_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input}, this.P_GAME_RECORD_RANK_RESET_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs only for calls started through P_GAME_RECORD_RANK_RESET_UAsync, because only that
    /// method registers it as the InvokeAsync callback.
    /// </summary>
    private void OnP_GAME_RECORD_RANK_RESET_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_RANK_RESET_UCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The handler receives any server or transport error in the event args instead of as a
            // thrown exception, so subscribers must check Error before reading results.
            this.P_GAME_RECORD_RANK_RESET_UCompletedHandler(this, new P_GAME_RECORD_RANK_RESET_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_RECORD_RANKING_REWARD_C", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_ranking_reward_c P_GAME_RECORD_RANKING_REWARD_C(i_game_record_ranking_reward_c input) {
        // As with every operation here, the string must stay in step with the method name and with
        // the action named in the attribute above.
        object[] results = this.Invoke("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input});
        return ((o_game_record_ranking_reward_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_RANKING_REWARD_C(i_game_record_ranking_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Pass only IAsyncResult values from BeginP_GAME_RECORD_RANKING_REWARD_C; a result from
    /// another operation's Begin call yields a reply the cast here does not expect.
    /// </summary>
    public o_game_record_ranking_reward_c EndP_GAME_RECORD_RANKING_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_ranking_reward_c)(results[0]));
    }
    
    public void P_GAME_RECORD_RANKING_REWARD_CAsync(i_game_record_ranking_reward_c input) {
        this.P_GAME_RECORD_RANKING_REWARD_CAsync(input, null);
    }
    
    /// <summary>
    /// userState may be null, as the one-argument overload passes; it is not sent to the server and
    /// only comes back in the completion event.
    /// </summary>
    public void P_GAME_RECORD_RANKING_REWARD_CAsync(i_game_record_ranking_reward_c input, object userState) {
        if ((this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted == null)) {
            this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_RANKING_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input}, this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the InvokeAsync outcome into P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs and
    /// raises the handler, if one is attached.
    /// </summary>
    private void OnP_GAME_RECORD_RANKING_REWARD_COperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_RANKING_REWARD_CCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_RANKING_REWARD_CCompletedHandler(this, new P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_POPUP_EVENT_LOG_C", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_popup_event_log_c P_POPUP_EVENT_LOG_C(i_popup_event_log_c input) {
        // Sends the popup event input and waits for the reply; like the other synchronous calls,
        // it holds the calling thread for the whole network round trip.
        object[] results = this.Invoke("P_POPUP_EVENT_LOG_C", new object[] {
                    input});
        return ((o_popup_event_log_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_POPUP_EVENT_LOG_C(i_popup_event_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_POPUP_EVENT_LOG_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the popup request started by BeginP_POPUP_EVENT_LOG_C completes, then returns
    /// its first result.
    /// </summary>
    public o_popup_event_log_c EndP_POPUP_EVENT_LOG_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_popup_event_log_c)(results[0]));
    }
    
    public void P_POPUP_EVENT_LOG_CAsync(i_popup_event_log_c input) {
        this.P_POPUP_EVENT_LOG_CAsync(input, null);
    }
    
    /// <summary>
    /// Shares the event-based pattern of the other operations: lazy callback creation, then
    /// InvokeAsync with the operation name and the single input.
    /// </summary>
    public void P_POPUP_EVENT_LOG_CAsync(i_popup_event_log_c input, object userState) {
        if ((this.P_POPUP_EVENT_LOG_COperationCompleted == null)) {
            this.P_POPUP_EVENT_LOG_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_POPUP_EVENT_LOG_COperationCompleted);
        }
        this.InvokeAsync("P_POPUP_EVENT_LOG_C", new object[] {
                    input}, this.P_POPUP_EVENT_LOG_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion path for P_POPUP_EVENT_LOG_CAsync; a cancelled call is reported through the
    /// Cancelled flag in the event args.
    /// </summary>
    private void OnP_POPUP_EVENT_LOG_COperationCompleted(object arg) {
        if ((this.P_POPUP_EVENT_LOG_CCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_POPUP_EVENT_LOG_CCompletedHandler(this, new P_POPUP_EVENT_LOG_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_DEBUG_RESET_POINT", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_debug_reset_point P_DEBUG_RESET_POINT(i_debug_reset_point input) {
        // The request holds only the i_debug_reset_point input; the reply is cast to
        // o_debug_reset_point from the first slot.
        object[] results = this.Invoke("P_DEBUG_RESET_POINT", new object[] {
                    input});
        return ((o_debug_reset_point)(results[0]));
    }
    
    public System.IAsyncResult BeginP_DEBUG_RESET_POINT(i_debug_reset_point input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_DEBUG_RESET_POINT", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// EndP_DEBUG_RESET_POINT and the synchronous method return the same type, so code that handles
    /// one reply style can handle the other.
    /// </summary>
    public o_debug_reset_point EndP_DEBUG_RESET_POINT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_debug_reset_point)(results[0]));
    }
    
    public void P_DEBUG_RESET_POINTAsync(i_debug_reset_point input) {
        this.P_DEBUG_RESET_POINTAsync(input, null);
    }
    
    /// <summary>
    /// The cached delegate for this operation is set only here, so a handler raised for a debug
    /// reset call always comes from this method's calls.
    /// </summary>
    public void P_DEBUG_RESET_POINTAsync(i_debug_reset_point input, object userState) {
        if ((this.P_DEBUG_RESET_POINTOperationCompleted == null)) {
            this.P_DEBUG_RESET_POINTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_DEBUG_RESET_POINTOperationCompleted);
        }
        this.InvokeAsync("P_DEBUG_RESET_POINT", new object[] {
                    input}, this.P_DEBUG_RESET_POINTOperationCompleted, userState);
    }
    
    /// <summary>
    /// The null check reads the handler field once and then calls it; detaching it from another
    /// thread between those steps is not guarded against here.
    /// </summary>
    private void OnP_DEBUG_RESET_POINTOperationCompleted(object arg) {
        if ((this.P_DEBUG_RESET_POINTCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_DEBUG_RESET_POINTCompletedHandler(this, new P_DEBUG_RESET_POINTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GET_GAME_ATTRIBUTE_DATA", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_get_game_attribute_data P_GET_GAME_ATTRIBUTE_DATA(i_get_game_attribute_data input) {
        // Requests the game attribute data; the server operation is selected by this string, while
        // the types only decide how the input and reply are serialized.
        object[] results = this.Invoke("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input});
        return ((o_get_game_attribute_data)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GET_GAME_ATTRIBUTE_DATA(i_get_game_attribute_data input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes a call started by BeginP_GET_GAME_ATTRIBUTE_DATA and casts the reply to
    /// o_get_game_attribute_data.
    /// </summary>
    public o_get_game_attribute_data EndP_GET_GAME_ATTRIBUTE_DATA(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_get_game_attribute_data)(results[0]));
    }
    
    public void P_GET_GAME_ATTRIBUTE_DATAAsync(i_get_game_attribute_data input) {
        this.P_GET_GAME_ATTRIBUTE_DATAAsync(input, null);
    }
    
    /// <summary>
    /// Completion is reported through P_GET_GAME_ATTRIBUTE_DATACompletedHandler, so set that
    /// handler before calling this method.
    /// </summary>
    public void P_GET_GAME_ATTRIBUTE_DATAAsync(i_get_game_attribute_data input, object userState) {
        if ((this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted == null)) {
            this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GET_GAME_ATTRIBUTE_DATAOperationCompleted);
        }
        this.InvokeAsync("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input}, this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted, userState);
    }
    
    /// <summary>
    /// Builds P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs from the raw results, the error, the
    /// cancellation flag and the caller's state.
    /// </summary>
    private void OnP_GET_GAME_ATTRIBUTE_DATAOperationCompleted(object arg) {
        if ((this.P_GET_GAME_ATTRIBUTE_DATACompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GET_GAME_ATTRIBUTE_DATACompletedHandler(this, new P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ATTRIBUTE_ROUND_START", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_attribute_round_start P_GAME_ATTRIBUTE_ROUND_START(i_game_attribute_round_start input) {
        // Round start uses the same synchronous pattern as round end below; the two are separate
        // operations with their own input and reply types.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input});
        return ((o_game_attribute_round_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_START(i_game_attribute_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Call once per Begin call; the IAsyncResult identifies which round-start request the reply
    /// belongs to.
    /// </summary>
    public o_game_attribute_round_start EndP_GAME_ATTRIBUTE_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_attribute_round_start)(results[0]));
    }
    
    public void P_GAME_ATTRIBUTE_ROUND_STARTAsync(i_game_attribute_round_start input) {
        this.P_GAME_ATTRIBUTE_ROUND_STARTAsync(input, null);
    }
    
    /// <summary>
    /// Two round-start calls can be in flight together; userState is how the handler can tell their
    /// completions apart.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_STARTAsync(i_game_attribute_round_start input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler with this client as sender.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler(this, new P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ATTRIBUTE_ROUND_END", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_attribute_round_end P_GAME_ATTRIBUTE_ROUND_END(i_game_attribute_round_end input) {
        // Sends the round-end input and blocks for the reply, which is taken from the first result
        // slot.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input});
        return ((o_game_attribute_round_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_END(i_game_attribute_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for and returns the reply of a call started with BeginP_GAME_ATTRIBUTE_ROUND_END,
    /// rethrowing any failure.
    /// </summary>
    public o_game_attribute_round_end EndP_GAME_ATTRIBUTE_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_attribute_round_end)(results[0]));
    }
    
    public void P_GAME_ATTRIBUTE_ROUND_ENDAsync(i_game_attribute_round_end input) {
        this.P_GAME_ATTRIBUTE_ROUND_ENDAsync(input, null);
    }
    
    /// <summary>
    /// Lazily creates the round-end completion delegate, then starts the call without waiting.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_ENDAsync(i_game_attribute_round_end input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion of a round-end call reaches callers only through the handler raised here.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler(this, new P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The request and reply types are named differently from the operation; the string given to
    /// Invoke, not the type names, picks the server operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ATTRIBUTE_ROUND_REWARD", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_GAME_ATTRIBUTE_ROUND_REWARD(i_game_round_reward_v19 input) {
        // i_game_round_reward_v19 is sent as the wrapped element input, and the reply is expected
        // as o_game_round_reward_v19.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the reward reply of the started call, cast from the first result.
    /// </summary>
    public o_game_round_reward_v19 EndP_GAME_ATTRIBUTE_ROUND_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public void P_GAME_ATTRIBUTE_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_GAME_ATTRIBUTE_ROUND_REWARDAsync(input, null);
    }
    
    /// <summary>
    /// Shares the cache-then-invoke pattern of the other Async methods, using the reward
    /// operation's own delegate field.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the reward outcome in P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs before raising
    /// the handler.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler(this, new P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Unlike the operations above, this one takes a plain long instead of an input object; it is
    /// serialized as an element named i_user_no inside the wrapped request.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/ReadEventDungeonInfo", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadEventDungeonInfo ReadEventDungeonInfo(long i_user_no) {
        // The parameter name is part of the request layout, so renaming i_user_no changes the
        // element the server receives.
        object[] results = this.Invoke("ReadEventDungeonInfo", new object[] {
                    i_user_no});
        return ((o_ReadEventDungeonInfo)(results[0]));
    }
    
    public System.IAsyncResult BeginReadEventDungeonInfo(long i_user_no, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadEventDungeonInfo", new object[] {
                    i_user_no}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the reply of a BeginReadEventDungeonInfo call cast to o_ReadEventDungeonInfo.
    /// </summary>
    public o_ReadEventDungeonInfo EndReadEventDungeonInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadEventDungeonInfo)(results[0]));
    }
    
    public void ReadEventDungeonInfoAsync(long i_user_no) {
        this.ReadEventDungeonInfoAsync(i_user_no, null);
    }
    
    /// <summary>
    /// Starts the dungeon info request for the given user number and returns at once.
    /// </summary>
    public void ReadEventDungeonInfoAsync(long i_user_no, object userState) {
        if ((this.ReadEventDungeonInfoOperationCompleted == null)) {
            this.ReadEventDungeonInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventDungeonInfoOperationCompleted);
        }
        this.InvokeAsync("ReadEventDungeonInfo", new object[] {
                    i_user_no}, this.ReadEventDungeonInfoOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ReadEventDungeonInfoCompletedHandler with the results, error, cancellation flag and
    /// user state.
    /// </summary>
    private void OnReadEventDungeonInfoOperationCompleted(object arg) {
        if ((this.ReadEventDungeonInfoCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadEventDungeonInfoCompletedHandler(this, new ReadEventDungeonInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes no arguments, so the wrapped request element for this operation has no children.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/ReadEventPeriodShop", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadEventPeriodShop ReadEventPeriodShop() {
        // Invoke still needs an argument array, so an empty one is passed when the operation has
        // no parameters.
        object[] results = this.Invoke("ReadEventPeriodShop", new object[0]);
        return ((o_ReadEventPeriodShop)(results[0]));
    }
    
    /// <summary>
    /// The Begin call passes the same empty argument array as the synchronous method.
    /// </summary>
    public System.IAsyncResult BeginReadEventPeriodShop(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadEventPeriodShop", new object[0], callback, asyncState);
    }
    
    public o_ReadEventPeriodShop EndReadEventPeriodShop(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadEventPeriodShop)(results[0]));
    }
    
    public void ReadEventPeriodShopAsync() {
        this.ReadEventPeriodShopAsync(null);
    }
    
    /// <summary>
    /// Starts the period shop request without waiting; the outcome goes to
    /// ReadEventPeriodShopCompletedHandler through OnReadEventPeriodShopOperationCompleted.
    /// </summary>
    public void ReadEventPeriodShopAsync(object userState) {
        if ((this.ReadEventPeriodShopOperationCompleted == null)) {
            this.ReadEventPeriodShopOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventPeriodShopOperationCompleted);
        }
        this.InvokeAsync("ReadEventPeriodShop", new object[0], this.ReadEventPeriodShopOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the completion object into ReadEventPeriodShopCompletedEventArgs for the handler.
    /// </summary>
    private void OnReadEventPeriodShopOperationCompleted(object arg) {
        if ((this.ReadEventPeriodShopCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadEventPeriodShopCompletedHandler(this, new ReadEventPeriodShopCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Parameterless, like ReadEventPeriodShop; the reply is deserialized as
    /// o_ReadEventMileageShop.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/ReadEventMileageShop", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadEventMileageShop ReadEventMileageShop() {
        // Sends an empty wrapped request and blocks until the mileage shop reply arrives.
        object[] results = this.Invoke("ReadEventMileageShop", new object[0]);
        return ((o_ReadEventMileageShop)(results[0]));
    }
    
    public System.IAsyncResult BeginReadEventMileageShop(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadEventMileageShop", new object[0], callback, asyncState);
    }
    
    /// <summary>
    /// Completes a call started with BeginReadEventMileageShop and casts its first result.
    /// </summary>
    public o_ReadEventMileageShop EndReadEventMileageShop(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadEventMileageShop)(results[0]));
    }
    
    public void ReadEventMileageShopAsync() {
        this.ReadEventMileageShopAsync(null);
    }
    
    /// <summary>
    /// The completion callback is OnReadEventMileageShopOperationCompleted, which is cached in
    /// ReadEventMileageShopOperationCompleted on first use.
    /// </summary>
    public void ReadEventMileageShopAsync(object userState) {
        if ((this.ReadEventMileageShopOperationCompleted == null)) {
            this.ReadEventMileageShopOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventMileageShopOperationCompleted);
        }
        // The empty argument array matches the synchronous and Begin variants, so all three styles
        // send the same request.
        this.InvokeAsync("ReadEventMileageShop", new object[0], this.ReadEventMileageShopOperationCompleted, userState);
    }
}

#pragma warning restore 1591

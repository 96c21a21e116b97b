public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Turns the object the SOAP client hands to a SendOrPostCallback into the
    /// P_CHARACTER_PARTY_GROUP_UCompleted event. It only forwards data: whether the call failed,
    /// was cancelled or succeeded travels inside the event args and is not thrown here.
    /// </summary>
    void OnP_CHARACTER_PARTY_GROUP_UOperationCompleted(object arg) {
        // With no subscriber, the finished call's results and any error are discarded without
        // notice. Callers that need the outcome must attach a handler before the response arrives.
        if ((this.P_CHARACTER_PARTY_GROUP_UCompleted != null)) {
            // SendOrPostCallback fixes the parameter type to object, so the cast recovers the
            // InvokeCompletedEventArgs the client passes. An argument of any other type would
            // throw InvalidCastException.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed on as the raw object array, and the operation's own args class
            // reads the typed value from it. Error, Cancelled and UserState are copied across so
            // handlers can check them first.
            this.P_CHARACTER_PARTY_GROUP_UCompleted(this, new P_CHARACTER_PARTY_GROUP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_CHARACTER_PARTY_D", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_party_d P_CHARACTER_PARTY_D(i_character_party_d input) {
        // Sends the request and blocks the calling thread until the response arrives or the client
        // timeout ends. The string must equal this method's own name, because the library looks up
        // the SOAP action, the namespaces, the wrapped literal style and the ShdValue header by
        // that name. Renaming one without the other breaks the lookup.
        object[] results = this.Invoke("P_CHARACTER_PARTY_D", new object[] {
                    input});
        // In wrapped style the return value comes back at index 0, and with no out or ref
        // parameters it is the only element. A null element passes the cast as null, while an
        // object of another type throws InvalidCastException.
        return ((o_character_party_d)(results[0]));
    }
    /// <summary>
    /// Starts the same request without blocking and returns the IAsyncResult that must later be
    /// passed to EndP_CHARACTER_PARTY_D. The callback is invoked when the response is in, and
    /// asyncState comes back unchanged as the result's AsyncState.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_PARTY_D(i_character_party_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_party_d EndP_CHARACTER_PARTY_D(System.IAsyncResult asyncResult) {
        // Waits for the request started by BeginP_CHARACTER_PARTY_D if it is still running. Any
        // SOAP fault or transport error from that request is rethrown here, so error handling
        // belongs around this call rather than around the Begin call.
        object[] results = this.EndInvoke(asyncResult);
        // Uses the same index-0 extraction as the synchronous method, so both paths yield the same
        // o_character_party_d for the same response.
        return ((o_character_party_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_PARTY_DAsync(i_character_party_d input) {
        // Forwards a null userState, so the completion args report UserState as null. Use the
        // two-argument overload when overlapping calls must be told apart.
        this.P_CHARACTER_PARTY_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_PARTY_DAsync(i_character_party_d input, object userState) {
        // The callback delegate is built on first use and then kept in this field. Every later
        // call on this instance reuses that one delegate instead of allocating a new one.
        if ((this.P_CHARACTER_PARTY_DOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_DOperationCompleted);
        }
        // Returns at once. When the request ends, the client posts the stored callback through the
        // SynchronizationContext captured at this call, so a call started on a UI thread gets its
        // Completed handler back on that thread.
        this.InvokeAsync("P_CHARACTER_PARTY_D", new object[] {
                    input}, this.P_CHARACTER_PARTY_DOperationCompleted, userState);
    }
    
    /// <summary>
    /// Bridges the client's completion callback to the P_CHARACTER_PARTY_DCompleted event. A
    /// handler attached after the response has arrived misses this call's result.
    /// </summary>
    private void OnP_CHARACTER_PARTY_DOperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The Results array holds the o_character_party_d at index 0. The args class exposes
            // it, and Error is set instead when the request failed.
            this.P_CHARACTER_PARTY_DCompleted(this, new P_CHARACTER_PARTY_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_CHARACTER_PARTY_AUTODECK_U", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_party_autodeck_u P_CHARACTER_PARTY_AUTODECK_U(i_character_party_autodeck_u input) {
        // Serializes the input object under an element named after the C# parameter, input, inside
        // the wrapper element of the request namespace. Renaming the parameter therefore changes
        // the XML the server receives.
        object[] results = this.Invoke("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input});
        // The cast target must be the declared return type, because the serializer builds the
        // response object from that same signature.
        return ((o_character_party_autodeck_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_PARTY_AUTODECK_U(i_character_party_autodeck_u input, System.AsyncCallback callback, object asyncState) {
        // Each Begin call sends its own request. Two Begin calls without matching End calls leave
        // two requests in flight, each tracked only by its own IAsyncResult.
        return this.BeginInvoke("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_party_autodeck_u EndP_CHARACTER_PARTY_AUTODECK_U(System.IAsyncResult asyncResult) {
        // Pass only the IAsyncResult returned by BeginP_CHARACTER_PARTY_AUTODECK_U. Its results
        // are cast below to this operation's output type.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_autodeck_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_PARTY_AUTODECK_UAsync(i_character_party_autodeck_u input) {
        // Convenience overload: the completion event fires the same way, but with no caller token.
        this.P_CHARACTER_PARTY_AUTODECK_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_PARTY_AUTODECK_UAsync(i_character_party_autodeck_u input, object userState) {
        // This check and assignment run on every call, but the delegate is created only on the
        // first one per instance.
        if ((this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_AUTODECK_UOperationCompleted);
        }
        // The userState is stored with the pending call and comes back in the completion args'
        // UserState, untouched by the client.
        this.InvokeAsync("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input}, this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_PARTY_AUTODECK_UOperationCompleted(object arg) {
        // Checks for a subscriber before building the args, so no event object is allocated when
        // nobody listens.
        if ((this.P_CHARACTER_PARTY_AUTODECK_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Creates a new args object for each completion, so handlers of different calls never
            // share one.
            this.P_CHARACTER_PARTY_AUTODECK_UCompleted(this, new P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_CHARACTER_CREATE_BUY", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_create_buy P_CHARACTER_CREATE_BUY(i_character_create_buy_v21 input) {
        // The request type carries a _v21 suffix while the response type has none. The serializer
        // uses exactly the types on this signature to write the request and read the reply.
        object[] results = this.Invoke("P_CHARACTER_CREATE_BUY", new object[] {
                    input});
        // Casts index 0 to o_character_create_buy, the type the reply was deserialized into.
        return ((o_character_create_buy)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_CREATE_BUY(i_character_create_buy_v21 input, System.AsyncCallback callback, object asyncState) {
        // Same P_CHARACTER_CREATE_BUY request as the blocking call, sent without waiting.
        // Completion is reported through callback, and the result is read with
        // EndP_CHARACTER_CREATE_BUY.
        return this.BeginInvoke("P_CHARACTER_CREATE_BUY", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_create_buy EndP_CHARACTER_CREATE_BUY(System.IAsyncResult asyncResult) {
        // Waits for the request if needed, then rethrows any fault recorded while it ran.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_create_buy)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_CREATE_BUYAsync(i_character_create_buy_v21 input) {
        // Null userState here means the completion args cannot be matched to this particular call
        // by token.
        this.P_CHARACTER_CREATE_BUYAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_CREATE_BUYAsync(i_character_create_buy_v21 input, object userState) {
        if ((this.P_CHARACTER_CREATE_BUYOperationCompleted == null)) {
            // Binds the handler method to a SendOrPostCallback once, so the client can post
            // completion without knowing the event type.
            this.P_CHARACTER_CREATE_BUYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_CREATE_BUYOperationCompleted);
        }
        // Worked example: P_CHARACTER_CREATE_BUYAsync(a, 1) followed by
        // P_CHARACTER_CREATE_BUYAsync(b, 2) both run through the one cached delegate. Their
        // completion events carry UserState 1 and 2 in whichever order the responses return, not
        // in call order.
        this.InvokeAsync("P_CHARACTER_CREATE_BUY", new object[] {
                    input}, this.P_CHARACTER_CREATE_BUYOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_CREATE_BUYOperationCompleted(object arg) {
        // Without a subscriber the reply, including any error, is dropped after the request
        // completes.
        if ((this.P_CHARACTER_CREATE_BUYCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results whole; P_CHARACTER_CREATE_BUYCompletedEventArgs reads the
            // o_character_create_buy from index 0.
            this.P_CHARACTER_CREATE_BUYCompleted(this, new P_CHARACTER_CREATE_BUYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_CHARACTER_CREATE_BUY_10", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_create_buy_10_v18 P_CHARACTER_CREATE_BUY_10(i_character_create_buy_10_v21 input) {
        // Sends i_character_create_buy_10_v21 and expects o_character_create_buy_10_v18. The two
        // suffixes differ, so each type must be kept as declared here for serialization to match.
        object[] results = this.Invoke("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input});
        // Index 0 holds the o_character_create_buy_10_v18 built by the deserializer from the
        // declared return type.
        return ((o_character_create_buy_10_v18)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_CREATE_BUY_10(i_character_create_buy_10_v21 input, System.AsyncCallback callback, object asyncState) {
        // The action URI taken from this method's attribute goes into the SOAPAction header of the
        // non-blocking request as well.
        return this.BeginInvoke("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_create_buy_10_v18 EndP_CHARACTER_CREATE_BUY_10(System.IAsyncResult asyncResult) {
        // End call for P_CHARACTER_CREATE_BUY_10. Calling it before completion blocks the caller
        // until the reply or an error arrives.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_create_buy_10_v18)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_CREATE_BUY_10Async(i_character_create_buy_10_v21 input) {
        // Delegates to the two-argument overload with null, which leaves UserState empty in the
        // completed event.
        this.P_CHARACTER_CREATE_BUY_10Async(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_CREATE_BUY_10Async(i_character_create_buy_10_v21 input, object userState) {
        if ((this.P_CHARACTER_CREATE_BUY_10OperationCompleted == null)) {
            // Lazily creates the callback for this operation only. Each operation keeps its own
            // field, so completions are never routed to another operation's event.
            this.P_CHARACTER_CREATE_BUY_10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_CREATE_BUY_10OperationCompleted);
        }
        // Starts the request and returns immediately. Exceptions from the network surface later in
        // the event args' Error instead of being thrown here.
        this.InvokeAsync("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input}, this.P_CHARACTER_CREATE_BUY_10OperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_CREATE_BUY_10OperationCompleted(object arg) {
        // The event is the only way results of the Async overloads reach the caller, so a missing
        // handler means a lost result.
        if ((this.P_CHARACTER_CREATE_BUY_10Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Copies Cancelled from the library args, which lets handlers skip reading the result
            // for a cancelled call.
            this.P_CHARACTER_CREATE_BUY_10Completed(this, new P_CHARACTER_CREATE_BUY_10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_MY_SCORE_R", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_my_score_r P_GAME_ROUND_MY_SCORE_R(i_game_round_my_score_r input) {
        // Blocking P_GAME_ROUND_MY_SCORE_R request. The ShdValue header named by the method's
        // SoapHeader attribute is written into the SOAP envelope along with the input body.
        object[] results = this.Invoke("P_GAME_ROUND_MY_SCORE_R", new object[] {
                    input});
        // A reply without the result element yields null here rather than an exception.
        return ((o_game_round_my_score_r)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_MY_SCORE_R(i_game_round_my_score_r input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking counterpart of P_GAME_ROUND_MY_SCORE_R. The same input is serialized when
        // the request is sent.
        return this.BeginInvoke("P_GAME_ROUND_MY_SCORE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_my_score_r EndP_GAME_ROUND_MY_SCORE_R(System.IAsyncResult asyncResult) {
        // Completes the Begin call and rethrows any failure recorded during the request.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_my_score_r)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_MY_SCORE_RAsync(i_game_round_my_score_r input) {
        // Null token overload; the completion event still fires, with UserState null.
        this.P_GAME_ROUND_MY_SCORE_RAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_MY_SCORE_RAsync(i_game_round_my_score_r input, object userState) {
        if ((this.P_GAME_ROUND_MY_SCORE_ROperationCompleted == null)) {
            // Created once; later calls skip this assignment and share the delegate.
            this.P_GAME_ROUND_MY_SCORE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_MY_SCORE_ROperationCompleted);
        }
        // The completion is posted through the SynchronizationContext captured now, not through
        // the thread that finishes the network request.
        this.InvokeAsync("P_GAME_ROUND_MY_SCORE_R", new object[] {
                    input}, this.P_GAME_ROUND_MY_SCORE_ROperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_MY_SCORE_ROperationCompleted(object arg) {
        // Raises P_GAME_ROUND_MY_SCORE_RCompleted only when at least one handler is attached.
        if ((this.P_GAME_ROUND_MY_SCORE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_MY_SCORE_RCompleted(this, new P_GAME_ROUND_MY_SCORE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_TOP_SCORE_R", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_top_score_r P_GAME_ROUND_TOP_SCORE_R(i_game_round_top_score_r input) {
        // Blocking call for P_GAME_ROUND_TOP_SCORE_R with the single input parameter. Like every
        // blocking call here, it holds the caller until the server answers or times out.
        object[] results = this.Invoke("P_GAME_ROUND_TOP_SCORE_R", new object[] {
                    input});
        // Returns the lone element of the wrapped response, cast to o_game_round_top_score_r.
        return ((o_game_round_top_score_r)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_TOP_SCORE_R(i_game_round_top_score_r input, System.AsyncCallback callback, object asyncState) {
        // Returns an IAsyncResult immediately. The caller may poll it, wait on its handle or rely
        // on callback, and must finish with EndP_GAME_ROUND_TOP_SCORE_R in each case to get the
        // result.
        return this.BeginInvoke("P_GAME_ROUND_TOP_SCORE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_top_score_r EndP_GAME_ROUND_TOP_SCORE_R(System.IAsyncResult asyncResult) {
        // Collects the response for the matching Begin call; failures are thrown here, not in the
        // callback.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_top_score_r)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_TOP_SCORE_RAsync(i_game_round_top_score_r input) {
        // No token supplied; overlapping calls of this operation cannot be told apart in their
        // events.
        this.P_GAME_ROUND_TOP_SCORE_RAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_TOP_SCORE_RAsync(i_game_round_top_score_r input, object userState) {
        if ((this.P_GAME_ROUND_TOP_SCORE_ROperationCompleted == null)) {
            this.P_GAME_ROUND_TOP_SCORE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_TOP_SCORE_ROperationCompleted);
        }
        // Sends the request in the background, and completion is posted back via the cached
        // callback.
        this.InvokeAsync("P_GAME_ROUND_TOP_SCORE_R", new object[] {
                    input}, this.P_GAME_ROUND_TOP_SCORE_ROperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_TOP_SCORE_ROperationCompleted(object arg) {
        // Forwards the finished call to P_GAME_ROUND_TOP_SCORE_RCompleted, if subscribed.
        if ((this.P_GAME_ROUND_TOP_SCORE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_TOP_SCORE_RCompleted(this, new P_GAME_ROUND_TOP_SCORE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_START", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_start_v19 P_GAME_ROUND_START(i_game_round_start_v18 input) {
        // The input type is i_game_round_start_v18 and the result type o_game_round_start_v19. The
        // suffixes differ and are used exactly as declared to write the request and read the
        // reply.
        object[] results = this.Invoke("P_GAME_ROUND_START", new object[] {
                    input});
        // Index 0 carries the o_game_round_start_v19 from the reply.
        return ((o_game_round_start_v19)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_START(i_game_round_start_v18 input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking P_GAME_ROUND_START, paired with EndP_GAME_ROUND_START.
        return this.BeginInvoke("P_GAME_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_start_v19 EndP_GAME_ROUND_START(System.IAsyncResult asyncResult) {
        // Blocks if the request is unfinished, then rethrows any recorded failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_start_v19)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_STARTAsync(i_game_round_start_v18 input) {
        // Calls the full overload with a null userState.
        this.P_GAME_ROUND_STARTAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_STARTAsync(i_game_round_start_v18 input, object userState) {
        if ((this.P_GAME_ROUND_STARTOperationCompleted == null)) {
            // The delegate is built once per client instance and reused by every later
            // P_GAME_ROUND_STARTAsync call.
            this.P_GAME_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_STARTOperationCompleted);
        }
        // The userState is returned in the completed event so the caller can match replies to
        // calls started in overlap.
        this.InvokeAsync("P_GAME_ROUND_START", new object[] {
                    input}, this.P_GAME_ROUND_STARTOperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_STARTOperationCompleted(object arg) {
        // Skips event creation when no handler is attached; the outcome is then lost.
        if ((this.P_GAME_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_STARTCompleted(this, new P_GAME_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_REVIVAL_BYGEM", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_revival_bygem P_GAME_ROUND_REVIVAL_BYGEM(i_game_round_revival_bygem input) {
        // Blocking call to P_GAME_ROUND_REVIVAL_BYGEM. It shares its request and response types
        // with P_GAME_ROUND_REVIVAL_BYGEM_v25 but carries its own action URI.
        object[] results = this.Invoke("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input});
        // Result at index 0 of the wrapped response.
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_REVIVAL_BYGEM(i_game_round_revival_bygem input, System.AsyncCallback callback, object asyncState) {
        // Starts the same request asynchronously; asyncState is handed back through the
        // IAsyncResult.
        return this.BeginInvoke("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_revival_bygem EndP_GAME_ROUND_REVIVAL_BYGEM(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows errors raised during the request.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_REVIVAL_BYGEMAsync(i_game_round_revival_bygem input) {
        // Null userState overload.
        this.P_GAME_ROUND_REVIVAL_BYGEMAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_REVIVAL_BYGEMAsync(i_game_round_revival_bygem input, object userState) {
        if ((this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted == null)) {
            // Caches the callback on first use for this operation.
            this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REVIVAL_BYGEMOperationCompleted);
        }
        // Returns immediately; completion arrives through P_GAME_ROUND_REVIVAL_BYGEMCompleted.
        this.InvokeAsync("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input}, this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_REVIVAL_BYGEMOperationCompleted(object arg) {
        // No subscriber means the result and any error are discarded.
        if ((this.P_GAME_ROUND_REVIVAL_BYGEMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REVIVAL_BYGEMCompleted(this, new P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_REVIVAL_BYGEM_v25", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_revival_bygem P_GAME_ROUND_REVIVAL_BYGEM_v25(i_game_round_revival_bygem input) {
        // Takes the same i_game_round_revival_bygem and returns the same
        // o_game_round_revival_bygem as P_GAME_ROUND_REVIVAL_BYGEM. Only the operation name
        // differs, which selects a different SOAPAction and request metadata, so the two methods
        // are not interchangeable on the wire.
        object[] results = this.Invoke("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input});
        // Same output type as P_GAME_ROUND_REVIVAL_BYGEM, read from index 0.
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_REVIVAL_BYGEM_v25(i_game_round_revival_bygem input, System.AsyncCallback callback, object asyncState) {
        // The operation name string, not the argument types, decides which action this
        // non-blocking request uses.
        return this.BeginInvoke("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_revival_bygem EndP_GAME_ROUND_REVIVAL_BYGEM_v25(System.IAsyncResult asyncResult) {
        // Finishes only a call started by BeginP_GAME_ROUND_REVIVAL_BYGEM_v25.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_REVIVAL_BYGEM_v25Async(i_game_round_revival_bygem input) {
        // Forwards null as the user token.
        this.P_GAME_ROUND_REVIVAL_BYGEM_v25Async(input, null);
    }

    /// <remarks/>
    public void P_GAME_ROUND_REVIVAL_BYGEM_v25Async(i_game_round_revival_bygem input, object userState)
    {
        // Separate cached delegate from the one for P_GAME_ROUND_REVIVAL_BYGEM, so completions
        // raise this operation's own event.
        if ((this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted == null))
        {
            this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted);
        }
        // Posts completion through the context captured at this call.
        this.InvokeAsync("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input}, this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted(object arg) {
        // Fires P_GAME_ROUND_REVIVAL_BYGEM_v25Completed only, and only when subscribed.
        if ((this.P_GAME_ROUND_REVIVAL_BYGEM_v25Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REVIVAL_BYGEM_v25Completed(this, new P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_END", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_end P_GAME_ROUND_END(i_game_round_end input) {
        // Blocking call for P_GAME_ROUND_END; waits for the server's reply to the single input.
        object[] results = this.Invoke("P_GAME_ROUND_END", new object[] {
                    input});
        // Returns the wrapped result cast to o_game_round_end.
        return ((o_game_round_end)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_END(i_game_round_end input, System.AsyncCallback callback, object asyncState) {
        // Non-blocking request; the result must be read via EndP_GAME_ROUND_END.
        return this.BeginInvoke("P_GAME_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_end EndP_GAME_ROUND_END(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the request here.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_end)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_ENDAsync(i_game_round_end input) {
        // Null token overload.
        this.P_GAME_ROUND_ENDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_ENDAsync(i_game_round_end input, object userState) {
        if ((this.P_GAME_ROUND_ENDOperationCompleted == null)) {
            // Delegate built once and reused.
            this.P_GAME_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_ENDOperationCompleted);
        }
        // Starts the request; the outcome is reported through P_GAME_ROUND_ENDCompleted.
        this.InvokeAsync("P_GAME_ROUND_END", new object[] {
                    input}, this.P_GAME_ROUND_ENDOperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_ENDOperationCompleted(object arg) {
        // Drops the outcome when no handler is attached.
        if ((this.P_GAME_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_ENDCompleted(this, new P_GAME_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_REWARD", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_v19 P_GAME_ROUND_REWARD(i_game_round_reward_v19 input) {
        // Sends i_game_round_reward_v19 and expects o_game_round_reward_v19, both as declared on
        // this signature.
        object[] results = this.Invoke("P_GAME_ROUND_REWARD", new object[] {
                    input});
        // Index 0 holds the typed result.
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start, paired with EndP_GAME_ROUND_REWARD.
        return this.BeginInvoke("P_GAME_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_reward_v19 EndP_GAME_ROUND_REWARD(System.IAsyncResult asyncResult) {
        // Rethrows errors recorded during the request.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        // Null userState overload.
        this.P_GAME_ROUND_REWARDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_GAME_ROUND_REWARDOperationCompleted == null)) {
            // First call creates the callback; later ones reuse it.
            this.P_GAME_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REWARDOperationCompleted);
        }
        // Completion is posted back through the context captured here.
        this.InvokeAsync("P_GAME_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_ROUND_REWARDOperationCompleted, userState);
    }
    
    private void OnP_GAME_ROUND_REWARDOperationCompleted(object arg) {
        // Raises P_GAME_ROUND_REWARDCompleted only when subscribed.
        if ((this.P_GAME_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REWARDCompleted(this, new P_GAME_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-api.example:7069/P_GAME_ROUND_REWARD_BYGEM", RequestNamespace="http://game-api.example:7069", ResponseNamespace="http://game-api.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_bygem P_GAME_ROUND_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem) {
        // The parameter is named i_game_round_reward_bygem rather than input, so the request
        // body's child element carries that name. Renaming the parameter would change the XML sent
        // to the server.
        object[] results = this.Invoke("P_GAME_ROUND_REWARD_BYGEM", new object[] {
                    i_game_round_reward_bygem});
        // Returns the lone wrapped result as o_game_round_reward_bygem.
        return ((o_game_round_reward_bygem)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_ROUND_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; it serializes the argument under the same element name as the
        // blocking call.
        return this.BeginInvoke("P_GAME_ROUND_REWARD_BYGEM", new object[] {
                    i_game_round_reward_bygem}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_reward_bygem EndP_GAME_ROUND_REWARD_BYGEM(System.IAsyncResult asyncResult) {
        // Waits for the matching Begin call, rethrowing any failure before the cast below.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_bygem)(results[0]));
    }
}

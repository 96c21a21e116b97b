    /*
     * Exposes the clan operations of a remote SOAP service as typed methods on the Clan proxy,
     * which inherits its HTTP transport and XML serialization from SoapHttpClientProtocol. Each
     * operation can be called three ways, and all three send the same one-argument request under
     * the same operation name: a blocking call, a Begin/End pair built on IAsyncResult, and an
     * XxxAsync call that reports back through an XxxCompleted event. The event-based path creates
     * one SendOrPostCallback per operation on first use, caches it in a field, and passes it to
     * InvokeAsync. That callback raises the matching event only when a handler is subscribed.
     */
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback handed to InvokeAsync for the submit-or-join operation. The base
        /// class passes an InvokeCompletedEventArgs as the object argument, which is why the cast
        /// below is unchecked. With no subscriber, the outcome of the call is dropped without
        /// notice, and that includes any error.
        /// </summary>
        private void OnP_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted(object arg) {
            if ((this.P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged. A handler
                // can tell a failed or cancelled call from a completed one by Error and Cancelled.
                // UserState is whatever object the caller gave to the Async overload, or null.
                this.P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted(this, new P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Literal use with the Wrapped style puts the input object inside a request element named
        /// after the operation, in the service namespace. The reply is expected in the matching
        /// response element. The first string is sent as the SOAPAction header, but it does not
        /// choose the endpoint, which comes from the inherited Url.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_BUFF_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clan_buff_c P_CLAN_BUFF_C(i_clan_buff_c input) {
            // The string passed to Invoke must equal this method's own name, because the base
            // class finds the attributes and parameter metadata by reflecting on the method of
            // that name. Renaming the method alone breaks the call. The object array must list
            // arguments in parameter order, since they are serialized by position.
            object[] results = this.Invoke("P_CLAN_BUFF_C", new object[] {
                        input});
            // A wrapped call with one return value and no out parameters yields a one-entry
            // results array, so index 0 is the response object. A response of another type shows
            // up as an InvalidCastException at this cast.
            return ((o_clan_buff_c)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request and returns at once. The callback, if given, runs when the reply
        /// has arrived, and asyncState comes back through the IAsyncResult. The result is collected
        /// by passing this IAsyncResult to EndP_CLAN_BUFF_C.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_BUFF_C(i_clan_buff_c input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_BUFF_C", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if the request has not finished, then unpacks it the same way the blocking call
        /// does. Transport errors and SOAP faults raised during the call are rethrown from
        /// EndInvoke here, not delivered to the callback.
        /// </summary>
        public o_clan_buff_c EndP_CLAN_BUFF_C(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_buff_c)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so the completion event reports UserState as null for
        /// calls made through this overload.
        /// </summary>
        public void P_CLAN_BUFF_CAsync(i_clan_buff_c input) {
            this.P_CLAN_BUFF_CAsync(input, null);
        }
        
        public void P_CLAN_BUFF_CAsync(i_clan_buff_c input, object userState) {
            // The delegate is built on first use and reused afterwards, so later calls do not
            // create a new callback. Two threads reaching this check together would at worst each
            // build an equivalent delegate pointing at the same handler.
            if ((this.P_CLAN_BUFF_COperationCompleted == null)) {
                this.P_CLAN_BUFF_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BUFF_COperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and posts the cached
            // callback back to it. As a result, the P_CLAN_BUFF_CCompleted event runs there, for
            // example on a UI thread when the call starts on one. userState identifies this call
            // to the inherited CancelAsync.
            this.InvokeAsync("P_CLAN_BUFF_C", new object[] {
                        input}, this.P_CLAN_BUFF_COperationCompleted, userState);
        }
        
        /// <summary>
        /// Each On handler must stay paired with its own event and event-args type. Wiring the
        /// wrong handler in an Async method would raise another operation's event carrying a
        /// response of the wrong type.
        /// </summary>
        private void OnP_CLAN_BUFF_COperationCompleted(object arg) {
            if ((this.P_CLAN_BUFF_CCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_BUFF_CCompleted(this, new P_CLAN_BUFF_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// These two attributes appear in the opposite order from the previous operation's.
        /// Attribute order has no effect, and both apply exactly as they do there.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_BUFF_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_buff_r P_CLAN_BUFF_R(i_clan_buff_r input) {
            // Same request path as P_CLAN_BUFF_C, but under its own operation name. The server
            // therefore receives a different SOAPAction and request element, and the input and
            // output types of the two operations cannot be swapped.
            object[] results = this.Invoke("P_CLAN_BUFF_R", new object[] {
                        input});
            return ((o_clan_buff_r)(results[0]));
        }
        
        /// <summary>
        /// Unlike the Async overloads, the callback given here is not marshaled back to the
        /// caller's synchronization context. Code it runs that touches thread-bound objects has to
        /// dispatch for itself.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_BUFF_R(i_clan_buff_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_BUFF_R", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only an IAsyncResult returned by BeginP_CLAN_BUFF_R. One from another operation's
        /// Begin method carries a response of a different type and fails at the cast.
        /// </summary>
        public o_clan_buff_r EndP_CLAN_BUFF_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_buff_r)(results[0]));
        }
        
        public void P_CLAN_BUFF_RAsync(i_clan_buff_r input) {
            this.P_CLAN_BUFF_RAsync(input, null);
        }
        
        public void P_CLAN_BUFF_RAsync(i_clan_buff_r input, object userState) {
            // Trace of two back-to-back calls: the first finds this field null and stores a new
            // delegate; the second finds it set and goes straight to InvokeAsync. Both completions
            // then arrive through OnP_CLAN_BUFF_ROperationCompleted.
            if ((this.P_CLAN_BUFF_ROperationCompleted == null)) {
                this.P_CLAN_BUFF_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BUFF_ROperationCompleted);
            }
            this.InvokeAsync("P_CLAN_BUFF_R", new object[] {
                        input}, this.P_CLAN_BUFF_ROperationCompleted, userState);
        }
        
        private void OnP_CLAN_BUFF_ROperationCompleted(object arg) {
            if ((this.P_CLAN_BUFF_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args keep the whole results array, not just the first entry, so how
                // the typed result is read from it is left to P_CLAN_BUFF_RCompletedEventArgs.
                this.P_CLAN_BUFF_RCompleted(this, new P_CLAN_BUFF_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like every operation here, this one is sent with the ShdValue header and literal wrapped
        /// encoding. Only the operation name and the input and output types change.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_NAME_CHECK", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clan_name_check P_CLAN_NAME_CHECK(i_clan_name_check input) {
            // The proxy keeps nothing between calls. Each call is a separate round trip, and
            // nothing links its answer to any later request sent through this class.
            object[] results = this.Invoke("P_CLAN_NAME_CHECK", new object[] {
                        input});
            return ((o_clan_name_check)(results[0]));
        }
        
        /// <summary>
        /// The asyncState given here is stored on the returned IAsyncResult, not sent to the
        /// server.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_NAME_CHECK(i_clan_name_check input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_NAME_CHECK", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Calling this before the request finishes blocks the calling thread until it completes.
        /// It is therefore usually called from the Begin callback or after polling IsCompleted on
        /// the IAsyncResult.
        /// </summary>
        public o_clan_name_check EndP_CLAN_NAME_CHECK(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_name_check)(results[0]));
        }
        
        public void P_CLAN_NAME_CHECKAsync(i_clan_name_check input) {
            this.P_CLAN_NAME_CHECKAsync(input, null);
        }
        
        /// <summary>
        /// Two calls running at the same time that should be told apart in the completion event
        /// need different userState objects, because UserState is the only value linking an event
        /// back to its request.
        /// </summary>
        public void P_CLAN_NAME_CHECKAsync(i_clan_name_check input, object userState) {
            if ((this.P_CLAN_NAME_CHECKOperationCompleted == null)) {
                this.P_CLAN_NAME_CHECKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_NAME_CHECKOperationCompleted);
            }
            // Control returns to the caller as soon as the request is queued. Any failure,
            // including a SOAP fault, is reported later through the Error property of the
            // completion event, not thrown here.
            this.InvokeAsync("P_CLAN_NAME_CHECK", new object[] {
                        input}, this.P_CLAN_NAME_CHECKOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync, so handlers of P_CLAN_NAME_CHECKCompleted
        /// can update state owned by that context directly.
        /// </summary>
        private void OnP_CLAN_NAME_CHECKOperationCompleted(object arg) {
            if ((this.P_CLAN_NAME_CHECKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_NAME_CHECKCompleted(this, new P_CLAN_NAME_CHECKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_NAME_CHANGE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_name_change P_CLAN_NAME_CHANGE(i_clan_name_change input) {
            // The inherited Timeout bounds how long this blocking call waits for a reply. When the
            // limit is exceeded, the base class throws a WebException rather than returning.
            object[] results = this.Invoke("P_CLAN_NAME_CHANGE", new object[] {
                        input});
            return ((o_clan_name_change)(results[0]));
        }
        
        /// <summary>
        /// Begin and End methods exist for each operation alongside the event-based overloads.
        /// Either style reaches the same server operation, so callers can mix them across
        /// operations.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_NAME_CHANGE(i_clan_name_change input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_NAME_CHANGE", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Each IAsyncResult can be ended once. The response object is produced here, not in
        /// BeginP_CLAN_NAME_CHANGE.
        /// </summary>
        public o_clan_name_change EndP_CLAN_NAME_CHANGE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_name_change)(results[0]));
        }
        
        public void P_CLAN_NAME_CHANGEAsync(i_clan_name_change input) {
            this.P_CLAN_NAME_CHANGEAsync(input, null);
        }
        
        /// <summary>
        /// The cached delegate and the completion event are per proxy instance. Calls made through
        /// another Clan instance report to that instance's own subscribers.
        /// </summary>
        public void P_CLAN_NAME_CHANGEAsync(i_clan_name_change input, object userState) {
            if ((this.P_CLAN_NAME_CHANGEOperationCompleted == null)) {
                this.P_CLAN_NAME_CHANGEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_NAME_CHANGEOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_NAME_CHANGE", new object[] {
                        input}, this.P_CLAN_NAME_CHANGEOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler tests for subscribers only at completion time, not when the call starts. A
        /// handler added while the request is in flight still receives the result.
        /// </summary>
        private void OnP_CLAN_NAME_CHANGEOperationCompleted(object arg) {
            if ((this.P_CLAN_NAME_CHANGECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_NAME_CHANGECompleted(this, new P_CLAN_NAME_CHANGECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_CREATE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_create P_CLAN_CREATE(i_clan_create input) {
            // Sends one P_CLAN_CREATE request per call. The proxy does not repeat it on failure,
            // so a caller that retries after an exception sends a fresh request.
            object[] results = this.Invoke("P_CLAN_CREATE", new object[] {
                        input});
            return ((o_clan_create)(results[0]));
        }
        
        /// <summary>
        /// The request is started under the same operation name as the blocking call, so the
        /// attributes on P_CLAN_CREATE also govern this call's encoding and header.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_CREATE(i_clan_create input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_CREATE", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast mirrors the blocking overload, so both styles return the same o_clan_create
        /// object for the same reply.
        /// </summary>
        public o_clan_create EndP_CLAN_CREATE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_create)(results[0]));
        }
        
        public void P_CLAN_CREATEAsync(i_clan_create input) {
            this.P_CLAN_CREATEAsync(input, null);
        }
        
        /// <summary>
        /// Same lazy pattern as the other operations. The field name, handler and operation string
        /// must all refer to P_CLAN_CREATE for the event below to fire.
        /// </summary>
        public void P_CLAN_CREATEAsync(i_clan_create input, object userState) {
            if ((this.P_CLAN_CREATEOperationCompleted == null)) {
                this.P_CLAN_CREATEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_CREATEOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_CREATE", new object[] {
                        input}, this.P_CLAN_CREATEOperationCompleted, userState);
        }
        
        /// <summary>
        /// The InvokeCompletedEventArgs fields are copied into a new
        /// P_CLAN_CREATECompletedEventArgs, so subscribers see the operation-specific type rather
        /// than the base class's generic one.
        /// </summary>
        private void OnP_CLAN_CREATEOperationCompleted(object arg) {
            if ((this.P_CLAN_CREATECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_CREATECompleted(this, new P_CLAN_CREATECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_DESTROY", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_destroy P_CLAN_DESTROY(i_clan_destroy input) {
            // SOAP faults from the server surface from Invoke as a SoapException, so a rejected
            // request reaches the caller as an exception, not as a returned object.
            object[] results = this.Invoke("P_CLAN_DESTROY", new object[] {
                        input});
            return ((o_clan_destroy)(results[0]));
        }
        
        /// <summary>
        /// Returns immediately with an IAsyncResult that can be waited on through its
        /// AsyncWaitHandle instead of supplying a callback.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_DESTROY(i_clan_destroy input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_DESTROY", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Exceptions that occurred while the request was in flight are rethrown from here, so this
        /// call needs the same handling as the blocking P_CLAN_DESTROY.
        /// </summary>
        public o_clan_destroy EndP_CLAN_DESTROY(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_destroy)(results[0]));
        }
        
        public void P_CLAN_DESTROYAsync(i_clan_destroy input) {
            this.P_CLAN_DESTROYAsync(input, null);
        }
        
        /// <summary>
        /// The cached callback field is set only inside this overload. The one-argument overload
        /// reaches it by delegating here.
        /// </summary>
        public void P_CLAN_DESTROYAsync(i_clan_destroy input, object userState) {
            if ((this.P_CLAN_DESTROYOperationCompleted == null)) {
                this.P_CLAN_DESTROYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_DESTROYOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_DESTROY", new object[] {
                        input}, this.P_CLAN_DESTROYOperationCompleted, userState);
        }
        
        /// <summary>
        /// An unsubscribed event makes this a no-op, so the result of a fire-and-forget call
        /// through P_CLAN_DESTROYAsync is never observed.
        /// </summary>
        private void OnP_CLAN_DESTROYOperationCompleted(object arg) {
            if ((this.P_CLAN_DESTROYCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_DESTROYCompleted(this, new P_CLAN_DESTROYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_GRADE_UP", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clan_grade_up P_CLAN_GRADE_UP(i_clan_grade_up input) {
            // Follows the same Invoke, cast and return sequence as every operation in the class.
            // Only the operation name and the two types differ.
            object[] results = this.Invoke("P_CLAN_GRADE_UP", new object[] {
                        input});
            return ((o_clan_grade_up)(results[0]));
        }
        
        /// <summary>
        /// callback may be null. The caller must then later call EndP_CLAN_GRADE_UP with the
        /// returned IAsyncResult to get the response or the error.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_GRADE_UP(i_clan_grade_up input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_GRADE_UP", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks results[0] as o_clan_grade_up. Any out values would follow at later indices, and
        /// none are declared for this operation.
        /// </summary>
        public o_clan_grade_up EndP_CLAN_GRADE_UP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_grade_up)(results[0]));
        }
        
        public void P_CLAN_GRADE_UPAsync(i_clan_grade_up input) {
            this.P_CLAN_GRADE_UPAsync(input, null);
        }
        
        /// <summary>
        /// Passes the caller's input through unchanged inside a one-element array, the same layout
        /// that Invoke and BeginInvoke use.
        /// </summary>
        public void P_CLAN_GRADE_UPAsync(i_clan_grade_up input, object userState) {
            if ((this.P_CLAN_GRADE_UPOperationCompleted == null)) {
                this.P_CLAN_GRADE_UPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_GRADE_UPOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_GRADE_UP", new object[] {
                        input}, this.P_CLAN_GRADE_UPOperationCompleted, userState);
        }
        
        /// <summary>
        /// The argument is always the InvokeCompletedEventArgs that the base class built for the
        /// request started by P_CLAN_GRADE_UPAsync.
        /// </summary>
        private void OnP_CLAN_GRADE_UPOperationCompleted(object arg) {
            if ((this.P_CLAN_GRADE_UPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_GRADE_UPCompleted(this, new P_CLAN_GRADE_UPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_LEAVE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_leave P_CLAN_LEAVE(i_clan_leave input) {
            // The header attribute above makes ShdValue part of this request as well. Whatever
            // that member holds at call time is what the server receives.
            object[] results = this.Invoke("P_CLAN_LEAVE", new object[] {
                        input});
            return ((o_clan_leave)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CLAN_LEAVE(i_clan_leave input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_LEAVE", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Matching Begin and End by operation matters: this method expects a result started by
        /// BeginP_CLAN_LEAVE.
        /// </summary>
        public o_clan_leave EndP_CLAN_LEAVE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_leave)(results[0]));
        }
        
        public void P_CLAN_LEAVEAsync(i_clan_leave input) {
            this.P_CLAN_LEAVEAsync(input, null);
        }
        
        /// <summary>
        /// The handler field is shared by every call to this overload on the same proxy. Only the
        /// userState varies per call.
        /// </summary>
        public void P_CLAN_LEAVEAsync(i_clan_leave input, object userState) {
            if ((this.P_CLAN_LEAVEOperationCompleted == null)) {
                this.P_CLAN_LEAVEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_LEAVEOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_LEAVE", new object[] {
                        input}, this.P_CLAN_LEAVEOperationCompleted, userState);
        }
        
        /// <summary>
        /// Because each event carries its own args type, a handler written for
        /// P_CLAN_LEAVECompleted cannot be attached to another operation's event.
        /// </summary>
        private void OnP_CLAN_LEAVEOperationCompleted(object arg) {
            if ((this.P_CLAN_LEAVECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_LEAVECompleted(this, new P_CLAN_LEAVECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_read P_CLAN_READ(i_clan_read input) {
            // Blocking read of clan data. It ties up the calling thread for the full round trip,
            // so callers on a UI thread typically use P_CLAN_READAsync instead.
            object[] results = this.Invoke("P_CLAN_READ", new object[] {
                        input});
            return ((o_clan_read)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CLAN_READ(i_clan_read input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_READ", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Produces the same o_clan_read as the blocking call. Only the waiting is moved to whoever
        /// calls this.
        /// </summary>
        public o_clan_read EndP_CLAN_READ(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_read)(results[0]));
        }
        
        public void P_CLAN_READAsync(i_clan_read input) {
            this.P_CLAN_READAsync(input, null);
        }
        
        /// <summary>
        /// Lazily stores the callback before InvokeAsync, so the field is never null when the
        /// request is handed to the base class.
        /// </summary>
        public void P_CLAN_READAsync(i_clan_read input, object userState) {
            if ((this.P_CLAN_READOperationCompleted == null)) {
                this.P_CLAN_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_READOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_READ", new object[] {
                        input}, this.P_CLAN_READOperationCompleted, userState);
        }
        
        /// <summary>
        /// Cancellation does not suppress this handler. A cancelled call reaches subscribers with
        /// Cancelled set, so handlers check it before using the result.
        /// </summary>
        private void OnP_CLAN_READOperationCompleted(object arg) {
            if ((this.P_CLAN_READCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_READCompleted(this, new P_CLAN_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SEARCH", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clan_search P_CLAN_SEARCH(i_clan_search input) {
            // The search criteria travel entirely inside the input object. The proxy adds only the
            // ShdValue header around them.
            object[] results = this.Invoke("P_CLAN_SEARCH", new object[] {
                        input});
            return ((o_clan_search)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CLAN_SEARCH(i_clan_search input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_SEARCH", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// The o_clan_search returned here is the deserialized response element. No paging or
        /// filtering is done on the client side.
        /// </summary>
        public o_clan_search EndP_CLAN_SEARCH(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_search)(results[0]));
        }
        
        public void P_CLAN_SEARCHAsync(i_clan_search input) {
            this.P_CLAN_SEARCHAsync(input, null);
        }
        
        /// <summary>
        /// With distinct userState values, several searches can be outstanding at once on one
        /// proxy, and each completion can be matched to its request.
        /// </summary>
        public void P_CLAN_SEARCHAsync(i_clan_search input, object userState) {
            if ((this.P_CLAN_SEARCHOperationCompleted == null)) {
                this.P_CLAN_SEARCHOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SEARCHOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_SEARCH", new object[] {
                        input}, this.P_CLAN_SEARCHOperationCompleted, userState);
        }
        
        /// <summary>
        /// Results are forwarded to the single P_CLAN_SEARCHCompleted event. Every subscriber sees
        /// every search completion from this proxy instance.
        /// </summary>
        private void OnP_CLAN_SEARCHOperationCompleted(object arg) {
            if ((this.P_CLAN_SEARCHCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_SEARCHCompleted(this, new P_CLAN_SEARCHCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_RECOMMEND_SEARCH", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_recommend_search P_CLAN_RECOMMEND_SEARCH(i_clan_recommend_search input) {
            // Sent under its own operation name, separate from P_CLAN_SEARCH. The two searches use
            // different request and response types and are not interchangeable.
            object[] results = this.Invoke("P_CLAN_RECOMMEND_SEARCH", new object[] {
                        input});
            return ((o_clan_recommend_search)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CLAN_RECOMMEND_SEARCH(i_clan_recommend_search input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_RECOMMEND_SEARCH", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the recommend-search request, then casts the single result
        /// entry.
        /// </summary>
        public o_clan_recommend_search EndP_CLAN_RECOMMEND_SEARCH(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_recommend_search)(results[0]));
        }
        
        public void P_CLAN_RECOMMEND_SEARCHAsync(i_clan_recommend_search input) {
            this.P_CLAN_RECOMMEND_SEARCHAsync(input, null);
        }
        
        /// <summary>
        /// Same first-use caching as the other operations. The callback stored here serves every
        /// later P_CLAN_RECOMMEND_SEARCHAsync call on this instance.
        /// </summary>
        public void P_CLAN_RECOMMEND_SEARCHAsync(i_clan_recommend_search input, object userState) {
            if ((this.P_CLAN_RECOMMEND_SEARCHOperationCompleted == null)) {
                this.P_CLAN_RECOMMEND_SEARCHOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_RECOMMEND_SEARCHOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_RECOMMEND_SEARCH", new object[] {
                        input}, this.P_CLAN_RECOMMEND_SEARCHOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the base-class completion to subscribers of P_CLAN_RECOMMEND_SEARCHCompleted,
        /// wrapped in that event's own args type.
        /// </summary>
        private void OnP_CLAN_RECOMMEND_SEARCHOperationCompleted(object arg) {
            if ((this.P_CLAN_RECOMMEND_SEARCHCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_RECOMMEND_SEARCHCompleted(this, new P_CLAN_RECOMMEND_SEARCHCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_ATTEND_AND_REWARD_CU", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clanner_attend_and_reward_cu P_CLANNER_ATTEND_AND_REWARD_CU(i_clanner_attend_and_reward_cu input) {
            // Each call sends one request through the base class's Invoke. The proxy itself
            // neither checks nor changes the input.
            object[] results = this.Invoke("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                        input});
            return ((o_clanner_attend_and_reward_cu)(results[0]));
        }

        public System.IAsyncResult BeginP_CLANNER_ATTEND_AND_REWARD_CU(i_clanner_attend_and_reward_cu input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                        input}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult returned by BeginP_CLANNER_ATTEND_AND_REWARD_CU for the
        /// cast to match the response type.
        /// </summary>
        public o_clanner_attend_and_reward_cu EndP_CLANNER_ATTEND_AND_REWARD_CU(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clanner_attend_and_reward_cu)(results[0]));
        }

        public void P_CLANNER_ATTEND_AND_REWARD_CUAsync(i_clanner_attend_and_reward_cu input) {
            this.P_CLANNER_ATTEND_AND_REWARD_CUAsync(input, null);
        }

        /// <summary>
        /// The operation string, the cached field and the handler all name
        /// P_CLANNER_ATTEND_AND_REWARD_CU. Changing one without the others would send the request
        /// under one name and report it under another.
        /// </summary>
        public void P_CLANNER_ATTEND_AND_REWARD_CUAsync(i_clanner_attend_and_reward_cu input, object userState) {
            if ((this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted == null)) {
                this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted);
            }
            this.InvokeAsync("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                        input}, this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted, userState);
        }

        /// <summary>
        /// Raised on the context captured when P_CLANNER_ATTEND_AND_REWARD_CUAsync was called, with
        /// that call's userState.
        /// </summary>
        private void OnP_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted(object arg) {
            if ((this.P_CLANNER_ATTEND_AND_REWARD_CUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLANNER_ATTEND_AND_REWARD_CUCompleted(this, new P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_CHANGE_MASTER", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clanner_change_master P_CLANNER_CHANGE_MASTER(i_clanner_change_master input) {
            // Unlike the other operations, which serve reads and clan-level changes, this one is
            // sent with an i_clanner_change_master input. It still follows the same Invoke and
            // cast pattern, and faults still throw.
            object[] results = this.Invoke("P_CLANNER_CHANGE_MASTER", new object[] {
                        input});
            return ((o_clanner_change_master)(results[0]));
        }

        public System.IAsyncResult BeginP_CLANNER_CHANGE_MASTER(i_clanner_change_master input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLANNER_CHANGE_MASTER", new object[] {
                        input}, callback, asyncState);
        }

        /// <summary>
        /// Completes a call started by BeginP_CLANNER_CHANGE_MASTER and rethrows any error raised
        /// while it was in flight.
        /// </summary>
        public o_clanner_change_master EndP_CLANNER_CHANGE_MASTER(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clanner_change_master)(results[0]));
        }

        /// <summary>
        /// Forwards to the two-argument overload with a null user state, matching the one-argument
        /// Async overloads of every other operation here.
        /// </summary>
        public void P_CLANNER_CHANGE_MASTERAsync(i_clanner_change_master input) {
            this.P_CLANNER_CHANGE_MASTERAsync(input, null);
        }
    }

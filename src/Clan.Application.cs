/*
 * Exposes a SOAP client for clan operations. Each remote operation has three forms: a blocking
 * call, a Begin/End pair built on IAsyncResult, and an event-based Async call. All three pass the
 * operation name and an object array of arguments to the base class's Invoke,
 * BeginInvoke/EndInvoke or InvokeAsync. Two properties hold SOAP header objects that the framework
 * reads when a call is made: the raw call sends EShdValue and every P_ operation sends ShdValue,
 * so callers must set the matching one before invoking. Each reply is an object array whose first
 * element is cast to the operation's typed result.
 */
#pragma warning disable 1591

    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Holds the header object that SoapHeaderAttribute("EShdValue") on SP_CALL_RAW names.
        /// Because the attribute refers to this member by name, renaming the property breaks the
        /// header binding.
        /// </summary>
        public EShd EShdValue {
            get {
                return this.eShdValueField;
            }
            set {
                this.eShdValueField = value;
            }
        }
        
        /// <summary>
        /// Holds the header object shared by all the P_ operations below, each of which names
        /// "ShdValue" in its SoapHeaderAttribute. Setting it once covers login and every
        /// application call on this instance.
        /// </summary>
        public Shd ShdValue {
            get {
                return this.shdValueField;
            }
            set {
                this.shdValueField = value;
            }
        }
        
        /// <summary>
        /// Sends EShdValue rather than ShdValue, so this call carries a different header from the
        /// rest of the client. Both the byte array argument and the byte array result are written
        /// in the XML as base64Binary text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] SP_CALL_RAW([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inputBinary, string methodName) {
            // Invoke serializes the arguments in the order given, so this array must match the
            // parameter order of the wrapped request element: inputBinary first, then methodName.
            object[] results = this.Invoke("SP_CALL_RAW", new object[] {
                        inputBinary,
                        methodName});
            // The framework returns the response parts as an object array, and the single return
            // value sits at index 0. A SOAP fault throws inside Invoke before this cast is
            // reached.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Starts the raw call without blocking and returns a handle. The caller must later pass
        /// that handle to EndSP_CALL_RAW to get the bytes back.
        /// </summary>
        public System.IAsyncResult BeginSP_CALL_RAW(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SP_CALL_RAW", new object[] {
                        inputBinary,
                        methodName}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call that BeginSP_CALL_RAW started has finished, then unwraps the first
        /// result the same way the blocking call does. Any failure surfaces from EndInvoke here,
        /// not from Begin.
        /// </summary>
        public byte[] EndSP_CALL_RAW(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Shorthand that passes a null userState. Completion handlers then cannot tell this call
        /// apart from other calls made without state.
        /// </summary>
        public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName) {
            this.SP_CALL_RAWAsync(inputBinary, methodName, null);
        }
        
        public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName, object userState) {
            // The completion delegate is created only once per instance and then reused for every
            // later raw call, so concurrent calls share one callback and are told apart only by
            // their userState.
            if ((this.SP_CALL_RAWOperationCompleted == null)) {
                this.SP_CALL_RAWOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSP_CALL_RAWOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the cached delegate is called with
            // an InvokeCompletedEventArgs holding results, error, cancellation flag and userState.
            this.InvokeAsync("SP_CALL_RAW", new object[] {
                        inputBinary,
                        methodName}, this.SP_CALL_RAWOperationCompleted, userState);
        }
        
        private void OnSP_CALL_RAWOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, so handlers must be
            // attached before the call if the result matters.
            if ((this.SP_CALL_RAWCompleted != null)) {
                // The argument is cast directly, which relies on InvokeAsync always passing
                // InvokeCompletedEventArgs to this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SP_CALL_RAWCompleted(this, new SP_CALL_RAWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses ShdValue as its SOAP header. The typed input is sent as the single child of the
        /// wrapped request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_LOGIN", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clanner_login P_CLANNER_LOGIN(i_clanner_login input) {
            // Only one argument is passed, so the request holds just the serialized
            // i_clan_application_login object.
            object[] results = this.Invoke("P_CLANNER_LOGIN", new object[] {
                        input});
            return ((o_clanner_login)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the login pair; its result can only be taken out through
        /// EndP_CLANNER_LOGIN with the returned handle.
        /// </summary>
        public System.IAsyncResult BeginP_CLANNER_LOGIN(i_clanner_login input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLANNER_LOGIN", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the login started by BeginP_CLANNER_LOGIN to finish and casts the first
        /// response part to o_clanner_login.
        /// </summary>
        public o_clanner_login EndP_CLANNER_LOGIN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clanner_login)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState to the overload below.
        /// </summary>
        public void P_CLANNER_LOGINAsync(i_clanner_login input) {
            this.P_CLANNER_LOGINAsync(input, null);
        }
        
        public void P_CLANNER_LOGINAsync(i_clanner_login input, object userState) {
            // Caches the login completion delegate on first use, in the same way as the other
            // Async methods.
            if ((this.P_CLANNER_LOGINOperationCompleted == null)) {
                this.P_CLANNER_LOGINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_LOGINOperationCompleted);
            }
            this.InvokeAsync("P_CLANNER_LOGIN", new object[] {
                        input}, this.P_CLANNER_LOGINOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises P_CLANNER_LOGINCompleted only when someone has subscribed, copying results,
        /// error, cancellation and userState into the typed event args.
        /// </summary>
        private void OnP_CLANNER_LOGINOperationCompleted(object arg) {
            if ((this.P_CLANNER_LOGINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLANNER_LOGINCompleted(this, new P_CLANNER_LOGINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends ShdValue as its header; the call follows the same request and response shape as
        /// login, with application-accept types.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_APPLICATION_ACCEPT", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_application_accept P_CLAN_APPLICATION_ACCEPT(i_clan_application_accept input) {
            object[] results = this.Invoke("P_CLAN_APPLICATION_ACCEPT", new object[] {
                        input});
            return ((o_clan_application_accept)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the accept call. The handle it returns must be given to
        /// EndP_CLAN_APPLICATION_ACCEPT.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_APPLICATION_ACCEPT(i_clan_application_accept input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_APPLICATION_ACCEPT", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the accept call and casts element 0 of the response to
        /// o_clan_application_accept.
        /// </summary>
        public o_clan_application_accept EndP_CLAN_APPLICATION_ACCEPT(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_application_accept)(results[0]));
        }
        
        public void P_CLAN_APPLICATION_ACCEPTAsync(i_clan_application_accept input) {
            this.P_CLAN_APPLICATION_ACCEPTAsync(input, null);
        }
        
        /// <summary>
        /// Lazily builds and caches the accept completion callback, then queues the call carrying
        /// the caller's userState.
        /// </summary>
        public void P_CLAN_APPLICATION_ACCEPTAsync(i_clan_application_accept input, object userState) {
            if ((this.P_CLAN_APPLICATION_ACCEPTOperationCompleted == null)) {
                this.P_CLAN_APPLICATION_ACCEPTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_ACCEPTOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_APPLICATION_ACCEPT", new object[] {
                        input}, this.P_CLAN_APPLICATION_ACCEPTOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the outcome when no handler is attached; otherwise wraps it in
        /// P_CLAN_APPLICATION_ACCEPTCompletedEventArgs and raises the event.
        /// </summary>
        private void OnP_CLAN_APPLICATION_ACCEPTOperationCompleted(object arg) {
            if ((this.P_CLAN_APPLICATION_ACCEPTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_APPLICATION_ACCEPTCompleted(this, new P_CLAN_APPLICATION_ACCEPTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Read operation for applications, carrying ShdValue. Its blocking, Begin/End and Async
        /// forms mirror the accept operation above.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_APPLICATION_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_application_read P_CLAN_APPLICATION_READ(i_clan_application_read input) {
            object[] results = this.Invoke("P_CLAN_APPLICATION_READ", new object[] {
                        input});
            return ((o_clan_application_read)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the read pair; the result comes back only through
        /// EndP_CLAN_APPLICATION_READ.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_APPLICATION_READ(i_clan_application_read input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_APPLICATION_READ", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Unwraps the read response by casting its first part to o_clan_application_read.
        /// </summary>
        public o_clan_application_read EndP_CLAN_APPLICATION_READ(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_application_read)(results[0]));
        }
        
        public void P_CLAN_APPLICATION_READAsync(i_clan_application_read input) {
            this.P_CLAN_APPLICATION_READAsync(input, null);
        }
        
        /// <summary>
        /// Reuses one cached callback for all read calls on this instance, creating it the first
        /// time this runs.
        /// </summary>
        public void P_CLAN_APPLICATION_READAsync(i_clan_application_read input, object userState) {
            if ((this.P_CLAN_APPLICATION_READOperationCompleted == null)) {
                this.P_CLAN_APPLICATION_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_READOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_APPLICATION_READ", new object[] {
                        input}, this.P_CLAN_APPLICATION_READOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the read outcome to P_CLAN_APPLICATION_READCompleted only if it has
        /// subscribers.
        /// </summary>
        private void OnP_CLAN_APPLICATION_READOperationCompleted(object arg) {
            if ((this.P_CLAN_APPLICATION_READCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_APPLICATION_READCompleted(this, new P_CLAN_APPLICATION_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reject operation with the ShdValue header; same wrapped, literal message shape as the
        /// other application calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_APPLICATION_REJECT", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_application_reject P_CLAN_APPLICATION_REJECT(i_clan_application_reject input) {
            object[] results = this.Invoke("P_CLAN_APPLICATION_REJECT", new object[] {
                        input});
            return ((o_clan_application_reject)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CLAN_APPLICATION_REJECT(i_clan_application_reject input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_APPLICATION_REJECT", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a reject started with BeginP_CLAN_APPLICATION_REJECT and returns the typed
        /// output.
        /// </summary>
        public o_clan_application_reject EndP_CLAN_APPLICATION_REJECT(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_application_reject)(results[0]));
        }
        
        public void P_CLAN_APPLICATION_REJECTAsync(i_clan_application_reject input) {
            this.P_CLAN_APPLICATION_REJECTAsync(input, null);
        }
        
        /// <summary>
        /// Creates the reject completion delegate once and then starts the call with the given
        /// userState.
        /// </summary>
        public void P_CLAN_APPLICATION_REJECTAsync(i_clan_application_reject input, object userState) {
            if ((this.P_CLAN_APPLICATION_REJECTOperationCompleted == null)) {
                this.P_CLAN_APPLICATION_REJECTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_REJECTOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_APPLICATION_REJECT", new object[] {
                        input}, this.P_CLAN_APPLICATION_REJECTOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises P_CLAN_APPLICATION_REJECTCompleted with typed args when handlers exist; otherwise
        /// the outcome, errors included, is ignored.
        /// </summary>
        private void OnP_CLAN_APPLICATION_REJECTOperationCompleted(object arg) {
            if ((this.P_CLAN_APPLICATION_REJECTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_APPLICATION_REJECTCompleted(this, new P_CLAN_APPLICATION_REJECTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Cancels a submitted application, sending ShdValue. Its three calling forms follow the
        /// same pattern as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_APPLICATION_SUBMIT_CANCEL", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_application_submit_cancel P_CLAN_APPLICATION_SUBMIT_CANCEL(i_clan_application_submit_cancel input) {
            object[] results = this.Invoke("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                        input});
            return ((o_clan_application_submit_cancel)(results[0]));
        }
        
        /// <summary>
        /// Starts the cancel call without waiting; pair it with
        /// EndP_CLAN_APPLICATION_SUBMIT_CANCEL.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_APPLICATION_SUBMIT_CANCEL(i_clan_application_submit_cancel input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_clan_application_submit_cancel EndP_CLAN_APPLICATION_SUBMIT_CANCEL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_application_submit_cancel)(results[0]));
        }
        
        public void P_CLAN_APPLICATION_SUBMIT_CANCELAsync(i_clan_application_submit_cancel input) {
            this.P_CLAN_APPLICATION_SUBMIT_CANCELAsync(input, null);
        }
        
        /// <summary>
        /// Caches the cancel completion delegate on first call, then queues the request.
        /// </summary>
        public void P_CLAN_APPLICATION_SUBMIT_CANCELAsync(i_clan_application_submit_cancel input, object userState) {
            if ((this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted == null)) {
                this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted);
            }
            this.InvokeAsync("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                        input}, this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the cancel outcome to P_CLAN_APPLICATION_SUBMIT_CANCELCompleted, but only when a
        /// handler is attached.
        /// </summary>
        private void OnP_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted(object arg) {
            if ((this.P_CLAN_APPLICATION_SUBMIT_CANCELCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CLAN_APPLICATION_SUBMIT_CANCELCompleted(this, new P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attributes are listed in a different order here than elsewhere, which has no effect:
        /// this call still sends ShdValue and uses the same wrapped, literal binding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_APPLICATION_SUBMIT_OR_JOIN", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_clan_application_submit_or_join P_CLAN_APPLICATION_SUBMIT_OR_JOIN(i_clan_application_submit_or_join input) {
            // Sends the single typed input and blocks until the response or a fault arrives.
            object[] results = this.Invoke("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                        input});
            return ((o_clan_application_submit_or_join)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the submit-or-join pair; its result must be collected with
        /// EndP_CLAN_APPLICATION_SUBMIT_OR_JOIN.
        /// </summary>
        public System.IAsyncResult BeginP_CLAN_APPLICATION_SUBMIT_OR_JOIN(i_clan_application_submit_or_join input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the first response part to o_clan_application_submit_or_join once the call has
        /// finished.
        /// </summary>
        public o_clan_application_submit_or_join EndP_CLAN_APPLICATION_SUBMIT_OR_JOIN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_clan_application_submit_or_join)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(i_clan_application_submit_or_join input) {
            this.P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(input, null);
        }
        
        public void P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(i_clan_application_submit_or_join input, object userState) {
            // The callback field is filled only on the first Async call and reused after that. It
            // points at OnP_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted, which handles
            // completion.
            if ((this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted == null)) {
                this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted);
            }
            // Queues the request with the cached callback; control returns at once and the outcome
            // arrives through that callback.
            this.InvokeAsync("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                        input}, this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted, userState);
        }
    }

#pragma warning restore 1591

/*
 * Client-side SOAP calls to the game server: a raw binary call plus typed character read,
 * character delete, party read, party update, party swap and party group update operations, each
 * returning a typed result. Every operation offers three ways to call the same server method name.
 * The first is a blocking call through Invoke. The second is a Begin/End pair over IAsyncResult.
 * The third is an event-based ...Async call, whose completion goes through a cached
 * SendOrPostCallback to a private On...OperationCompleted handler that raises the matching
 * Completed event. The two header properties supply the SOAP header objects attached to outgoing
 * requests: EShdValue for the raw call and ShdValue for the rest. Each response arrives as an
 * object array whose first element is cast to the declared return type.
 */
#pragma warning disable 1591 // ignore missing xml commend error

    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion events for the event-based calls. Subscribers receive the proxy as sender and
        /// an args object built from the finished call's results, error, cancellation flag and
        /// userState, in the way the handlers further down build theirs.
        /// </summary>
        public event P_GAME_MISSION_SKIPCompletedEventHandler P_GAME_MISSION_SKIPCompleted;

        public event P_CHARACTER_EXPPOCKET_UCompletedEventHandler P_CHARACTER_EXPPOCKET_UCompleted;
        
        public event P_CHARACTER_ITEM_DCompletedEventHandler P_CHARACTER_ITEM_DCompleted;
        
        public event P_CHARACTER_ITEM_UCompletedEventHandler P_CHARACTER_ITEM_UCompleted;
        
        public event P_CHARACTER_ITEM_SLOT_CUCompletedEventHandler P_CHARACTER_ITEM_SLOT_CUCompleted;
        
        public event P_CHARACTER_ITEM_SLOT_DCompletedEventHandler P_CHARACTER_ITEM_SLOT_DCompleted;
        
        public event P_CHARACTER_ITEM_BAG_UCompletedEventHandler P_CHARACTER_ITEM_BAG_UCompleted;
        
        public event P_CHARACTER_ITEM_ECompletedEventHandler P_CHARACTER_ITEM_ECompleted;
        
        public event P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventHandler P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompleted;
        
        public event P_GAME_ALL_OUT_WAR_INFO_RCompletedEventHandler P_GAME_ALL_OUT_WAR_INFO_RCompleted;
        
        public event P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventHandler P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompleted;
        
        public event P_GAME_ALL_OUT_WAR_STARTCompletedEventHandler P_GAME_ALL_OUT_WAR_STARTCompleted;
        
        public event P_GAME_ALL_OUT_WAR_ENDCompletedEventHandler P_GAME_ALL_OUT_WAR_ENDCompleted;
        
        public event P_GAME_ALL_OUT_WAR_REWARDCompletedEventHandler P_GAME_ALL_OUT_WAR_REWARDCompleted;
        
        public event P_CHARACTER_TRANING_RCompletedEventHandler P_CHARACTER_TRANING_RCompleted;
        
        public event P_CHARACTER_TRANING_UNLOCKCompletedEventHandler P_CHARACTER_TRANING_UNLOCKCompleted;
        
        public event P_CHARACTER_TRANING_ENTRANCECompletedEventHandler P_CHARACTER_TRANING_ENTRANCECompleted;
        
        public event P_CHARACTER_TRANING_COMPLETECompletedEventHandler P_CHARACTER_TRANING_COMPLETECompleted;
        
        public event P_HALL_OF_HERO_INFO_RCompletedEventHandler P_HALL_OF_HERO_INFO_RCompleted;
        
        public event P_HALL_OF_HERO_TOP_INFO_RCompletedEventHandler P_HALL_OF_HERO_TOP_INFO_RCompleted;
        
        public event P_HALL_OF_HERO_RANK_INFO_RCompletedEventHandler P_HALL_OF_HERO_RANK_INFO_RCompleted;
        
        public event P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventHandler P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompleted;
        
        public event P_HALL_OF_HERO_VOTE_UCompletedEventHandler P_HALL_OF_HERO_VOTE_UCompleted;
        
        public event P_HALL_OF_HERO_PARTY_INFO_RCompletedEventHandler P_HALL_OF_HERO_PARTY_INFO_RCompleted;
        
        public event P_HALL_OF_HERO_PARTY_INFO_UCompletedEventHandler P_HALL_OF_HERO_PARTY_INFO_UCompleted;
        
        public event P_SERVER_TIMECompletedEventHandler P_SERVER_TIMECompleted;
        
        public event P_GAME_TOWER_RESETCompletedEventHandler P_GAME_TOWER_RESETCompleted;
        
        public event P_MEMBER_ITEM_EVOLUTION_UCompletedEventHandler P_MEMBER_ITEM_EVOLUTION_UCompleted;
        
        public event P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventHandler P_MEMBER_ITEM_PROHIBIT_SELLINGCompleted;

        /// <summary>
        /// Holds the header instance that SP_CALL_RAW_GAME names in its SoapHeader attribute. The
        /// proxy looks this member up by that name when it builds each request, so it must be set
        /// before the call. Renaming the property without changing the attribute string breaks the
        /// binding.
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
        /// Header instance for every P_ operation in this file, each of which names it through the
        /// SoapHeader attribute string "ShdValue". A single property serves all of them, so
        /// replacing it between calls changes what every later request carries.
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
        /// Document/literal binding with wrapped parameters. The request body is one element named
        /// after the operation in the request namespace, with inputBinary and methodName as child
        /// elements, and the response is unwrapped the same way. The action and both namespaces
        /// must match the server's contract exactly. The base64Binary data type sends the byte
        /// arrays as base64 text inside the XML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/SP_CALL_RAW_GAME", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
        public byte[] SP_CALL_RAW_GAME([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inputBinary, string methodName) {
            // Invoke blocks the calling thread until the response arrives and maps this array onto
            // the method's parameters by position, so the order must stay inputBinary and then
            // methodName. A SOAP fault from the server is thrown here as an exception rather than
            // returned.
            object[] results = this.Invoke("SP_CALL_RAW_GAME", new object[] {
                        inputBinary,
                        methodName});
            // results[0] holds the deserialized return value. The cast only reinterprets it, so
            // any value that is not a byte[] would throw InvalidCastException.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking the caller. The callback runs once the response is
        /// in, and the returned IAsyncResult must then be passed to EndSP_CALL_RAW_GAME to get the
        /// bytes.
        /// </summary>
        public System.IAsyncResult BeginSP_CALL_RAW_GAME(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SP_CALL_RAW_GAME", new object[] {
                        inputBinary,
                        methodName}, callback, asyncState);
        }
        
        public byte[] EndSP_CALL_RAW_GAME(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished and rethrows any failure from it. On
            // the Begin/End path, server and transport errors therefore appear here and not in the
            // Begin method.
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        public void SP_CALL_RAW_GAMEAsync(byte[] inputBinary, string methodName) {
            // Passes a null userState, so completion handlers get nothing that tells overlapping
            // raw calls apart.
            this.SP_CALL_RAW_GAMEAsync(inputBinary, methodName, null);
        }
        
        public void SP_CALL_RAW_GAMEAsync(byte[] inputBinary, string methodName, object userState) {
            // The completion delegate is built on first use and kept in a field, so every later
            // call reuses that one delegate instead of allocating another.
            if ((this.SP_CALL_RAW_GAMEOperationCompleted == null)) {
                this.SP_CALL_RAW_GAMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSP_CALL_RAW_GAMEOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the cached delegate is posted
            // through the synchronization context that is current at this moment, so with a UI
            // context the handler runs on the thread that started the call. userState is passed
            // through unchanged to the Completed event.
            this.InvokeAsync("SP_CALL_RAW_GAME", new object[] {
                        inputBinary,
                        methodName}, this.SP_CALL_RAW_GAMEOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs from the posted callback. Here arg is the InvokeCompletedEventArgs that the proxy
        /// built for this one call.
        /// </summary>
        private void OnSP_CALL_RAW_GAMEOperationCompleted(object arg) {
            // With no subscriber, the outcome of the call, including any error, is dropped without
            // notice.
            if ((this.SP_CALL_RAW_GAMECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array, Error, Cancelled flag and userState are copied into this
                // operation's own args type before subscribers see them.
                this.SP_CALL_RAW_GAMECompleted(this, new SP_CALL_RAW_GAMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same wrapped literal binding as the raw call, but with the ShdValue header and
        /// one typed argument that is serialized as a single element named input.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_READ", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_read_v19 P_CHARACTER_READ(i_character_read input) {
            // Blocks until the read completes. The request object goes out as the only element of
            // the array and therefore as the only wrapped parameter.
            object[] results = this.Invoke("P_CHARACTER_READ", new object[] {
                        input});
            return ((o_character_read_v19)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_READ(i_character_read input, System.AsyncCallback callback, object asyncState) {
            // Non-blocking read. The IAsyncResult returned here is what EndP_CHARACTER_READ needs
            // to cast the response to o_character_read_v19.
            return this.BeginInvoke("P_CHARACTER_READ", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_read_v19 EndP_CHARACTER_READ(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_character_read_v19)(results[0]));
        }
        
        public void P_CHARACTER_READAsync(i_character_read input) {
            this.P_CHARACTER_READAsync(input, null);
        }
        
        public void P_CHARACTER_READAsync(i_character_read input, object userState) {
            // Works like the raw call's lazily created delegate but is tied to this operation's
            // own handler, so every operation keeps a separate callback field.
            if ((this.P_CHARACTER_READOperationCompleted == null)) {
                this.P_CHARACTER_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_READOperationCompleted);
            }
            this.InvokeAsync("P_CHARACTER_READ", new object[] {
                        input}, this.P_CHARACTER_READOperationCompleted, userState);
        }
        
        private void OnP_CHARACTER_READOperationCompleted(object arg) {
            // The event is checked for subscribers just before it is raised, so a read started
            // with no subscriber finishes silently.
            if ((this.P_CHARACTER_READCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CHARACTER_READCompleted(this, new P_CHARACTER_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The delete uses the same binding and header as the read. The input goes out as one input
        /// element, and o_character_delete comes back as the only result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_DELETE", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_delete P_CHARACTER_DELETE(i_character_delete input) {
            // In the blocking form, a delete that the server rejects with a fault throws here, so
            // callers that need to handle that must catch the exception.
            object[] results = this.Invoke("P_CHARACTER_DELETE", new object[] {
                        input});
            return ((o_character_delete)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_DELETE(i_character_delete input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CHARACTER_DELETE", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_delete EndP_CHARACTER_DELETE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_character_delete)(results[0]));
        }
        
        public void P_CHARACTER_DELETEAsync(i_character_delete input) {
            this.P_CHARACTER_DELETEAsync(input, null);
        }
        
        public void P_CHARACTER_DELETEAsync(i_character_delete input, object userState) {
            // In this event-based form, a failed delete is not thrown. It arrives in the Error
            // value that the handler passes to P_CHARACTER_DELETECompleted, so subscribers have to
            // check it.
            if ((this.P_CHARACTER_DELETEOperationCompleted == null)) {
                this.P_CHARACTER_DELETEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_DELETEOperationCompleted);
            }
            this.InvokeAsync("P_CHARACTER_DELETE", new object[] {
                        input}, this.P_CHARACTER_DELETEOperationCompleted, userState);
        }
        
        private void OnP_CHARACTER_DELETEOperationCompleted(object arg) {
            if ((this.P_CHARACTER_DELETECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CHARACTER_DELETECompleted(this, new P_CHARACTER_DELETECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Party read with the same header and wrapped single-argument layout. The typed
        /// o_character_party_r result is read from the first slot of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_PARTY_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_party_r P_CHARACTER_PARTY_R(i_character_party_r input) {
            object[] results = this.Invoke("P_CHARACTER_PARTY_R", new object[] {
                        input});
            return ((o_character_party_r)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_PARTY_R(i_character_party_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CHARACTER_PARTY_R", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_party_r EndP_CHARACTER_PARTY_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_character_party_r)(results[0]));
        }
        
        public void P_CHARACTER_PARTY_RAsync(i_character_party_r input) {
            this.P_CHARACTER_PARTY_RAsync(input, null);
        }
        
        /// <summary>
        /// The userState given here is the value that P_CHARACTER_PARTY_RCompleted handlers later
        /// receive, which is the only way shown to tell several party reads in flight apart.
        /// </summary>
        public void P_CHARACTER_PARTY_RAsync(i_character_party_r input, object userState) {
            if ((this.P_CHARACTER_PARTY_ROperationCompleted == null)) {
                this.P_CHARACTER_PARTY_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_ROperationCompleted);
            }
            this.InvokeAsync("P_CHARACTER_PARTY_R", new object[] {
                        input}, this.P_CHARACTER_PARTY_ROperationCompleted, userState);
        }
        
        private void OnP_CHARACTER_PARTY_ROperationCompleted(object arg) {
            // The handler runs on the posted context and raises the event only when at least one
            // subscriber is attached.
            if ((this.P_CHARACTER_PARTY_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CHARACTER_PARTY_RCompleted(this, new P_CHARACTER_PARTY_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operation name string ends in _V22, while the input type is i_character_party_u_v21
        /// and the result type is o_character_party_u. The string alone picks the server operation
        /// and the action, so it must match the server exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_PARTY_U_V22", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_party_u P_CHARACTER_PARTY_U_V22(i_character_party_u_v21 input) {
            // The name passed to Invoke must match the method name whose attributes describe the
            // call. Here that is P_CHARACTER_PARTY_U_V22 in both places.
            object[] results = this.Invoke("P_CHARACTER_PARTY_U_V22", new object[] {
                        input});
            return ((o_character_party_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_PARTY_U_V22(i_character_party_u_v21 input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CHARACTER_PARTY_U_V22", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_party_u EndP_CHARACTER_PARTY_U_V22(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The result is cast to o_character_party_u, the declared return type that the
            // response was deserialized into.
            return ((o_character_party_u)(results[0]));
        }
        
        public void P_CHARACTER_PARTY_U_V22Async(i_character_party_u_v21 input) {
            this.P_CHARACTER_PARTY_U_V22Async(input, null);
        }
        
        public void P_CHARACTER_PARTY_U_V22Async(i_character_party_u_v21 input, object userState) {
            // This operation has its own lazily created completion delegate, kept separate from
            // the other party operations, so their completions never cross.
            if ((this.P_CHARACTER_PARTY_U_V22OperationCompleted == null)) {
                this.P_CHARACTER_PARTY_U_V22OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_U_V22OperationCompleted);
            }
            this.InvokeAsync("P_CHARACTER_PARTY_U_V22", new object[] {
                        input}, this.P_CHARACTER_PARTY_U_V22OperationCompleted, userState);
        }
        
        private void OnP_CHARACTER_PARTY_U_V22OperationCompleted(object arg) {
            // A party update started with no subscriber attached ends without reporting success or
            // error to anyone.
            if ((this.P_CHARACTER_PARTY_U_V22Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CHARACTER_PARTY_U_V22Completed(this, new P_CHARACTER_PARTY_U_V22CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Party swap follows the same binding and ShdValue header. The request and response each
        /// travel as a single wrapped element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_PARTY_SWAP_U", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_party_swap_u P_CHARACTER_PARTY_SWAP_U(i_character_party_swap_u input) {
            // Blocks until the server finishes the swap. A fault is thrown here rather than
            // reported in the returned object.
            object[] results = this.Invoke("P_CHARACTER_PARTY_SWAP_U", new object[] {
                        input});
            return ((o_character_party_swap_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_PARTY_SWAP_U(i_character_party_swap_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_CHARACTER_PARTY_SWAP_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_party_swap_u EndP_CHARACTER_PARTY_SWAP_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_character_party_swap_u)(results[0]));
        }
        
        public void P_CHARACTER_PARTY_SWAP_UAsync(i_character_party_swap_u input) {
            this.P_CHARACTER_PARTY_SWAP_UAsync(input, null);
        }
        
        public void P_CHARACTER_PARTY_SWAP_UAsync(i_character_party_swap_u input, object userState) {
            // The callback field for swaps is filled once and reused for every later swap started
            // through the event-based path.
            if ((this.P_CHARACTER_PARTY_SWAP_UOperationCompleted == null)) {
                this.P_CHARACTER_PARTY_SWAP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_SWAP_UOperationCompleted);
            }
            this.InvokeAsync("P_CHARACTER_PARTY_SWAP_U", new object[] {
                        input}, this.P_CHARACTER_PARTY_SWAP_UOperationCompleted, userState);
        }
        
        private void OnP_CHARACTER_PARTY_SWAP_UOperationCompleted(object arg) {
            // Completion arguments for the swap are copied into
            // P_CHARACTER_PARTY_SWAP_UCompletedEventArgs only when someone is listening.
            if ((this.P_CHARACTER_PARTY_SWAP_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_CHARACTER_PARTY_SWAP_UCompleted(this, new P_CHARACTER_PARTY_SWAP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Party group update uses the same wrapped single-argument layout and the ShdValue header
        /// as the other party operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gameserver.example:7069/P_CHARACTER_PARTY_GROUP_U", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_character_party_group_u P_CHARACTER_PARTY_GROUP_U(i_character_party_group_u input) {
            // The blocking call returns only after the group update response is deserialized into
            // o_character_party_group_u.
            object[] results = this.Invoke("P_CHARACTER_PARTY_GROUP_U", new object[] {
                        input});
            return ((o_character_party_group_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_CHARACTER_PARTY_GROUP_U(i_character_party_group_u input, System.AsyncCallback callback, object asyncState) {
            // Starts the group update without waiting. The matching End method has to be called
            // with this IAsyncResult to get the result or any error.
            return this.BeginInvoke("P_CHARACTER_PARTY_GROUP_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_character_party_group_u EndP_CHARACTER_PARTY_GROUP_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_character_party_group_u)(results[0]));
        }
        
        public void P_CHARACTER_PARTY_GROUP_UAsync(i_character_party_group_u input) {
            this.P_CHARACTER_PARTY_GROUP_UAsync(input, null);
        }
        
        public void P_CHARACTER_PARTY_GROUP_UAsync(i_character_party_group_u input, object userState) {
            // As with the other operations, the delegate is created once and then reused for every
            // group update started through this path.
            if ((this.P_CHARACTER_PARTY_GROUP_UOperationCompleted == null)) {
                this.P_CHARACTER_PARTY_GROUP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_GROUP_UOperationCompleted);
            }
            // The completion is posted to the context that was current when this call was made,
            // and it carries the caller's userState.
            this.InvokeAsync("P_CHARACTER_PARTY_GROUP_U", new object[] {
                        input}, this.P_CHARACTER_PARTY_GROUP_UOperationCompleted, userState);
        }
    }

#pragma warning restore 1591

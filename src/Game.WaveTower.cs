    /*
     * Client-side SOAP calls to a game server for wave, tower and pig rounds, the play board,
     * history-flag and friendship-point records, and events, each sent through the
     * SoapHttpClientProtocol base class as a document/literal wrapped request that carries the
     * ShdValue header. Operations come in up to three call shapes: a blocking method that calls
     * Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an event-based ...Async
     * method that calls InvokeAsync. For the event-based shape, a SendOrPostCallback delegate is
     * created on first use and cached in a per-operation field. The matching
     * On...OperationCompleted method unpacks the InvokeCompletedEventArgs and raises that
     * operation's completed handler if one is attached. In every shape the single input object is
     * the only parameter, and the first entry of the result array is cast to the operation's
     * response type.
     */
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when an event-based wave round start call finishes. The arg is the
        /// InvokeCompletedEventArgs that InvokeAsync hands to its callback, holding the results
        /// array, any error, the cancelled flag and the caller's userState. When no handler is
        /// attached, nothing happens and the outcome, including any error, is dropped.
        /// </summary>
        private void OnP_GAME_WAVE_ROUND_START_UOperationCompleted(object arg) {
            if ((this.P_GAME_WAVE_ROUND_START_UCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four values are copied into the operation's own event args, so handlers get
                // them with this client as sender. A failure or cancellation arrives in Error or
                // Cancelled instead of being thrown, so handlers must check those before using the
                // result.
                this.P_GAME_WAVE_ROUND_START_UCompletedHandler(this, new P_GAME_WAVE_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call for the wave round end operation. The SoapHeader attribute names the
        /// member ShdValue, whose value the framework writes into the request's SOAP header. With
        /// the attribute's default In direction, the header is sent but not read back. The
        /// SoapDocumentMethod attribute fixes the SOAPAction, the namespaces, literal use and the
        /// wrapped style, and the server must agree with all of them.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_WAVE_ROUND_END_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_wave_round_end_u P_GAME_WAVE_ROUND_END_U(i_wave_round_end_u input) {
            // The string given to Invoke must equal this C# method's name, because the base class
            // uses it to find the method's SOAP attributes. Renaming the method without changing
            // the string breaks the call. The thread waits for the response, bounded by the base
            // class Timeout, and transport errors or SOAP faults come out as exceptions here.
            object[] results = this.Invoke("P_GAME_WAVE_ROUND_END_U", new object[] {
                        input});
            // The wrapped response element carries a single result element, so the result
            // array has exactly one entry. A server fault is thrown out of Invoke and never
            // reaches this cast.
            return ((o_wave_round_end_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_WAVE_ROUND_END_U(i_wave_round_end_u input, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned IAsyncResult carries
            // asyncState and must be handed to EndP_GAME_WAVE_ROUND_END_U to get the response. The
            // callback is not posted through a synchronization context, so its code must not
            // assume it runs on the thread that made the call.
            return this.BeginInvoke("P_GAME_WAVE_ROUND_END_U", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_wave_round_end_u EndP_GAME_WAVE_ROUND_END_U(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure the call hit.
            // Errors from a Begin call therefore show up here, not in the callback.
            object[] results = this.EndInvoke(asyncResult);
            // The cast is the same as in the blocking form: if the response deserializes to
            // another type, an InvalidCastException is thrown.
            return ((o_wave_round_end_u)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_WAVE_ROUND_END_UAsync(i_wave_round_end_u input) {
            // Passes null as userState, so the completed event carries no token from the caller to
            // tell overlapping calls apart.
            this.P_GAME_WAVE_ROUND_END_UAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_WAVE_ROUND_END_UAsync(i_wave_round_end_u input, object userState) {
            // The completion delegate is built on first use and kept in this field, and later
            // calls on this instance reuse it instead of allocating a new one.
            if ((this.P_GAME_WAVE_ROUND_END_UOperationCompleted == null)) {
                this.P_GAME_WAVE_ROUND_END_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_END_UOperationCompleted);
            }
            // InvokeAsync sends the request and later calls the cached callback through the
            // synchronization context that was current at this call, so in a UI application the
            // handler runs on the starting thread. CancelAsync takes the same userState to cancel
            // this call, and a cancelled call completes with Cancelled set.
            this.InvokeAsync("P_GAME_WAVE_ROUND_END_U", new object[] {
                        input}, this.P_GAME_WAVE_ROUND_END_UOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the wave round end completed handler. The Results array it passes on is the same
        /// one the blocking form reads, with the typed response in its first entry.
        /// </summary>
        private void OnP_GAME_WAVE_ROUND_END_UOperationCompleted(object arg) {
            if ((this.P_GAME_WAVE_ROUND_END_UCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_WAVE_ROUND_END_UCompletedHandler(this, new P_GAME_WAVE_ROUND_END_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The v20 operation takes an i_game_wave_round_end_v20 request, but its response is read
        /// as o_game_wave_round_end_v25. The return type, not the operation name, decides which
        /// type the response XML must fit.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_WAVE_ROUND_END_v20", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_wave_round_end_v25 P_GAME_WAVE_ROUND_END_v20(i_game_wave_round_end_v20 input) {
            // The object array holds the method's parameters in declaration order, here just
            // input, which the serializer writes as the one child of the operation's wrapper
            // element.
            object[] results = this.Invoke("P_GAME_WAVE_ROUND_END_v20", new object[] {
                        input});
            // The response's single child element becomes results[0], deserialized as the v25
            // type.
            return ((o_game_wave_round_end_v25)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_WAVE_ROUND_END_v20(i_game_wave_round_end_v20 input, System.AsyncCallback callback, object asyncState) {
            // Same request as the blocking v20 call, but control returns at once. The response is
            // read by passing the returned IAsyncResult to EndP_GAME_WAVE_ROUND_END_v20.
            return this.BeginInvoke("P_GAME_WAVE_ROUND_END_v20", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_wave_round_end_v25 EndP_GAME_WAVE_ROUND_END_v20(System.IAsyncResult asyncResult) {
            // Passing an IAsyncResult that BeginP_GAME_WAVE_ROUND_END_v20 did not return does not
            // produce this operation's result.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_wave_round_end_v25)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_WAVE_ROUND_END_v20Async(i_game_wave_round_end_v20 input) {
            // Delegates to the two-argument overload with no user state.
            this.P_GAME_WAVE_ROUND_END_v20Async(input, null);
        }

        /// <remarks/>
        public void P_GAME_WAVE_ROUND_END_v20Async(i_game_wave_round_end_v20 input, object userState) {
            // Each operation keeps its own delegate field, so completions of different operations
            // never reach each other's handler.
            if ((this.P_GAME_WAVE_ROUND_END_v20OperationCompleted == null)) {
                this.P_GAME_WAVE_ROUND_END_v20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_END_v20OperationCompleted);
            }
            // The operation name here decides which cached callback, and so which completed
            // handler, gets the result.
            this.InvokeAsync("P_GAME_WAVE_ROUND_END_v20", new object[] {
                        input}, this.P_GAME_WAVE_ROUND_END_v20OperationCompleted, userState);
        }

        /// <summary>
        /// Raises the v20 completed handler. Its event args wrap a result that deserialized as
        /// o_game_wave_round_end_v25.
        /// </summary>
        private void OnP_GAME_WAVE_ROUND_END_v20OperationCompleted(object arg) {
            if ((this.P_GAME_WAVE_ROUND_END_v20CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_WAVE_ROUND_END_v20CompletedHandler(this, new P_GAME_WAVE_ROUND_END_v20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_game_tower_round_start P_GAME_TOWER_ROUND_START(i_game_tower_round_start input) {
            // The tower round start uses the same ShdValue header and Wrapped literal style as the
            // wave calls.
            object[] results = this.Invoke("P_GAME_TOWER_ROUND_START", new object[] {
                        input});
            // Tower round start returns o_game_tower_round_start, read from the first and only
            // entry of the response.
            return ((o_game_tower_round_start)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_TOWER_ROUND_START(i_game_tower_round_start input, System.AsyncCallback callback, object asyncState) {
            // Non-blocking tower round start. The asyncState given here comes back through the
            // IAsyncResult's AsyncState property.
            return this.BeginInvoke("P_GAME_TOWER_ROUND_START", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_tower_round_start EndP_GAME_TOWER_ROUND_START(System.IAsyncResult asyncResult) {
            // Blocks until the tower round start response arrives if it has not yet, then rethrows
            // any failure or returns the typed result.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_tower_round_start)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_STARTAsync(i_game_tower_round_start input) {
            // Sends a tower round start with no user state to identify it by in the completed
            // event.
            this.P_GAME_TOWER_ROUND_STARTAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_STARTAsync(i_game_tower_round_start input, object userState) {
            // The cached delegate points back at OnP_GAME_TOWER_ROUND_STARTOperationCompleted on
            // this same instance.
            if ((this.P_GAME_TOWER_ROUND_STARTOperationCompleted == null)) {
                this.P_GAME_TOWER_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_STARTOperationCompleted);
            }
            // Starts the tower round start request and returns without waiting; the outcome
            // arrives only through the completed handler.
            this.InvokeAsync("P_GAME_TOWER_ROUND_START", new object[] {
                        input}, this.P_GAME_TOWER_ROUND_STARTOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the tower round start completed handler, passing error and cancellation through
        /// unchanged.
        /// </summary>
        private void OnP_GAME_TOWER_ROUND_STARTOperationCompleted(object arg) {
            if ((this.P_GAME_TOWER_ROUND_STARTCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_TOWER_ROUND_STARTCompletedHandler(this, new P_GAME_TOWER_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Tower round reward uses the same request and response types as the pig round reward
        /// below. Only the operation name and SOAPAction tell the server which reward is meant.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_round_reward_v19 P_GAME_TOWER_ROUND_REWARD(i_game_round_reward_v19 input) {
            // The string must stay "P_GAME_TOWER_ROUND_REWARD" to match this method. Sending the
            // same input type under the pig operation name reaches a different server operation.
            object[] results = this.Invoke("P_GAME_TOWER_ROUND_REWARD", new object[] {
                        input});
            // The reward response is read as o_game_round_reward_v19, the shared type.
            return ((o_game_round_reward_v19)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_TOWER_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
            // Starts the tower reward request without blocking and hands callback and asyncState
            // to the base class.
            return this.BeginInvoke("P_GAME_TOWER_ROUND_REWARD", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_round_reward_v19 EndP_GAME_TOWER_ROUND_REWARD(System.IAsyncResult asyncResult) {
            // Returns the same shared reward type as the blocking call once the request has
            // completed.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_round_reward_v19)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
            // Overload without user state for the tower reward.
            this.P_GAME_TOWER_ROUND_REWARDAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
            // First use creates the tower reward delegate, and later calls reuse it.
            if ((this.P_GAME_TOWER_ROUND_REWARDOperationCompleted == null)) {
                this.P_GAME_TOWER_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_REWARDOperationCompleted);
            }
            // The shared reward input type is sent under the tower reward operation name, so the
            // result goes to the tower reward completed handler.
            this.InvokeAsync("P_GAME_TOWER_ROUND_REWARD", new object[] {
                        input}, this.P_GAME_TOWER_ROUND_REWARDOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the tower reward completed handler with the four values taken from
        /// InvokeCompletedEventArgs.
        /// </summary>
        private void OnP_GAME_TOWER_ROUND_REWARDOperationCompleted(object arg) {
            if ((this.P_GAME_TOWER_ROUND_REWARDCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_TOWER_ROUND_REWARDCompletedHandler(this, new P_GAME_TOWER_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_tower_round_end P_GAME_TOWER_ROUND_END(i_game_tower_round_end input) {
            // The single input object goes inside the operation's wrapper element, because the
            // parameter style is Wrapped.
            object[] results = this.Invoke("P_GAME_TOWER_ROUND_END", new object[] {
                        input});
            // Tower round end returns o_game_tower_round_end from the single response entry.
            return ((o_game_tower_round_end)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_TOWER_ROUND_END(i_game_tower_round_end input, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of tower round end; it works like the other Begin methods but
            // targets this operation.
            return this.BeginInvoke("P_GAME_TOWER_ROUND_END", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_tower_round_end EndP_GAME_TOWER_ROUND_END(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult from BeginP_GAME_TOWER_ROUND_END; it rethrows a
            // failed call's exception here.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_tower_round_end)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_ENDAsync(i_game_tower_round_end input) {
            // Sends the tower round end with a null userState.
            this.P_GAME_TOWER_ROUND_ENDAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_TOWER_ROUND_ENDAsync(i_game_tower_round_end input, object userState) {
            // Sets up the tower round end completion delegate only once for this client.
            if ((this.P_GAME_TOWER_ROUND_ENDOperationCompleted == null)) {
                this.P_GAME_TOWER_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_ENDOperationCompleted);
            }
            // Queues the tower round end request; the cached callback runs once it completes,
            // fails or is cancelled.
            this.InvokeAsync("P_GAME_TOWER_ROUND_END", new object[] {
                        input}, this.P_GAME_TOWER_ROUND_ENDOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the tower round end completed handler, if one is attached.
        /// </summary>
        private void OnP_GAME_TOWER_ROUND_ENDOperationCompleted(object arg) {
            if ((this.P_GAME_TOWER_ROUND_ENDCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_TOWER_ROUND_ENDCompletedHandler(this, new P_GAME_TOWER_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PLAY_BOARD_R_V21", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_game_play_board_r P_GAME_PLAY_BOARD_R_V21(i_game_play_board_r input) {
            // The board request uses the i_game_play_board_r type, and the V21 suffix appears only
            // in the operation name that the server sees.
            object[] results = this.Invoke("P_GAME_PLAY_BOARD_R_V21", new object[] {
                        input});
            // The board response is cast to o_game_play_board_r.
            return ((o_game_play_board_r)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_PLAY_BOARD_R_V21(i_game_play_board_r input, System.AsyncCallback callback, object asyncState) {
            // Begins the board call without blocking; EndP_GAME_PLAY_BOARD_R_V21 must be called to
            // finish it and read the result.
            return this.BeginInvoke("P_GAME_PLAY_BOARD_R_V21", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_play_board_r EndP_GAME_PLAY_BOARD_R_V21(System.IAsyncResult asyncResult) {
            // Completes the board call and surfaces any error as an exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_play_board_r)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_PLAY_BOARD_R_V21Async(i_game_play_board_r input) {
            // Board request without user state.
            this.P_GAME_PLAY_BOARD_R_V21Async(input, null);
        }

        /// <remarks/>
        public void P_GAME_PLAY_BOARD_R_V21Async(i_game_play_board_r input, object userState) {
            // Caches the board completion delegate on first use.
            if ((this.P_GAME_PLAY_BOARD_R_V21OperationCompleted == null)) {
                this.P_GAME_PLAY_BOARD_R_V21OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PLAY_BOARD_R_V21OperationCompleted);
            }
            // The operation name string matches the V21 method name, which ties this call to the
            // board completed handler.
            this.InvokeAsync("P_GAME_PLAY_BOARD_R_V21", new object[] {
                        input}, this.P_GAME_PLAY_BOARD_R_V21OperationCompleted, userState);
        }

        /// <summary>
        /// Raises the board completed handler with the result, the error, the cancel flag and the
        /// user state.
        /// </summary>
        private void OnP_GAME_PLAY_BOARD_R_V21OperationCompleted(object arg) {
            if ((this.P_GAME_PLAY_BOARD_R_V21CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_PLAY_BOARD_R_V21CompletedHandler(this, new P_GAME_PLAY_BOARD_R_V21CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_HISTORYFLAGS_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_record_historyflags_u P_GAME_RECORD_HISTORYFLAGS_U(i_game_record_historyflags_u input) {
            // Sends the history-flags update and waits; the reply is the single
            // o_game_record_historyflags_u entry.
            object[] results = this.Invoke("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                        input});
            return ((o_game_record_historyflags_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_RECORD_HISTORYFLAGS_U(i_game_record_historyflags_u input, System.AsyncCallback callback, object asyncState) {
            // Non-blocking history-flags update; call EndP_GAME_RECORD_HISTORYFLAGS_U with the
            // returned IAsyncResult.
            return this.BeginInvoke("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_record_historyflags_u EndP_GAME_RECORD_HISTORYFLAGS_U(System.IAsyncResult asyncResult) {
            // Finishes the history-flags update, rethrowing the call's error if there was one.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_record_historyflags_u)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_RECORD_HISTORYFLAGS_UAsync(i_game_record_historyflags_u input) {
            // History-flags update with no user state.
            this.P_GAME_RECORD_HISTORYFLAGS_UAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_RECORD_HISTORYFLAGS_UAsync(i_game_record_historyflags_u input, object userState) {
            // Creates the history-flags delegate once and reuses it after that.
            if ((this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted == null)) {
                this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_HISTORYFLAGS_UOperationCompleted);
            }
            // Starts the history-flags update; with a non-null userState, the caller can cancel it
            // by that value.
            this.InvokeAsync("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                        input}, this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the history-flags completed handler when the call ends.
        /// </summary>
        private void OnP_GAME_RECORD_HISTORYFLAGS_UOperationCompleted(object arg) {
            if ((this.P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler(this, new P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_FRIENDSHIP_POINT_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_record_friendship_point_u P_GAME_RECORD_FRIENDSHIP_POINT_U(i_game_record_friendship_point_u input) {
            // Sends the friendship point update and waits for its single typed reply.
            object[] results = this.Invoke("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                        input});
            return ((o_game_record_friendship_point_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_RECORD_FRIENDSHIP_POINT_U(i_game_record_friendship_point_u input, System.AsyncCallback callback, object asyncState) {
            // Starts the friendship point update without blocking the caller.
            return this.BeginInvoke("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_record_friendship_point_u EndP_GAME_RECORD_FRIENDSHIP_POINT_U(System.IAsyncResult asyncResult) {
            // Finishes the friendship point update and returns its typed result or throws its
            // error.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_record_friendship_point_u)(results[0]));
        }

        /// <remarks/>
        public void P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(i_game_record_friendship_point_u input) {
            // Friendship point update without user state.
            this.P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(input, null);
        }

        /// <remarks/>
        public void P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(i_game_record_friendship_point_u input, object userState) {
            // Caches the friendship point completion delegate the first time the event-based form
            // is used.
            if ((this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted == null)) {
                this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted);
            }
            // Queues the friendship point update; its result arrives only through the completed
            // handler.
            this.InvokeAsync("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                        input}, this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the friendship point completed handler, if one is attached.
        /// </summary>
        private void OnP_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted(object arg) {
            if ((this.P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler(this, new P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/GAME_EVENT_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_game_event_r GAME_EVENT_R(i_game_event_r input) {
            // The event read operation name has no P_ prefix, and the string here must match the
            // method name GAME_EVENT_R exactly.
            object[] results = this.Invoke("GAME_EVENT_R", new object[] {
                        input});
            return ((o_game_event_r)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGAME_EVENT_R(i_game_event_r input, System.AsyncCallback callback, object asyncState) {
            // Begins the event read; the callback and asyncState pass through to the base class.
            return this.BeginInvoke("GAME_EVENT_R", new object[] {
                        input}, callback, asyncState);
        }

        /// <remarks/>
        public o_game_event_r EndGAME_EVENT_R(System.IAsyncResult asyncResult) {
            // Ends the event read and returns o_game_event_r from the first result.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_event_r)(results[0]));
        }

        /// <remarks/>
        public void GAME_EVENT_RAsync(i_game_event_r input) {
            // Event read without user state.
            this.GAME_EVENT_RAsync(input, null);
        }

        /// <remarks/>
        public void GAME_EVENT_RAsync(i_game_event_r input, object userState) {
            // Sets up the event read completion delegate once.
            if ((this.GAME_EVENT_ROperationCompleted == null)) {
                this.GAME_EVENT_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGAME_EVENT_ROperationCompleted);
            }
            // Starts the event read; its completion is routed to OnGAME_EVENT_ROperationCompleted.
            this.InvokeAsync("GAME_EVENT_R", new object[] {
                        input}, this.GAME_EVENT_ROperationCompleted, userState);
        }

        /// <summary>
        /// Raises the event read completed handler.
        /// </summary>
        private void OnGAME_EVENT_ROperationCompleted(object arg) {
            if ((this.GAME_EVENT_RCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GAME_EVENT_RCompletedHandler(this, new GAME_EVENT_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_pig_round_start P_GAME_PIG_ROUND_START(i_game_pig_round_start input) {
            // Pig round start sends the ShdValue header and the input, and returns
            // o_game_pig_round_start.
            object[] results = this.Invoke("P_GAME_PIG_ROUND_START", new object[] {
                        input});
            return ((o_game_pig_round_start)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_PIG_ROUND_START(i_game_pig_round_start input, System.AsyncCallback callback, object asyncState) {
            // Non-blocking pig round start; the returned IAsyncResult is needed to read the
            // result.
            return this.BeginInvoke("P_GAME_PIG_ROUND_START", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_game_pig_round_start EndP_GAME_PIG_ROUND_START(System.IAsyncResult asyncResult) {
            // Completes the pig round start, rethrowing a failure, or returns the typed result.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_pig_round_start)(results[0]));
        }
        
        /// <remarks/>
        public void P_GAME_PIG_ROUND_STARTAsync(i_game_pig_round_start input) {
            // Pig round start without user state.
            this.P_GAME_PIG_ROUND_STARTAsync(input, null);
        }
        
        /// <remarks/>
        public void P_GAME_PIG_ROUND_STARTAsync(i_game_pig_round_start input, object userState) {
            // The pig round start delegate is created once per client instance.
            if ((this.P_GAME_PIG_ROUND_STARTOperationCompleted == null)) {
                this.P_GAME_PIG_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_STARTOperationCompleted);
            }
            // Queues the pig round start; the handler later receives the outcome through the
            // cached callback.
            this.InvokeAsync("P_GAME_PIG_ROUND_START", new object[] {
                        input}, this.P_GAME_PIG_ROUND_STARTOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the pig round start completed handler.
        /// </summary>
        private void OnP_GAME_PIG_ROUND_STARTOperationCompleted(object arg) {
            if ((this.P_GAME_PIG_ROUND_STARTCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_PIG_ROUND_STARTCompletedHandler(this, new P_GAME_PIG_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_round_reward_v19 P_GAME_PIG_ROUND_REWARD(i_game_round_reward_v19 input) {
            // Pig round reward shares o_game_round_reward_v19 with the tower reward; only the
            // operation name differs.
            object[] results = this.Invoke("P_GAME_PIG_ROUND_REWARD", new object[] {
                        input});
            return ((o_game_round_reward_v19)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_PIG_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
            // Starts the pig reward call without blocking.
            return this.BeginInvoke("P_GAME_PIG_ROUND_REWARD", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_game_round_reward_v19 EndP_GAME_PIG_ROUND_REWARD(System.IAsyncResult asyncResult) {
            // Finishes the pig reward call and returns the shared reward type.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_round_reward_v19)(results[0]));
        }
        
        /// <remarks/>
        public void P_GAME_PIG_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
            // Pig reward without user state.
            this.P_GAME_PIG_ROUND_REWARDAsync(input, null);
        }
        
        /// <remarks/>
        public void P_GAME_PIG_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
            // Creates the pig reward delegate on first use.
            if ((this.P_GAME_PIG_ROUND_REWARDOperationCompleted == null)) {
                this.P_GAME_PIG_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_REWARDOperationCompleted);
            }
            // Sends the shared reward input under the pig reward operation name, so the result
            // reaches the pig reward handler and not the tower one.
            this.InvokeAsync("P_GAME_PIG_ROUND_REWARD", new object[] {
                        input}, this.P_GAME_PIG_ROUND_REWARDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the pig reward completed handler with the copied completion values.
        /// </summary>
        private void OnP_GAME_PIG_ROUND_REWARDOperationCompleted(object arg) {
            if ((this.P_GAME_PIG_ROUND_REWARDCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GAME_PIG_ROUND_REWARDCompletedHandler(this, new P_GAME_PIG_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_game_pig_round_end P_GAME_PIG_ROUND_END(i_game_pig_round_end input) {
            // Pig round end offers the blocking and Begin/End forms; the blocking form waits for
            // the o_game_pig_round_end reply.
            object[] results = this.Invoke("P_GAME_PIG_ROUND_END", new object[] {
                        input});
            // The single response entry is cast to o_game_pig_round_end.
            return ((o_game_pig_round_end)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_GAME_PIG_ROUND_END(i_game_pig_round_end input, System.AsyncCallback callback, object asyncState) {
            // Starts pig round end without blocking; finish it with EndP_GAME_PIG_ROUND_END.
            return this.BeginInvoke("P_GAME_PIG_ROUND_END", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_game_pig_round_end EndP_GAME_PIG_ROUND_END(System.IAsyncResult asyncResult) {
            // Waits for and returns the pig round end result, rethrowing any error from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((o_game_pig_round_end)(results[0]));
        }
    }

/*
 * Client-side proxy for a set of clan shop, clan member and clan siege operations on a SOAP web
 * service, with each operation reachable in three ways. The blocking method sends the request and
 * waits for the reply. The Begin/End pair follows the IAsyncResult pattern, so End must get the
 * IAsyncResult that its own Begin returned. The Async methods start the call and report back later
 * through a Completed event, by way of a private callback that is created once and then reused.
 * Every call passes its single input object under the operation's name, and the attributes add the
 * ShdValue SOAP header and wrapped document/literal encoding.
 */
#pragma warning disable 1591

    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void P_CLAN_SHOP_ARRANGE_RAsync(i_clan_shop_arrange_r input, object userState) {
            // The completion delegate is created on the first asynchronous call and reused
            // afterwards, so repeated calls do not each allocate one. If two threads race here,
            // both build an equal delegate pointing at the same handler, so either one works.
            if ((this.P_CLAN_SHOP_ARRANGE_ROperationCompleted == null)) {
                // The delegate wraps the private handler below, which turns the raw completion
                // object into the typed event arguments.
                this.P_CLAN_SHOP_ARRANGE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_ARRANGE_ROperationCompleted);
            }
            // InvokeAsync returns at once and records the current synchronization context, so the
            // completion callback is posted back to that context. A UI caller gets the Completed
            // event on its own thread. userState is also the key that CancelAsync uses to find
            // this call, so concurrent calls should pass distinct non-null values.
            this.InvokeAsync("P_CLAN_SHOP_ARRANGE_R", new object[] {
                        input}, this.P_CLAN_SHOP_ARRANGE_ROperationCompleted, userState);
        }

        /// <summary>
        /// Completion callback for the arrange read call: it receives the framework's
        /// InvokeCompletedEventArgs as a plain object and forwards it to subscribers.
        /// </summary>
        private void OnP_CLAN_SHOP_ARRANGE_ROperationCompleted(object arg) {
            // With no subscriber the reply, including any error, is dropped without notice, so a
            // caller that needs the result must subscribe before starting the call.
            if ((this.P_CLAN_SHOP_ARRANGE_RCompleted != null)) {
                // The cast is valid because InvokeAsync always passes InvokeCompletedEventArgs to
                // the delegate it was given.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed argument
                // unchanged. When Error is set, subscribers should check it before they use the
                // results.
                this.P_CLAN_SHOP_ARRANGE_RCompleted(this, new P_CLAN_SHOP_ARRANGE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_ARRANGE_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_arrange_c P_CLAN_SHOP_ARRANGE_C(i_clan_shop_arrange_c input) {
            // Invoke serializes the input, sends it with the ShdValue header, and blocks until the
            // reply arrives. A SOAP fault or a transport failure is thrown here as an exception
            // and is not returned.
            object[] results = this.Invoke("P_CLAN_SHOP_ARRANGE_C", new object[] {
                        input});
            // In the wrapped style the reply body holds a single return value, so element 0 is the
            // whole response. A reply with no return element gives null, which the cast passes
            // through unchanged.
            return ((o_clan_shop_arrange_c)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_ARRANGE_C(i_clan_shop_arrange_c input, System.AsyncCallback callback, object asyncState) {
            // Begin starts the request and returns at once. The callback, if given, runs when the
            // reply arrives, and asyncState travels back on the returned IAsyncResult.
            return this.BeginInvoke("P_CLAN_SHOP_ARRANGE_C", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_arrange_c EndP_CLAN_SHOP_ARRANGE_C(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running, then either gives back the results or
            // throws the error the call hit. It must get the IAsyncResult from the matching Begin
            // call.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes the IAsyncResult came from BeginP_CLAN_SHOP_ARRANGE_C. A result
            // from another operation's Begin would fail here with InvalidCastException.
            return ((o_clan_shop_arrange_c)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_ARRANGE_CAsync(i_clan_shop_arrange_c input) {
            // Overload with no state: it passes a null userState. Several calls without state can
            // be in flight at once, but none of them can be singled out for cancellation.
            this.P_CLAN_SHOP_ARRANGE_CAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_ARRANGE_CAsync(i_clan_shop_arrange_c input, object userState) {
            // Same lazy setup as for the other operations, but this delegate and its handler
            // belong only to the arrange C operation, so subscribers to other events are not
            // notified.
            if ((this.P_CLAN_SHOP_ARRANGE_COperationCompleted == null)) {
                this.P_CLAN_SHOP_ARRANGE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_ARRANGE_COperationCompleted);
            }
            // Trace: P_CLAN_SHOP_ARRANGE_CAsync(x) calls this method with userState null, the
            // delegate is built on that first use, InvokeAsync sends x, and the reply later
            // reaches OnP_CLAN_SHOP_ARRANGE_COperationCompleted and then
            // P_CLAN_SHOP_ARRANGE_CCompleted.
            this.InvokeAsync("P_CLAN_SHOP_ARRANGE_C", new object[] {
                        input}, this.P_CLAN_SHOP_ARRANGE_COperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured when the call started. From here it raises the typed
        /// completed event for the arrange C operation.
        /// </summary>
        private void OnP_CLAN_SHOP_ARRANGE_COperationCompleted(object arg) {
            // Subscribers are checked once, and the event is raised right after. Removing the last
            // handler in between could leave a null delegate.
            if ((this.P_CLAN_SHOP_ARRANGE_CCompleted != null)) {
                // Unpacks the framework completion data so its fields can go into the
                // operation-specific argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is passed on and not yet cast. The typed event argument is
                // what reads the response out of it.
                this.P_CLAN_SHOP_ARRANGE_CCompleted(this, new P_CLAN_SHOP_ARRANGE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_BUY_DETAIL_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_buy_detail_u P_CLAN_SHOP_BUY_DETAIL_U(i_clan_shop_buy_detail_u input) {
            // Synchronous call for the buy detail update: the calling thread is held until the
            // server answers or the request times out.
            object[] results = this.Invoke("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                        input});
            // Only the first slot of the results is used, because the wrapped reply has one return
            // part.
            return ((o_clan_shop_buy_detail_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_BUY_DETAIL_U(i_clan_shop_buy_detail_u input, System.AsyncCallback callback, object asyncState) {
            // The input goes in a one-element array because the framework matches parameters to
            // the method's signature by position.
            return this.BeginInvoke("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_buy_detail_u EndP_CLAN_SHOP_BUY_DETAIL_U(System.IAsyncResult asyncResult) {
            // Calling End twice for the same IAsyncResult, or never calling it, is outside what
            // this pattern supports. Call it exactly once per Begin.
            object[] results = this.EndInvoke(asyncResult);
            // Errors surface at End and not at Begin, so a try block around Begin alone will not
            // catch a server fault.
            return ((o_clan_shop_buy_detail_u)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_DETAIL_UAsync(i_clan_shop_buy_detail_u input) {
            // Passes a null userState, so this call cannot be singled out later by CancelAsync.
            this.P_CLAN_SHOP_BUY_DETAIL_UAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_DETAIL_UAsync(i_clan_shop_buy_detail_u input, object userState) {
            // The field stays non-null once set, so from then on this branch is skipped and the
            // same delegate is reused for every buy detail call.
            if ((this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted == null)) {
                this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_DETAIL_UOperationCompleted);
            }
            // Returns without waiting. The outcome arrives only through
            // P_CLAN_SHOP_BUY_DETAIL_UCompleted, never as a return value.
            this.InvokeAsync("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                        input}, this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the buy detail update. It does nothing unless someone has
        /// subscribed to the matching Completed event.
        /// </summary>
        private void OnP_CLAN_SHOP_BUY_DETAIL_UOperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_BUY_DETAIL_UCompleted != null)) {
                // Every field the subscriber needs, including the caller's userState, comes from
                // this framework object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy, so a handler shared by several proxy instances can
                // tell which one finished.
                this.P_CLAN_SHOP_BUY_DETAIL_UCompleted(this, new P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_BUY_COUNT_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_buy_count_u P_CLAN_SHOP_BUY_COUNT_U(i_clan_shop_buy_count_u input) {
            // Synchronous buy count update: Invoke looks up this method's SOAP attributes by the
            // name passed in, so the string must match the method name exactly.
            object[] results = this.Invoke("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                        input});
            // The cast fixes the return type. A reply holding some other type would throw
            // InvalidCastException here.
            return ((o_clan_shop_buy_count_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_BUY_COUNT_U(i_clan_shop_buy_count_u input, System.AsyncCallback callback, object asyncState) {
            // asyncState is not sent to the server. It only comes back to the caller on the
            // IAsyncResult.
            return this.BeginInvoke("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_buy_count_u EndP_CLAN_SHOP_BUY_COUNT_U(System.IAsyncResult asyncResult) {
            // If the request failed, EndInvoke throws the stored exception here.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the typed buy count response taken from the single-element results array.
            return ((o_clan_shop_buy_count_u)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_COUNT_UAsync(i_clan_shop_buy_count_u input) {
            // Convenience overload that gives no state object and so relies on the completion
            // event alone.
            this.P_CLAN_SHOP_BUY_COUNT_UAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_COUNT_UAsync(i_clan_shop_buy_count_u input, object userState) {
            // Lazy creation keeps one delegate per operation for the life of the proxy.
            if ((this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted == null)) {
                this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_COUNT_UOperationCompleted);
            }
            // Cancelling through the same userState makes the completion report Cancelled set to
            // true and not a result.
            this.InvokeAsync("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                        input}, this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the buy count outcome to subscribers on the context that started the call.
        /// </summary>
        private void OnP_CLAN_SHOP_BUY_COUNT_UOperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_BUY_COUNT_UCompleted != null)) {
                // The incoming object is the framework's completion data for this exact call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The userState handed back is the same object the caller passed, which lets one
                // handler match each reply to its request.
                this.P_CLAN_SHOP_BUY_COUNT_UCompleted(this, new P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_BUY_PLAYCOIN_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_buy_playcoin_u P_CLAN_SHOP_BUY_PLAYCOIN_U(i_clan_shop_buy_playcoin_u input) {
            // Synchronous play-coin purchase update. Like the others, it blocks and throws on a
            // fault.
            object[] results = this.Invoke("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                        input});
            // The response object is the server's reply to this one request and comes from the
            // results array.
            return ((o_clan_shop_buy_playcoin_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_BUY_PLAYCOIN_U(i_clan_shop_buy_playcoin_u input, System.AsyncCallback callback, object asyncState) {
            // The operation name picks the SOAP action and namespaces from the attributes on the
            // synchronous method of that name.
            return this.BeginInvoke("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_buy_playcoin_u EndP_CLAN_SHOP_BUY_PLAYCOIN_U(System.IAsyncResult asyncResult) {
            // Blocks until the Begin call finishes if it has not finished already.
            object[] results = this.EndInvoke(asyncResult);
            // The cast matches the type of P_CLAN_SHOP_BUY_PLAYCOIN_U, the method that defines
            // this operation's reply shape.
            return ((o_clan_shop_buy_playcoin_u)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(i_clan_shop_buy_playcoin_u input) {
            // Forwards with a null userState to the full overload.
            this.P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(i_clan_shop_buy_playcoin_u input, object userState) {
            // Set once, on the first call, and then reused for every later play-coin call.
            if ((this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted == null)) {
                this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted);
            }
            // Starts the play-coin request. The result comes back only through the event.
            this.InvokeAsync("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                        input}, this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for finished play-coin calls. It raises the typed event and does nothing else.
        /// </summary>
        private void OnP_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted != null)) {
                // The cast is safe here because InvokeAsync is the only caller of this handler.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // If the call failed, the error sits in Error and nothing is thrown, so
                // subscribers must check it themselves.
                this.P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted(this, new P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_BUY_BUFF_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_buy_buff_c P_CLAN_SHOP_BUY_BUFF_C(i_clan_shop_buy_buff_c input) {
            // Synchronous buff purchase call. It sends the same ShdValue header as every operation
            // in this file.
            object[] results = this.Invoke("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                        input});
            // Reads back the single return part of the wrapped response.
            return ((o_clan_shop_buy_buff_c)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_BUY_BUFF_C(i_clan_shop_buy_buff_c input, System.AsyncCallback callback, object asyncState) {
            // Begin half of the buff purchase. Keep the returned IAsyncResult and pass it to
            // EndP_CLAN_SHOP_BUY_BUFF_C.
            return this.BeginInvoke("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_buy_buff_c EndP_CLAN_SHOP_BUY_BUFF_C(System.IAsyncResult asyncResult) {
            // Any fault from the server is thrown from here.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the typed buff purchase reply.
            return ((o_clan_shop_buy_buff_c)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_BUFF_CAsync(i_clan_shop_buy_buff_c input) {
            // Null state: several buff calls can be in flight, but cancelling one by userState is
            // not possible.
            this.P_CLAN_SHOP_BUY_BUFF_CAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_BUY_BUFF_CAsync(i_clan_shop_buy_buff_c input, object userState) {
            // The delegate is built only when first needed, so a proxy that never uses this
            // operation never allocates it.
            if ((this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted == null)) {
                this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_BUFF_COperationCompleted);
            }
            // Sends the buff request without blocking. Only P_CLAN_SHOP_BUY_BUFF_CCompleted
            // reports the outcome.
            this.InvokeAsync("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                        input}, this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the buff completion event, if any handler is attached.
        /// </summary>
        private void OnP_CLAN_SHOP_BUY_BUFF_COperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_BUY_BUFF_CCompleted != null)) {
                // Holds Results, Error, Cancelled and UserState for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes all four values on to the typed buff completion argument.
                this.P_CLAN_SHOP_BUY_BUFF_CCompleted(this, new P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_NICKNAME_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clanner_nickname_u P_CLANNER_NICKNAME_U(i_clanner_nickname_u input) {
            // Synchronous nickname update for a clan member. The calling thread waits for the
            // reply.
            object[] results = this.Invoke("P_CLANNER_NICKNAME_U", new object[] {
                        input});
            // The reply is cast to the nickname update response type.
            return ((o_clanner_nickname_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLANNER_NICKNAME_U(i_clanner_nickname_u input, System.AsyncCallback callback, object asyncState) {
            // The input goes in the same one-element array that the synchronous form uses.
            return this.BeginInvoke("P_CLANNER_NICKNAME_U", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clanner_nickname_u EndP_CLANNER_NICKNAME_U(System.IAsyncResult asyncResult) {
            // Finishes the Begin call and throws if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the nickname update reply.
            return ((o_clanner_nickname_u)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLANNER_NICKNAME_UAsync(i_clanner_nickname_u input) {
            // Overload without state that forwards null.
            this.P_CLANNER_NICKNAME_UAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLANNER_NICKNAME_UAsync(i_clanner_nickname_u input, object userState) {
            // Creates the nickname completion delegate on first use only.
            if ((this.P_CLANNER_NICKNAME_UOperationCompleted == null)) {
                this.P_CLANNER_NICKNAME_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_NICKNAME_UOperationCompleted);
            }
            // Starts the nickname update. The captured context decides where the event is raised.
            this.InvokeAsync("P_CLANNER_NICKNAME_U", new object[] {
                        input}, this.P_CLANNER_NICKNAME_UOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the nickname update.
        /// </summary>
        private void OnP_CLANNER_NICKNAME_UOperationCompleted(object arg) {
            if ((this.P_CLANNER_NICKNAME_UCompleted != null)) {
                // Framework completion data for the nickname call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises P_CLANNER_NICKNAME_UCompleted with the copied outcome.
                this.P_CLANNER_NICKNAME_UCompleted(this, new P_CLANNER_NICKNAME_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_PESTER_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_pester_r P_CLAN_SHOP_PESTER_R(i_clan_shop_pester_r input) {
            // Synchronous pester read call. A fault from the server is thrown here, not returned.
            object[] results = this.Invoke("P_CLAN_SHOP_PESTER_R", new object[] {
                        input});
            // Takes the single returned object as the pester read response.
            return ((o_clan_shop_pester_r)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_PESTER_R(i_clan_shop_pester_r input, System.AsyncCallback callback, object asyncState) {
            // Begin form of the pester read.
            return this.BeginInvoke("P_CLAN_SHOP_PESTER_R", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_pester_r EndP_CLAN_SHOP_PESTER_R(System.IAsyncResult asyncResult) {
            // End form of the pester read. It rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts to the pester read reply type.
            return ((o_clan_shop_pester_r)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_PESTER_RAsync(i_clan_shop_pester_r input) {
            // Forwards to the full overload with null state.
            this.P_CLAN_SHOP_PESTER_RAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_PESTER_RAsync(i_clan_shop_pester_r input, object userState) {
            // Lazy one-time creation of the pester read delegate.
            if ((this.P_CLAN_SHOP_PESTER_ROperationCompleted == null)) {
                this.P_CLAN_SHOP_PESTER_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_PESTER_ROperationCompleted);
            }
            // Non-blocking pester read. Its reply goes to P_CLAN_SHOP_PESTER_RCompleted.
            this.InvokeAsync("P_CLAN_SHOP_PESTER_R", new object[] {
                        input}, this.P_CLAN_SHOP_PESTER_ROperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the pester read completion event when a handler is attached.
        /// </summary>
        private void OnP_CLAN_SHOP_PESTER_ROperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_PESTER_RCompleted != null)) {
                // Unpacks the completion data for the pester read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed pester read event argument and raises the event.
                this.P_CLAN_SHOP_PESTER_RCompleted(this, new P_CLAN_SHOP_PESTER_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SHOP_PESTER_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_shop_pester_u P_CLAN_SHOP_PESTER_U(i_clan_shop_pester_u input) {
            // Synchronous pester update. It sends the input and blocks for the reply.
            object[] results = this.Invoke("P_CLAN_SHOP_PESTER_U", new object[] {
                        input});
            // Returns the typed pester update response.
            return ((o_clan_shop_pester_u)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SHOP_PESTER_U(i_clan_shop_pester_u input, System.AsyncCallback callback, object asyncState) {
            // Starts the pester update under the IAsyncResult pattern.
            return this.BeginInvoke("P_CLAN_SHOP_PESTER_U", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_shop_pester_u EndP_CLAN_SHOP_PESTER_U(System.IAsyncResult asyncResult) {
            // Waits for the pester update, or throws its error.
            object[] results = this.EndInvoke(asyncResult);
            // Casts to the pester update reply type.
            return ((o_clan_shop_pester_u)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_PESTER_UAsync(i_clan_shop_pester_u input) {
            // Null-state overload for the pester update.
            this.P_CLAN_SHOP_PESTER_UAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SHOP_PESTER_UAsync(i_clan_shop_pester_u input, object userState) {
            // The pester update delegate is created once and kept.
            if ((this.P_CLAN_SHOP_PESTER_UOperationCompleted == null)) {
                this.P_CLAN_SHOP_PESTER_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_PESTER_UOperationCompleted);
            }
            // Non-blocking pester update. Its result arrives through the matching event.
            this.InvokeAsync("P_CLAN_SHOP_PESTER_U", new object[] {
                        input}, this.P_CLAN_SHOP_PESTER_UOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the pester update.
        /// </summary>
        private void OnP_CLAN_SHOP_PESTER_UOperationCompleted(object arg) {
            if ((this.P_CLAN_SHOP_PESTER_UCompleted != null)) {
                // Completion data for the pester update call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises P_CLAN_SHOP_PESTER_UCompleted with the outcome.
                this.P_CLAN_SHOP_PESTER_UCompleted(this, new P_CLAN_SHOP_PESTER_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SIEGE_PAGE_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_siege_page_r P_CLAN_SIEGE_PAGE_R(i_clan_siege_page_r input) {
            // Synchronous siege page read. It blocks until the page data or a fault comes back.
            object[] results = this.Invoke("P_CLAN_SIEGE_PAGE_R", new object[] {
                        input});
            // Returns the first and only result as the siege page reply.
            return ((o_clan_siege_page_r)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SIEGE_PAGE_R(i_clan_siege_page_r input, System.AsyncCallback callback, object asyncState) {
            // Begin form of the siege page read.
            return this.BeginInvoke("P_CLAN_SIEGE_PAGE_R", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_siege_page_r EndP_CLAN_SIEGE_PAGE_R(System.IAsyncResult asyncResult) {
            // Completes the siege page read, rethrowing any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts to the siege page reply type.
            return ((o_clan_siege_page_r)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_PAGE_RAsync(i_clan_siege_page_r input) {
            // Null-state overload for the siege page read.
            this.P_CLAN_SIEGE_PAGE_RAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_PAGE_RAsync(i_clan_siege_page_r input, object userState) {
            // One-time creation of the siege page delegate.
            if ((this.P_CLAN_SIEGE_PAGE_ROperationCompleted == null)) {
                this.P_CLAN_SIEGE_PAGE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_PAGE_ROperationCompleted);
            }
            // Starts the siege page read without blocking.
            this.InvokeAsync("P_CLAN_SIEGE_PAGE_R", new object[] {
                        input}, this.P_CLAN_SIEGE_PAGE_ROperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the siege page read.
        /// </summary>
        private void OnP_CLAN_SIEGE_PAGE_ROperationCompleted(object arg) {
            if ((this.P_CLAN_SIEGE_PAGE_RCompleted != null)) {
                // Completion data for the siege page call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises P_CLAN_SIEGE_PAGE_RCompleted with the copied fields.
                this.P_CLAN_SIEGE_PAGE_RCompleted(this, new P_CLAN_SIEGE_PAGE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SIEGE_DECLARATION", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_siege_declaration P_CLAN_SIEGE_DECLARATION(i_clan_siege_declaration input) {
            // Synchronous siege declaration. The caller waits, and a server rejection arrives as a
            // thrown exception.
            object[] results = this.Invoke("P_CLAN_SIEGE_DECLARATION", new object[] {
                        input});
            // Returns the declaration reply from the results array.
            return ((o_clan_siege_declaration)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SIEGE_DECLARATION(i_clan_siege_declaration input, System.AsyncCallback callback, object asyncState) {
            // Begin form of the siege declaration.
            return this.BeginInvoke("P_CLAN_SIEGE_DECLARATION", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_siege_declaration EndP_CLAN_SIEGE_DECLARATION(System.IAsyncResult asyncResult) {
            // Completes the declaration and throws if it failed.
            object[] results = this.EndInvoke(asyncResult);
            // Casts to the declaration reply type.
            return ((o_clan_siege_declaration)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_DECLARATIONAsync(i_clan_siege_declaration input) {
            // Null-state overload for the declaration.
            this.P_CLAN_SIEGE_DECLARATIONAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_DECLARATIONAsync(i_clan_siege_declaration input, object userState) {
            // Builds the declaration delegate on first use.
            if ((this.P_CLAN_SIEGE_DECLARATIONOperationCompleted == null)) {
                this.P_CLAN_SIEGE_DECLARATIONOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_DECLARATIONOperationCompleted);
            }
            // Non-blocking declaration. The outcome arrives through
            // P_CLAN_SIEGE_DECLARATIONCompleted.
            this.InvokeAsync("P_CLAN_SIEGE_DECLARATION", new object[] {
                        input}, this.P_CLAN_SIEGE_DECLARATIONOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the siege declaration.
        /// </summary>
        private void OnP_CLAN_SIEGE_DECLARATIONOperationCompleted(object arg) {
            if ((this.P_CLAN_SIEGE_DECLARATIONCompleted != null)) {
                // Completion data for the declaration call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the declaration completion event with Results, Error, Cancelled and
                // UserState.
                this.P_CLAN_SIEGE_DECLARATIONCompleted(this, new P_CLAN_SIEGE_DECLARATIONCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_SIEGE_INFO_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_clan_siege_info_r P_CLAN_SIEGE_INFO_R(i_clan_siege_info_r input) {
            // Synchronous siege info read. It blocks until the reply arrives.
            object[] results = this.Invoke("P_CLAN_SIEGE_INFO_R", new object[] {
                        input});
            // Returns the siege info reply.
            return ((o_clan_siege_info_r)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginP_CLAN_SIEGE_INFO_R(i_clan_siege_info_r input, System.AsyncCallback callback, object asyncState) {
            // Begin form of the siege info read.
            return this.BeginInvoke("P_CLAN_SIEGE_INFO_R", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_clan_siege_info_r EndP_CLAN_SIEGE_INFO_R(System.IAsyncResult asyncResult) {
            // Finishes the siege info read and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Casts to the siege info reply type.
            return ((o_clan_siege_info_r)(results[0]));
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_INFO_RAsync(i_clan_siege_info_r input) {
            // Null-state overload for the siege info read.
            this.P_CLAN_SIEGE_INFO_RAsync(input, null);
        }
        
        /// <remarks/>
        public void P_CLAN_SIEGE_INFO_RAsync(i_clan_siege_info_r input, object userState) {
            // The siege info completion field is filled the first time this method runs.
            if ((this.P_CLAN_SIEGE_INFO_ROperationCompleted == null)) {
                this.P_CLAN_SIEGE_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SIEGE_INFO_ROperationCompleted);
            }
            // Starts the siege info read. Its completion is routed through the delegate stored in
            // the field above.
            this.InvokeAsync("P_CLAN_SIEGE_INFO_R", new object[] {
                        input}, this.P_CLAN_SIEGE_INFO_ROperationCompleted, userState);
        }
    }

#pragma warning restore 1591

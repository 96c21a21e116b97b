/*
 * Client-side stubs for a set of SOAP operations on the Game proxy, each exposed in three calling
 * styles that all go through the SoapHttpClientProtocol base class: a blocking call through
 * Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and event-style Async overloads over
 * InvokeAsync. Every style passes the operation name as a string, which the base class looks up
 * among this class's methods. That string must therefore match the synchronous method that carries
 * the SOAP attributes. The event style relies on the other partial part of Game, which holds one
 * cached SendOrPostCallback field per operation. On first use each field is pointed at a
 * completion method here, which wraps the base class's InvokeCompletedEventArgs in an
 * operation-specific event args object and passes it to the matching handler.
 */
#pragma warning disable 1591

	using System.Diagnostics;
	using System.Web.Services;
	using System.ComponentModel;
	using System.Web.Services.Protocols;
	using System;
	using System.Xml.Serialization;
	
	
	public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {

		/// <remarks/>
		public void P_GAME_PIG_ROUND_ENDAsync(i_game_pig_round_end input) {
			// Passes a null userState, so the completed event for this call carries no caller
			// token to tell it apart from other pending calls of the same operation.
			this.P_GAME_PIG_ROUND_ENDAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_PIG_ROUND_ENDAsync(i_game_pig_round_end input, object userState) {
			// The completion delegate is created only on the first async call and then kept in the
			// field declared in Game.Fields.cs, so later calls reuse one delegate instead of
			// allocating a new one each time.
			if ((this.P_GAME_PIG_ROUND_ENDOperationCompleted == null)) {
				// Binding to this instance's completion method means the completed event is raised
				// on the same proxy object that started the call.
				this.P_GAME_PIG_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_ENDOperationCompleted);
			}
			// Returns at once. When the request succeeds, faults or is cancelled, the base class
			// calls the cached callback with an InvokeCompletedEventArgs, posted through the
			// synchronization context that was current when this call was made. The userState is
			// also the key that CancelAsync uses to cancel this call.
			this.InvokeAsync("P_GAME_PIG_ROUND_END", new object[] {
						input}, this.P_GAME_PIG_ROUND_ENDOperationCompleted, userState);
		}
		
		/// <summary>
		/// Receives the InvokeCompletedEventArgs that the base class built for this operation,
		/// passed as object because SendOrPostCallback takes an object argument.
		/// </summary>
		private void OnP_GAME_PIG_ROUND_ENDOperationCompleted(object arg) {
			// If no handler is attached, the result and any error from the call are dropped
			// without notice.
			if ((this.P_GAME_PIG_ROUND_ENDCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Forwards the raw Results array, Error, Cancelled and UserState unchanged.
				// Consumers should check Error and Cancelled before reading the result, because a
				// failed or cancelled call has no usable result.
				this.P_GAME_PIG_ROUND_ENDCompletedHandler(this, new P_GAME_PIG_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_EVENT_DUNGEON_ROUND_START", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_event_dungeon_round_start P_GAME_EVENT_DUNGEON_ROUND_START(i_game_event_dungeon_round_start input) {
			// Blocks until the response arrives. With the Wrapped, Literal style, the argument is
			// serialized as a child element named after the parameter, inside a request element
			// named after the operation. A SOAP fault from the server is thrown as SoapException,
			// and a transport failure as WebException.
			object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
						input});
			// results[0] holds the single return value. A null passes through the cast unchanged,
			// while an object of any other type throws InvalidCastException.
			return ((o_game_event_dungeon_round_start)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_ROUND_START(i_game_event_dungeon_round_start input, System.AsyncCallback callback, object asyncState) {
			// Starts the request without blocking. asyncState is handed back through the returned
			// IAsyncResult's AsyncState, and callback runs once the response has arrived.
			return this.BeginInvoke("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_event_dungeon_round_start EndP_GAME_EVENT_DUNGEON_ROUND_START(System.IAsyncResult asyncResult) {
			// Must be given the IAsyncResult that the matching Begin call returned. It waits if
			// the request is still running and rethrows any fault or transport error from that
			// request.
			object[] results = this.EndInvoke(asyncResult);
			// Same single-value unwrapping as the blocking call, so the null and cast rules are
			// the same.
			return ((o_game_event_dungeon_round_start)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(i_game_event_dungeon_round_start input) {
			// Convenience overload with no caller token. It delegates so that the callback caching
			// lives in one place.
			this.P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(i_game_event_dungeon_round_start input, object userState) {
			// Lazy, one-time setup of the completion delegate for the round-start operation. The
			// field stays set for the lifetime of the proxy.
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted == null)) {
				this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted);
			}
			// The operation name here must be identical to the one passed to Invoke, because the
			// base class uses it to find the SOAP attributes on the synchronous method.
			this.InvokeAsync("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
						input}, this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted, userState);
		}
		
		/// <summary>
		/// Completion target for the round-start async call, run by the base class once the request
		/// finishes.
		/// </summary>
		private void OnP_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted(object arg) {
			// Skipped entirely when no subscriber is present.
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Wraps the base results in the round-start specific args, so subscribers do not
				// have to cast the raw object array themselves.
				this.P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler(this, new P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_EVENT_DUNGEON_ROUND_END", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_event_dungeon_round_end P_GAME_EVENT_DUNGEON_ROUND_END(i_game_event_dungeon_round_end input) {
			// The round-end request travels through the same blocking path as round start. Only
			// the operation name and the wrapped input type differ.
			object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
						input});
			// Unwraps the only return value, so a null response value reaches the caller as null.
			return ((o_game_event_dungeon_round_end)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_ROUND_END(i_game_event_dungeon_round_end input, System.AsyncCallback callback, object asyncState) {
			// The Begin/End pair shares the operation-name string with the other two styles.
			// Renaming the synchronous method without updating every string breaks the lookup in
			// the base class.
			return this.BeginInvoke("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_event_dungeon_round_end EndP_GAME_EVENT_DUNGEON_ROUND_END(System.IAsyncResult asyncResult) {
			// Rethrows here, not in Begin, any error raised while the round-end request was
			// running.
			object[] results = this.EndInvoke(asyncResult);
			return ((o_game_event_dungeon_round_end)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(i_game_event_dungeon_round_end input) {
			// Overload for callers that do not need to match the completion back to a particular
			// request.
			this.P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(i_game_event_dungeon_round_end input, object userState) {
			// The callback field is shared by every async round-end call on this proxy, so
			// concurrent calls all complete through the same delegate and are told apart only by
			// userState.
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted == null)) {
				this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted);
			}
			// The request is queued and this method returns before any network work finishes.
			this.InvokeAsync("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
						input}, this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted, userState);
		}
		
		/// <summary>
		/// Invoked once per round-end async request, after completion or cancellation.
		/// </summary>
		private void OnP_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted(object arg) {
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Error, Cancelled and UserState are copied as received, so the subscriber sees
				// exactly what the base class recorded.
				this.P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler(this, new P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_EVENT_DUNGEON_ROUND_REWARD", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_round_reward_v19 P_GAME_EVENT_DUNGEON_ROUND_REWARD(i_game_round_reward_v19 input) {
			// The input and output types carry a v19 suffix that the operation name lacks. The
			// server operation is chosen by this string, not by the type names.
			object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_ROUND_REWARD", new object[] {
						input});
			// Cast to the v19 reward response type. A response deserialized into any other type
			// would throw here.
			return ((o_game_round_reward_v19)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
			// Asynchronous start of the reward request. It must be finished by
			// EndP_GAME_EVENT_DUNGEON_ROUND_REWARD to get the reward result.
			return this.BeginInvoke("P_GAME_EVENT_DUNGEON_ROUND_REWARD", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_round_reward_v19 EndP_GAME_EVENT_DUNGEON_ROUND_REWARD(System.IAsyncResult asyncResult) {
			// Retrieves the reward results for the given IAsyncResult, waiting first if the
			// request is still pending.
			object[] results = this.EndInvoke(asyncResult);
			return ((o_game_round_reward_v19)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
			// Forwards with a null userState, so completions of overlapping reward calls cannot be
			// told apart.
			this.P_GAME_EVENT_DUNGEON_ROUND_REWARDAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
			// Creates the reward completion delegate on first use only.
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted == null)) {
				this.P_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted);
			}
			// The reward request is sent in the background, and completion is reported through the
			// cached callback.
			this.InvokeAsync("P_GAME_EVENT_DUNGEON_ROUND_REWARD", new object[] {
						input}, this.P_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted, userState);
		}
		
		private void OnP_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted(object arg) {
			// The reward completion is reported only to an attached handler. Otherwise nothing
			// observes the result.
			if ((this.P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Builds the reward-specific args from the base args without changing any field.
				this.P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler(this, new P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_EVENT_DUNGEON_REWARD_BYGEM", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_round_reward_bygem P_GAME_EVENT_DUNGEON_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem) {
			// Unlike the other operations, the parameter is named i_game_round_reward_bygem. Under
			// the Wrapped style that name becomes the XML element sent to the server, so renaming
			// the parameter changes the request.
			object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_REWARD_BYGEM", new object[] {
						i_game_round_reward_bygem});
			// The single returned element is cast to the gem-reward response type.
			return ((o_game_round_reward_bygem)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem, System.AsyncCallback callback, object asyncState) {
			// The Begin form passes the same argument under the same parameter name, so the wire
			// format matches the blocking call.
			return this.BeginInvoke("P_GAME_EVENT_DUNGEON_REWARD_BYGEM", new object[] {
						i_game_round_reward_bygem}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_round_reward_bygem EndP_GAME_EVENT_DUNGEON_REWARD_BYGEM(System.IAsyncResult asyncResult) {
			// Rethrows any failure of the gem-reward request and otherwise returns its typed
			// result.
			object[] results = this.EndInvoke(asyncResult);
			return ((o_game_round_reward_bygem)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem) {
			// Null userState means this call cannot be cancelled individually by a token.
			this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMAsync(i_game_round_reward_bygem, null);
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem, object userState) {
			// The delegate is created once here and reused by every later gem-reward async call.
			if ((this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted == null)) {
				this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted);
			}
			// The argument array holds exactly one element, matching the single parameter of the
			// synchronous method that the base class reflects on.
			this.InvokeAsync("P_GAME_EVENT_DUNGEON_REWARD_BYGEM", new object[] {
						i_game_round_reward_bygem}, this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted, userState);
		}
		
		private void OnP_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted(object arg) {
			if ((this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// The gem-reward args receive the untouched results, error, cancel flag and caller
				// token.
				this.P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler(this, new P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_EVENT_DUNGEON_COMPLETE_REWARD", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_event_dungeon_complete_reward P_GAME_EVENT_DUNGEON_COMPLETE_REWARD(i_game_event_dungeon_complete_reward input) {
			// Blocking call for the completion reward. It follows the same single-input,
			// single-output pattern as the other operations.
			object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_COMPLETE_REWARD", new object[] {
						input});
			// The completion reward response is unwrapped from results[0]. Null passes through.
			return ((o_game_event_dungeon_complete_reward)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_COMPLETE_REWARD(i_game_event_dungeon_complete_reward input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_GAME_EVENT_DUNGEON_COMPLETE_REWARD", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_event_dungeon_complete_reward EndP_GAME_EVENT_DUNGEON_COMPLETE_REWARD(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((o_game_event_dungeon_complete_reward)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_COMPLETE_REWARDAsync(i_game_event_dungeon_complete_reward input) {
			this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_EVENT_DUNGEON_COMPLETE_REWARDAsync(i_game_event_dungeon_complete_reward input, object userState) {
			// Lazy callback setup for the completion-reward operation.
			if ((this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted == null)) {
				this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted);
			}
			this.InvokeAsync("P_GAME_EVENT_DUNGEON_COMPLETE_REWARD", new object[] {
						input}, this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted, userState);
		}
		
		/// <summary>
		/// Completion target for the completion-reward request.
		/// </summary>
		private void OnP_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted(object arg) {
			if ((this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Handed to subscribers with the same four values the base class produced.
				this.P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler(this, new P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_MEMBER_USE_GEMSTONE_FOR_POTION", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_member_use_gemstone_for_potion P_MEMBER_USE_GEMSTONE_FOR_POTION(i_member_use_gemstone_for_potion input) {
			// The potion purchase request goes out through the blocking path with the SOAP header
			// member named in the attribute above.
			object[] results = this.Invoke("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
						input});
			// Casts the potion response. An unexpected type throws InvalidCastException.
			return ((o_member_use_gemstone_for_potion)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_MEMBER_USE_GEMSTONE_FOR_POTION(i_member_use_gemstone_for_potion input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_member_use_gemstone_for_potion EndP_MEMBER_USE_GEMSTONE_FOR_POTION(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((o_member_use_gemstone_for_potion)(results[0]));
		}
		
		/// <remarks/>
		public void P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(i_member_use_gemstone_for_potion input) {
			this.P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(input, null);
		}
		
		/// <remarks/>
		public void P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(i_member_use_gemstone_for_potion input, object userState) {
			// Caches the potion completion delegate on the first async call.
			if ((this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted == null)) {
				this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted);
			}
			// Sends the potion request without blocking. userState can later be passed to
			// CancelAsync to cancel it.
			this.InvokeAsync("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
						input}, this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted, userState);
		}
		
		private void OnP_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted(object arg) {
			if ((this.P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Wraps and forwards the potion completion to the subscriber.
				this.P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler(this, new P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_CHARACTER_RANDOM_LEVELEXP_U", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_character_random_levelexp_u P_CHARACTER_RANDOM_LEVELEXP_U(i_character_random_levelexp_u input) {
			// The operation name ends in _U, and the string must keep that suffix to match the
			// synchronous method name.
			object[] results = this.Invoke("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
						input});
			return ((o_character_random_levelexp_u)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_CHARACTER_RANDOM_LEVELEXP_U(i_character_random_levelexp_u input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_character_random_levelexp_u EndP_CHARACTER_RANDOM_LEVELEXP_U(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			// The level-exp response is cast from the single result slot.
			return ((o_character_random_levelexp_u)(results[0]));
		}
		
		/// <remarks/>
		public void P_CHARACTER_RANDOM_LEVELEXP_UAsync(i_character_random_levelexp_u input) {
			this.P_CHARACTER_RANDOM_LEVELEXP_UAsync(input, null);
		}
		
		/// <remarks/>
		public void P_CHARACTER_RANDOM_LEVELEXP_UAsync(i_character_random_levelexp_u input, object userState) {
			// One-time creation of the level-exp completion delegate.
			if ((this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted == null)) {
				this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted);
			}
			this.InvokeAsync("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
						input}, this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted, userState);
		}
		
		private void OnP_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted(object arg) {
			if ((this.P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// The level-exp completion is raised only when a handler is attached.
				this.P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler(this, new P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_HERO_OPTION_VALUE_LOG", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_hero_option_value_log_c P_HERO_OPTION_VALUE_LOG(i_hero_option_value_log_c input) {
			// The request and response types end in _c while the operation name does not. Only
			// this string decides which server operation is called.
			object[] results = this.Invoke("P_HERO_OPTION_VALUE_LOG", new object[] {
						input});
			return ((o_hero_option_value_log_c)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_HERO_OPTION_VALUE_LOG(i_hero_option_value_log_c input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_HERO_OPTION_VALUE_LOG", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_hero_option_value_log_c EndP_HERO_OPTION_VALUE_LOG(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			// Typed result of the option-value log call, taken from the first and only result
			// element.
			return ((o_hero_option_value_log_c)(results[0]));
		}
		
		/// <remarks/>
		public void P_HERO_OPTION_VALUE_LOGAsync(i_hero_option_value_log_c input) {
			this.P_HERO_OPTION_VALUE_LOGAsync(input, null);
		}
		
		/// <remarks/>
		public void P_HERO_OPTION_VALUE_LOGAsync(i_hero_option_value_log_c input, object userState) {
			if ((this.P_HERO_OPTION_VALUE_LOGOperationCompleted == null)) {
				// Lazily wires the option-value log completion to its handler method.
				this.P_HERO_OPTION_VALUE_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_HERO_OPTION_VALUE_LOGOperationCompleted);
			}
			this.InvokeAsync("P_HERO_OPTION_VALUE_LOG", new object[] {
						input}, this.P_HERO_OPTION_VALUE_LOGOperationCompleted, userState);
		}
		
		private void OnP_HERO_OPTION_VALUE_LOGOperationCompleted(object arg) {
			if ((this.P_HERO_OPTION_VALUE_LOGCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Passes the option-value log outcome to subscribers unchanged.
				this.P_HERO_OPTION_VALUE_LOGCompletedHandler(this, new P_HERO_OPTION_VALUE_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_SKILL_MAX_DAMAGE_LOG_C", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_game_skill_max_damage_log_c P_GAME_SKILL_MAX_DAMAGE_LOG_C(i_game_skill_max_damage_log_c input) {
			// Here the _C suffix is part of the operation name itself, so the Invoke string and
			// the method name both carry it.
			object[] results = this.Invoke("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
						input});
			return ((o_game_skill_max_damage_log_c)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_GAME_SKILL_MAX_DAMAGE_LOG_C(i_game_skill_max_damage_log_c input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_game_skill_max_damage_log_c EndP_GAME_SKILL_MAX_DAMAGE_LOG_C(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			// Unwraps the skill damage log response with the same null and cast rules as every
			// other End method.
			return ((o_game_skill_max_damage_log_c)(results[0]));
		}
		
		/// <remarks/>
		public void P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(i_game_skill_max_damage_log_c input) {
			this.P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(input, null);
		}
		
		/// <remarks/>
		public void P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(i_game_skill_max_damage_log_c input, object userState) {
			if ((this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted == null)) {
				// The skill damage log callback is created once and kept for reuse.
				this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted);
			}
			this.InvokeAsync("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
						input}, this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted, userState);
		}
		
		private void OnP_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted(object arg) {
			if ((this.P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Forwards the skill damage log outcome, including any error, to the subscriber.
				this.P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler(this, new P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_TUTORIAL_ROUND_START_LOG", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public o_tutorial_round_start_log_c P_TUTORIAL_ROUND_START_LOG(i_tutorial_round_start_log_c input) {
			// Blocking tutorial round-start log request. The input is sent as the wrapped input
			// element.
			object[] results = this.Invoke("P_TUTORIAL_ROUND_START_LOG", new object[] {
						input});
			return ((o_tutorial_round_start_log_c)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginP_TUTORIAL_ROUND_START_LOG(i_tutorial_round_start_log_c input, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("P_TUTORIAL_ROUND_START_LOG", new object[] {
						input}, callback, asyncState);
		}
		
		/// <remarks/>
		public o_tutorial_round_start_log_c EndP_TUTORIAL_ROUND_START_LOG(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			// Returns the typed tutorial log response from the IAsyncResult produced by the
			// matching Begin call.
			return ((o_tutorial_round_start_log_c)(results[0]));
		}
		
		/// <remarks/>
		public void P_TUTORIAL_ROUND_START_LOGAsync(i_tutorial_round_start_log_c input) {
			this.P_TUTORIAL_ROUND_START_LOGAsync(input, null);
		}
		
		/// <remarks/>
		public void P_TUTORIAL_ROUND_START_LOGAsync(i_tutorial_round_start_log_c input, object userState) {
			// Lazy setup of the tutorial log completion delegate, stored in the field from
			// Game.Fields.cs.
			if ((this.P_TUTORIAL_ROUND_START_LOGOperationCompleted == null)) {
				this.P_TUTORIAL_ROUND_START_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_TUTORIAL_ROUND_START_LOGOperationCompleted);
			}
			// The tutorial log request is sent in the background, and its completion arrives
			// through the cached callback.
			this.InvokeAsync("P_TUTORIAL_ROUND_START_LOG", new object[] {
						input}, this.P_TUTORIAL_ROUND_START_LOGOperationCompleted, userState);
		}
		
		/// <summary>
		/// Completion target for the tutorial round-start log request.
		/// </summary>
		private void OnP_TUTORIAL_ROUND_START_LOGOperationCompleted(object arg) {
			if ((this.P_TUTORIAL_ROUND_START_LOGCompletedHandler != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Hands the tutorial log outcome to the subscriber with the original caller token.
				this.P_TUTORIAL_ROUND_START_LOGCompletedHandler(this, new P_TUTORIAL_ROUND_START_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}

#pragma warning restore 1591

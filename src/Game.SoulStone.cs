    /*
     * Calls a set of named server operations over SOAP, each sent as a document/literal wrapped
     * request that carries the ShdValue header. Most operations come in three calling styles, all
     * ending in the base SoapHttpClientProtocol: a blocking call through Invoke, a Begin/End pair
     * through BeginInvoke and EndInvoke, and an event-based Async overload through InvokeAsync.
     * The Async style keeps one lazily created SendOrPostCallback per operation in a field on the
     * proxy. That callback converts the base InvokeCompletedEventArgs into the operation's own
     * typed event args and raises its completed handler. Every style unwraps the reply by taking
     * element 0 of the returned object array and casting it to the operation's output type.
     */
    using System;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class Game : SoapHttpClientProtocol
    {
        /// <summary>
        /// Completion callback for the ReadEventMileageShop async call; the base class hands it an
        /// InvokeCompletedEventArgs boxed as object, because SendOrPostCallback only takes an
        /// object.
        /// </summary>
        private void OnReadEventMileageShopOperationCompleted(object arg)
        {
            // With no subscriber the reply is dropped silently, so a result or error from this
            // call is seen only by code that subscribed before completion.
            if (this.ReadEventMileageShopCompletedHandler != null)
            {
                // The cast cannot fail here, because InvokeAsync always passes this callback an
                // InvokeCompletedEventArgs.
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // args, so a failed call reaches the subscriber through Error instead of being
                // thrown.
                this.ReadEventMileageShopCompletedHandler(this, new ReadEventMileageShopCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Wrapped parameter style puts the single input object inside an element named after the
        /// operation, so that wrapper and the parameter name must match what the server expects.
        /// SoapHeader("ShdValue") sends the member named ShdValue as a header with every call to
        /// this method.
        /// </summary>
        [SoapDocumentMethod("http://dev.gameserver.example:7069/ReadEventDayOfWeekShop", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_ReadEventDayOfWeekShop ReadEventDayOfWeekShop()
        {
            // The operation takes no input, so an empty argument array is sent; the wrapped reply
            // has one return value, which is element 0 of the results.
            return (o_ReadEventDayOfWeekShop) base.Invoke("ReadEventDayOfWeekShop", new object[0])[0];
        }

        /// <summary>
        /// Starts the same request without blocking; callback runs when it finishes, and asyncState
        /// comes back on the returned IAsyncResult.
        /// </summary>
        public IAsyncResult BeginReadEventDayOfWeekShop(AsyncCallback callback, object asyncState)
        {
            // The operation name passed here must match the method carrying the SoapDocumentMethod
            // attribute, because the base class uses it to find the binding and header settings.
            return base.BeginInvoke("ReadEventDayOfWeekShop", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Pass only the IAsyncResult returned by BeginReadEventDayOfWeekShop; this call blocks
        /// until the reply arrives and rethrows any fault from the request.
        /// </summary>
        public o_ReadEventDayOfWeekShop EndReadEventDayOfWeekShop(IAsyncResult asyncResult)
        {
            // Same unwrapping as the blocking call: the first result element, cast to the output
            // type.
            return (o_ReadEventDayOfWeekShop) base.EndInvoke(asyncResult)[0];
        }

        /// <summary>
        /// Convenience overload with no user state; the completion args will then carry a null
        /// UserState.
        /// </summary>
        public void ReadEventDayOfWeekShopAsync()
        {
            // Forwards to the overload below, so the callback setup lives in one place.
            this.ReadEventDayOfWeekShopAsync(null);
        }

        /// <summary>
        /// Event-based start; the result arrives later through
        /// ReadEventDayOfWeekShopCompletedHandler, not as a return value.
        /// </summary>
        public void ReadEventDayOfWeekShopAsync(object userState)
        {
            // The callback delegate is created on the first async call only and then reused by
            // every later call of this operation.
            if (this.ReadEventDayOfWeekShopOperationCompleted == null)
            {
                // The delegate binds to this instance's completion method, so the completion is
                // raised on the same proxy that started the call.
                this.ReadEventDayOfWeekShopOperationCompleted = new SendOrPostCallback(this.OnReadEventDayOfWeekShopOperationCompleted);
            }
            // userState travels with the request and comes back as UserState in the completion
            // args, which lets a caller tell overlapping calls apart.
            base.InvokeAsync("ReadEventDayOfWeekShop", new object[0], this.ReadEventDayOfWeekShopOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the base class posts the completion, through the SynchronizationContext that
        /// was current when InvokeAsync was called.
        /// </summary>
        private void OnReadEventDayOfWeekShopOperationCompleted(object arg)
        {
            // The handler is read from the field at completion time, so subscribing after the call
            // starts but before it ends still receives the result.
            if (this.ReadEventDayOfWeekShopCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // A cancelled call still raises the handler, with Cancelled set, so subscribers
                // must check Cancelled and Error before reading results.
                this.ReadEventDayOfWeekShopCompletedHandler(this, new ReadEventDayOfWeekShopCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Same action namespace, wrapped literal style and ShdValue header as the other
        /// operations; the SOAP action is the namespace followed by the operation name.
        /// </summary>
        [SoapDocumentMethod("http://dev.gameserver.example:7069/P_USER_LEVEL_EXTENTION_USE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_user_level_extention_use P_USER_LEVEL_EXTENTION_USE(i_user_level_extention_use input)
        {
            // The single input object is serialized inside the wrapper element, and a null input
            // is passed on to the serializer as it is.
            return (o_user_level_extention_use) base.Invoke("P_USER_LEVEL_EXTENTION_USE", new object[] { input })[0];
        }

        /// <summary>
        /// Begin/End form of the same request; input is captured into the argument array when the
        /// call starts.
        /// </summary>
        public IAsyncResult BeginP_USER_LEVEL_EXTENTION_USE(i_user_level_extention_use input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_USER_LEVEL_EXTENTION_USE", new object[] { input }, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the request started by the matching Begin call ends; a SOAP fault surfaces
        /// here as an exception.
        /// </summary>
        public o_user_level_extention_use EndP_USER_LEVEL_EXTENTION_USE(IAsyncResult asyncResult)
        {
            return (o_user_level_extention_use) base.EndInvoke(asyncResult)[0];
        }

        /// <summary>
        /// Starts the call with no user state; the request is the same as the blocking form.
        /// </summary>
        public void P_USER_LEVEL_EXTENTION_USEAsync(i_user_level_extention_use input)
        {
            this.P_USER_LEVEL_EXTENTION_USEAsync(input, null);
        }

        /// <summary>
        /// Result and error come back only through P_USER_LEVEL_EXTENTION_USECompletedHandler.
        /// </summary>
        public void P_USER_LEVEL_EXTENTION_USEAsync(i_user_level_extention_use input, object userState)
        {
            // Lazy creation means the first async call pays for the delegate and later calls reuse
            // it.
            if (this.P_USER_LEVEL_EXTENTION_USEOperationCompleted == null)
            {
                this.P_USER_LEVEL_EXTENTION_USEOperationCompleted = new SendOrPostCallback(this.OnP_USER_LEVEL_EXTENTION_USEOperationCompleted);
            }
            // Returns at once; the base class owns the request from here until it posts the
            // completion callback.
            base.InvokeAsync("P_USER_LEVEL_EXTENTION_USE", new object[] { input }, this.P_USER_LEVEL_EXTENTION_USEOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the untyped completion into P_USER_LEVEL_EXTENTION_USECompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnP_USER_LEVEL_EXTENTION_USEOperationCompleted(object arg)
        {
            if (this.P_USER_LEVEL_EXTENTION_USECompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // The proxy itself is passed as sender, so one handler can serve several proxy
                // instances.
                this.P_USER_LEVEL_EXTENTION_USECompletedHandler(this, new P_USER_LEVEL_EXTENTION_USECompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Attribute order has no effect; this operation still sends ShdValue as a header and uses
        /// the wrapped literal binding.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_USER_LEVEL_EXTENTION_RESET", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_user_level_extention_reset P_USER_LEVEL_EXTENTION_RESET(i_user_level_extention_reset input)
        {
            // Returns element 0 of the reply cast to o_user_level_extention_reset; the call throws
            // if the server answers with a fault.
            return (o_user_level_extention_reset) base.Invoke("P_USER_LEVEL_EXTENTION_RESET", new object[] { input })[0];
        }

        /// <summary>
        /// Asynchronous start; callback may run on a worker thread, so it must not touch
        /// thread-bound state directly.
        /// </summary>
        public IAsyncResult BeginP_USER_LEVEL_EXTENTION_RESET(i_user_level_extention_reset input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_USER_LEVEL_EXTENTION_RESET", new object[] { input }, callback, asyncState);
        }

        public o_user_level_extention_reset EndP_USER_LEVEL_EXTENTION_RESET(IAsyncResult asyncResult)
        {
            // The IAsyncResult must come from BeginP_USER_LEVEL_EXTENTION_RESET, because EndInvoke
            // reads the reply that call stored.
            return (o_user_level_extention_reset) base.EndInvoke(asyncResult)[0];
        }

        /// <summary>
        /// Null user state overload; it forwards so the callback field is set up only in one place.
        /// </summary>
        public void P_USER_LEVEL_EXTENTION_RESETAsync(i_user_level_extention_reset input)
        {
            this.P_USER_LEVEL_EXTENTION_RESETAsync(input, null);
        }

        /// <summary>
        /// The outcome is delivered only through P_USER_LEVEL_EXTENTION_RESETCompletedHandler.
        /// </summary>
        public void P_USER_LEVEL_EXTENTION_RESETAsync(i_user_level_extention_reset input, object userState)
        {
            if (this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted == null)
            {
                this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted = new SendOrPostCallback(this.OnP_USER_LEVEL_EXTENTION_RESETOperationCompleted);
            }
            // The shared callback field is passed, not a new delegate, so every call of this
            // operation completes through the same method.
            base.InvokeAsync("P_USER_LEVEL_EXTENTION_RESET", new object[] { input }, this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted, userState);
        }

        /// <summary>
        /// Only does something when a handler is set; otherwise the completed call has no effect on
        /// the proxy.
        /// </summary>
        private void OnP_USER_LEVEL_EXTENTION_RESETOperationCompleted(object arg)
        {
            if (this.P_USER_LEVEL_EXTENTION_RESETCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Error, Cancelled and UserState pass through unchanged, so failures are reported,
                // not thrown.
                this.P_USER_LEVEL_EXTENTION_RESETCompletedHandler(this, new P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The request and reply types are i_soul_stone_extraction and o_soul_stone_extraction;
        /// their XML shape must match the server's schema for this action.
        /// </summary>
        [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_SOUL_STONE_E", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_soul_stone_extraction P_CHARACTER_SOUL_STONE_E(i_soul_stone_extraction input)
        {
            // The input is wrapped in a one-element argument array because the operation has
            // exactly one parameter.
            return (o_soul_stone_extraction) base.Invoke("P_CHARACTER_SOUL_STONE_E", new object[] { input })[0];
        }

        /// <summary>
        /// Non-blocking start of the same request; asyncState can be read back from the returned
        /// IAsyncResult.
        /// </summary>
        public IAsyncResult BeginP_CHARACTER_SOUL_STONE_E(i_soul_stone_extraction input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_SOUL_STONE_E", new object[] { input }, callback, asyncState);
        }

        public o_soul_stone_extraction EndP_CHARACTER_SOUL_STONE_E(IAsyncResult asyncResult)
        {
            // Blocks if the reply has not arrived yet; a fault or transport error is thrown here.
            return (o_soul_stone_extraction) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_SOUL_STONE_EAsync(i_soul_stone_extraction input)
        {
            this.P_CHARACTER_SOUL_STONE_EAsync(input, null);
        }

        /// <summary>
        /// The result is delivered to P_CHARACTER_SOUL_STONE_ECompletedHandler, and a fault arrives
        /// in its Error field.
        /// </summary>
        public void P_CHARACTER_SOUL_STONE_EAsync(i_soul_stone_extraction input, object userState)
        {
            if (this.P_CHARACTER_SOUL_STONE_EOperationCompleted == null)
            {
                this.P_CHARACTER_SOUL_STONE_EOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_EOperationCompleted);
            }
            // userState can also be passed to the base CancelAsync to cancel this call, and the
            // handler then sees Cancelled set.
            base.InvokeAsync("P_CHARACTER_SOUL_STONE_E", new object[] { input }, this.P_CHARACTER_SOUL_STONE_EOperationCompleted, userState);
        }

        /// <summary>
        /// Posted completion for the extraction call; it builds the typed args only when someone is
        /// listening.
        /// </summary>
        private void OnP_CHARACTER_SOUL_STONE_EOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_SOUL_STONE_ECompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // The typed args are built from the raw Results array; element 0 there is the
                // o_soul_stone_extraction reply.
                this.P_CHARACTER_SOUL_STONE_ECompletedHandler(this, new P_CHARACTER_SOUL_STONE_ECompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The soul stone draw call. It uses the same header and wrapped literal binding as the rest
        /// of the proxy.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_SOUL_STONE_G", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_soul_stone_gacha P_CHARACTER_SOUL_STONE_G(i_soul_stone_gacha input)
        {
            // Blocking draw request; a fault from the server is thrown as an exception, not
            // returned as an object.
            return (o_soul_stone_gacha) base.Invoke("P_CHARACTER_SOUL_STONE_G", new object[] { input })[0];
        }

        /// <summary>
        /// Begin half of the draw call; it must be paired with EndP_CHARACTER_SOUL_STONE_G to get
        /// the reply.
        /// </summary>
        public IAsyncResult BeginP_CHARACTER_SOUL_STONE_G(i_soul_stone_gacha input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_SOUL_STONE_G", new object[] { input }, callback, asyncState);
        }

        /// <summary>
        /// Unwraps the first result element to o_soul_stone_gacha, as the blocking form does.
        /// </summary>
        public o_soul_stone_gacha EndP_CHARACTER_SOUL_STONE_G(IAsyncResult asyncResult)
        {
            return (o_soul_stone_gacha) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_SOUL_STONE_GAsync(i_soul_stone_gacha input)
        {
            this.P_CHARACTER_SOUL_STONE_GAsync(input, null);
        }

        /// <summary>
        /// Event-based draw; read the outcome in P_CHARACTER_SOUL_STONE_GCompletedHandler.
        /// </summary>
        public void P_CHARACTER_SOUL_STONE_GAsync(i_soul_stone_gacha input, object userState)
        {
            if (this.P_CHARACTER_SOUL_STONE_GOperationCompleted == null)
            {
                this.P_CHARACTER_SOUL_STONE_GOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GOperationCompleted);
            }
            // The same input object is sent whatever state it is in when InvokeAsync serializes
            // the request.
            base.InvokeAsync("P_CHARACTER_SOUL_STONE_G", new object[] { input }, this.P_CHARACTER_SOUL_STONE_GOperationCompleted, userState);
        }

        /// <summary>
        /// Completion for the draw call; it is invoked only by the base class through the callback
        /// field above.
        /// </summary>
        private void OnP_CHARACTER_SOUL_STONE_GOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_SOUL_STONE_GCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_SOUL_STONE_GCompletedHandler(this, new P_CHARACTER_SOUL_STONE_GCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Request and reply use the i_ and o_soul_stone_gacha_retry_u types under the same action
        /// namespace and ShdValue header.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_soul_stone_gacha_retry_u P_CHARACTER_SOUL_STONE_GACHA_RETRY_U(i_soul_stone_gacha_retry_u input)
        {
            // Element 0 of the reply is cast to o_soul_stone_gacha_retry_u; a wrong action name
            // here would fail when the base class looks the method up.
            return (o_soul_stone_gacha_retry_u) base.Invoke("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_SOUL_STONE_GACHA_RETRY_U(i_soul_stone_gacha_retry_u input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] { input }, callback, asyncState);
        }

        public o_soul_stone_gacha_retry_u EndP_CHARACTER_SOUL_STONE_GACHA_RETRY_U(IAsyncResult asyncResult)
        {
            // Ends the retry call started by the matching Begin method and returns its typed
            // reply.
            return (o_soul_stone_gacha_retry_u) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(i_soul_stone_gacha_retry_u input)
        {
            this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(input, null);
        }

        /// <summary>
        /// The outcome goes to P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler; a failed
        /// request shows up as Error in its args.
        /// </summary>
        public void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(i_soul_stone_gacha_retry_u input, object userState)
        {
            if (this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted == null)
            {
                this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted);
            }
            // Each call of this operation shares the callback stored in
            // P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted.
            base.InvokeAsync("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] { input }, this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into
        /// P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs.
        /// </summary>
        private void OnP_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler(this, new P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Bound like the others: document/literal, wrapped parameters, with ShdValue sent as a
        /// header.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_character_soulstone_gacha_choice_u P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(i_character_soulstone_gacha_choice_u input)
        {
            // Sends i_character_soulstone_gacha_choice_u and returns the first result element cast
            // to o_character_soulstone_gacha_choice_u.
            return (o_character_soulstone_gacha_choice_u) base.Invoke("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(i_character_soulstone_gacha_choice_u input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] { input }, callback, asyncState);
        }

        public o_character_soulstone_gacha_choice_u EndP_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(IAsyncResult asyncResult)
        {
            // Returns the reply of the matching Begin call; faults are rethrown here.
            return (o_character_soulstone_gacha_choice_u) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(i_character_soulstone_gacha_choice_u input)
        {
            this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(input, null);
        }

        /// <summary>
        /// Results are delivered through P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler.
        /// </summary>
        public void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(i_character_soulstone_gacha_choice_u input, object userState)
        {
            if (this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted == null)
            {
                this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted);
            }
            // Returns before the request finishes; nothing is returned to the caller.
            base.InvokeAsync("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] { input }, this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the choice handler when one is set; the typed args carry the raw results array.
        /// </summary>
        private void OnP_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler(this, new P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The i_ultimate_crush input is sent in a wrapper element named after the operation.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_ULTIMATE_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_ultimate_crush P_CHARACTER_ULTIMATE_C(i_ultimate_crush input)
        {
            // First result element cast to o_ultimate_crush; with a fault the call throws before
            // the cast is reached.
            return (o_ultimate_crush) base.Invoke("P_CHARACTER_ULTIMATE_C", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_ULTIMATE_C(i_ultimate_crush input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_ULTIMATE_C", new object[] { input }, callback, asyncState);
        }

        public o_ultimate_crush EndP_CHARACTER_ULTIMATE_C(IAsyncResult asyncResult)
        {
            // Completes a call started by BeginP_CHARACTER_ULTIMATE_C and unwraps its reply.
            return (o_ultimate_crush) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_ULTIMATE_CAsync(i_ultimate_crush input)
        {
            this.P_CHARACTER_ULTIMATE_CAsync(input, null);
        }

        /// <summary>
        /// The outcome arrives through P_CHARACTER_ULTIMATE_CCompletedHandler, with errors in
        /// Error.
        /// </summary>
        public void P_CHARACTER_ULTIMATE_CAsync(i_ultimate_crush input, object userState)
        {
            if (this.P_CHARACTER_ULTIMATE_COperationCompleted == null)
            {
                this.P_CHARACTER_ULTIMATE_COperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_ULTIMATE_COperationCompleted);
            }
            // The cached callback is reused, so the completion always lands in
            // OnP_CHARACTER_ULTIMATE_COperationCompleted.
            base.InvokeAsync("P_CHARACTER_ULTIMATE_C", new object[] { input }, this.P_CHARACTER_ULTIMATE_COperationCompleted, userState);
        }

        private void OnP_CHARACTER_ULTIMATE_COperationCompleted(object arg)
        {
            if (this.P_CHARACTER_ULTIMATE_CCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_ULTIMATE_CCompletedHandler(this, new P_CHARACTER_ULTIMATE_CCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends i_ultimate_enchant and expects o_ultimate_enchant under the same namespace and
        /// header as the rest.
        /// </summary>
        [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_ULTIMATE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_ultimate_enchant P_CHARACTER_ULTIMATE_U(i_ultimate_enchant input)
        {
            // The reply array holds one element because the method has one return value and no out
            // parameters.
            return (o_ultimate_enchant) base.Invoke("P_CHARACTER_ULTIMATE_U", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_ULTIMATE_U(i_ultimate_enchant input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_ULTIMATE_U", new object[] { input }, callback, asyncState);
        }

        public o_ultimate_enchant EndP_CHARACTER_ULTIMATE_U(IAsyncResult asyncResult)
        {
            // Ends the matching Begin call and casts its first result to o_ultimate_enchant.
            return (o_ultimate_enchant) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_ULTIMATE_UAsync(i_ultimate_enchant input)
        {
            this.P_CHARACTER_ULTIMATE_UAsync(input, null);
        }

        /// <summary>
        /// Read the result in P_CHARACTER_ULTIMATE_UCompletedHandler; the user state comes back as
        /// UserState.
        /// </summary>
        public void P_CHARACTER_ULTIMATE_UAsync(i_ultimate_enchant input, object userState)
        {
            if (this.P_CHARACTER_ULTIMATE_UOperationCompleted == null)
            {
                this.P_CHARACTER_ULTIMATE_UOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_ULTIMATE_UOperationCompleted);
            }
            // Starts the request in the background using the shared callback for this operation.
            base.InvokeAsync("P_CHARACTER_ULTIMATE_U", new object[] { input }, this.P_CHARACTER_ULTIMATE_UOperationCompleted, userState);
        }

        private void OnP_CHARACTER_ULTIMATE_UOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_ULTIMATE_UCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_ULTIMATE_UCompletedHandler(this, new P_CHARACTER_ULTIMATE_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Binding for the nickname check: wrapped literal with ShdValue as a header, like every
        /// operation here.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_NICK_NAME_CHECK", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_nick_name_check P_NICK_NAME_CHECK(i_nick_name_check input)
        {
            // Returns the server's o_nick_name_check reply; a fault is thrown rather than
            // returned.
            return (o_nick_name_check) base.Invoke("P_NICK_NAME_CHECK", new object[] { input })[0];
        }

        public IAsyncResult BeginP_NICK_NAME_CHECK(i_nick_name_check input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_NICK_NAME_CHECK", new object[] { input }, callback, asyncState);
        }

        public o_nick_name_check EndP_NICK_NAME_CHECK(IAsyncResult asyncResult)
        {
            // Blocks until the nickname check started by the Begin call finishes, then unwraps
            // element 0.
            return (o_nick_name_check) base.EndInvoke(asyncResult)[0];
        }

        public void P_NICK_NAME_CHECKAsync(i_nick_name_check input)
        {
            this.P_NICK_NAME_CHECKAsync(input, null);
        }

        /// <summary>
        /// The outcome is delivered through P_NICK_NAME_CHECKCompletedHandler.
        /// </summary>
        public void P_NICK_NAME_CHECKAsync(i_nick_name_check input, object userState)
        {
            if (this.P_NICK_NAME_CHECKOperationCompleted == null)
            {
                this.P_NICK_NAME_CHECKOperationCompleted = new SendOrPostCallback(this.OnP_NICK_NAME_CHECKOperationCompleted);
            }
            // With overlapping checks, pass distinct userState values so each reply can be matched
            // to its request.
            base.InvokeAsync("P_NICK_NAME_CHECK", new object[] { input }, this.P_NICK_NAME_CHECKOperationCompleted, userState);
        }

        /// <summary>
        /// Completion for the nickname check; it does nothing if no handler is set at that moment.
        /// </summary>
        private void OnP_NICK_NAME_CHECKOperationCompleted(object arg)
        {
            if (this.P_NICK_NAME_CHECKCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_NICK_NAME_CHECKCompletedHandler(this, new P_NICK_NAME_CHECKCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends i_character_prohibit_selling with the ShdValue header under the shared namespace.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_PROHIBIT_SELLING", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_character_prohibit_selling P_CHARACTER_PROHIBIT_SELLING(i_character_prohibit_selling input)
        {
            // Element 0 of the reply is cast to o_character_prohibit_selling.
            return (o_character_prohibit_selling) base.Invoke("P_CHARACTER_PROHIBIT_SELLING", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_PROHIBIT_SELLING(i_character_prohibit_selling input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_PROHIBIT_SELLING", new object[] { input }, callback, asyncState);
        }

        public o_character_prohibit_selling EndP_CHARACTER_PROHIBIT_SELLING(IAsyncResult asyncResult)
        {
            // Pairs with BeginP_CHARACTER_PROHIBIT_SELLING; using another call's IAsyncResult
            // would not return this reply.
            return (o_character_prohibit_selling) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_PROHIBIT_SELLINGAsync(i_character_prohibit_selling input)
        {
            this.P_CHARACTER_PROHIBIT_SELLINGAsync(input, null);
        }

        /// <summary>
        /// Result and any fault arrive through P_CHARACTER_PROHIBIT_SELLINGCompletedHandler.
        /// </summary>
        public void P_CHARACTER_PROHIBIT_SELLINGAsync(i_character_prohibit_selling input, object userState)
        {
            if (this.P_CHARACTER_PROHIBIT_SELLINGOperationCompleted == null)
            {
                this.P_CHARACTER_PROHIBIT_SELLINGOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_PROHIBIT_SELLINGOperationCompleted);
            }
            // The lazily created callback field is passed so every call of this operation
            // completes the same way.
            base.InvokeAsync("P_CHARACTER_PROHIBIT_SELLING", new object[] { input }, this.P_CHARACTER_PROHIBIT_SELLINGOperationCompleted, userState);
        }

        private void OnP_CHARACTER_PROHIBIT_SELLINGOperationCompleted(object arg)
        {
            if (this.P_CHARACTER_PROHIBIT_SELLINGCompletedHandler != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_CHARACTER_PROHIBIT_SELLINGCompletedHandler(this, new P_CHARACTER_PROHIBIT_SELLINGCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The lucky box start call is bound like the rest: document/literal, wrapped, with
        /// ShdValue as a header.
        /// </summary>
        [SoapDocumentMethod("http://dev.gameserver.example:7069/P_PREMIUM_LUCKYBOX_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_premium_luckybox_start P_PREMIUM_LUCKYBOX_START(i_premium_luckybox_start input)
        {
            // Blocking call only; it returns element 0 of the reply cast to
            // o_premium_luckybox_start, or throws on a fault.
            return (o_premium_luckybox_start) base.Invoke("P_PREMIUM_LUCKYBOX_START", new object[] { input })[0];
        }
    }

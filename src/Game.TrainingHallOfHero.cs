    /*
     * Wraps a set of game-server SOAP operations as client methods on the Game proxy: character
     * training, hall-of-hero info, votes, party info and server time. Most operations come in
     * three call styles that share one operation name string: a blocking method over
     * SoapHttpClientProtocol.Invoke, a Begin/End pair over the IAsyncResult pattern, and Async
     * methods over InvokeAsync. With InvokeAsync, a private handler later turns the
     * InvokeCompletedEventArgs into a typed Completed event. Each operation caches its
     * SendOrPostCallback in a field on first use, and every method shown with SoapHeader sends
     * ShdValue as a header, so ShdValue must be set first.
     */
    using GenDatas;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    public partial class Game : SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts the request without blocking and returns the IAsyncResult that must later be
        /// handed to EndP_CHARACTER_TRANING_R. The callback, if given, runs once the response or a
        /// failure arrives, and asyncState comes back as IAsyncResult.AsyncState.
        /// </summary>
        public IAsyncResult BeginP_CHARACTER_TRANING_R(i_character_traning_r input, AsyncCallback callback, object asyncState)
        {
            // The object array must hold exactly one element, the request, to match the single
            // parameter. Under Wrapped style, that object is serialized inside the element named
            // after the operation.
            return base.BeginInvoke("P_CHARACTER_TRANING_R", new object[] { input }, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the call started by BeginP_CHARACTER_TRANING_R has finished. A SOAP fault
        /// or transport error from that call is thrown here, not from Begin.
        /// </summary>
        public o_character_traning_r EndP_CHARACTER_TRANING_R(IAsyncResult asyncResult)
        {
            // The result array holds the return value first, followed by any out parameters. This
            // signature has none, so element zero is the whole response and is cast to
            // o_character_traning_r.
            return (o_character_traning_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_TRANING_RAsync(i_character_traning_r input)
        {
            // Passes a null user state, so handlers of the Completed event see UserState as null
            // and cannot tell concurrent calls apart by it.
            this.P_CHARACTER_TRANING_RAsync(input, null);
        }

        public void P_CHARACTER_TRANING_RAsync(i_character_traning_r input, object userState)
        {
            // The delegate is built on the first call and kept in the field, so later calls reuse
            // one SendOrPostCallback instead of allocating a new one each time.
            if (this.P_CHARACTER_TRANING_ROperationCompleted == null)
            {
                this.P_CHARACTER_TRANING_ROperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_TRANING_ROperationCompleted);
            }
            // Returns at once. When the exchange ends, the base class posts the cached callback
            // through the synchronization context that was current here, so with a UI context the
            // event fires on that thread. A non-null userState must be unique among calls still
            // outstanding, or the base class rejects the call.
            base.InvokeAsync("P_CHARACTER_TRANING_R", new object[] { input }, this.P_CHARACTER_TRANING_ROperationCompleted, userState);
        }

        /// <summary>
        /// Runs as the posted callback. If nothing is subscribed to P_CHARACTER_TRANING_RCompleted,
        /// the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnP_CHARACTER_TRANING_ROperationCompleted(object arg)
        {
            if (this.P_CHARACTER_TRANING_RCompleted != null)
            {
                // The cast holds because the base class passes InvokeCompletedEventArgs to the
                // callback that was given to InvokeAsync.
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Results, Error, Cancelled and UserState are forwarded unchanged. Subscribers
                // should check Error and Cancelled before reading the result, because a failed
                // call carries no response.
                this.P_CHARACTER_TRANING_RCompleted(this, new P_CHARACTER_TRANING_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// SoapHeader("ShdValue") makes the member named ShdValue go out as a SOAP header on every
        /// request, so it must be set before the call. Parameter style Wrapped with Literal use means
        /// the request object goes inside a wrapper element named after the operation.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_CHARACTER_TRANING_UNLOCK", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_character_traning_unlock P_CHARACTER_TRANING_UNLOCK(i_character_traning_unlock input)
        {
            // Blocks the calling thread for the whole round trip. A fault returned by the server
            // is thrown as SoapException instead of being returned in the response object.
            return (o_character_traning_unlock) base.Invoke("P_CHARACTER_TRANING_UNLOCK", new object[] { input })[0];
        }

        /// <summary>
        /// The base class finds the operation's SOAP attributes by this name string, so it must
        /// match the synchronous method P_CHARACTER_TRANING_UNLOCK exactly. A typo compiles but
        /// fails when called.
        /// </summary>
        public IAsyncResult BeginP_CHARACTER_TRANING_UNLOCK(i_character_traning_unlock input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_CHARACTER_TRANING_UNLOCK", new object[] { input }, callback, asyncState);
        }

        /// <summary>
        /// Call this with the IAsyncResult from BeginP_CHARACTER_TRANING_UNLOCK even when a
        /// callback was used. It is the only place the response or the call's exception is
        /// delivered.
        /// </summary>
        public o_character_traning_unlock EndP_CHARACTER_TRANING_UNLOCK(IAsyncResult asyncResult)
        {
            return (o_character_traning_unlock) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_TRANING_UNLOCKAsync(i_character_traning_unlock input)
        {
            // Delegates with a null user state, which allows several of these calls to be
            // outstanding at once.
            this.P_CHARACTER_TRANING_UNLOCKAsync(input, null);
        }

        public void P_CHARACTER_TRANING_UNLOCKAsync(i_character_traning_unlock input, object userState)
        {
            // Lazy creation means the handler delegate exists only once an event-style call has
            // been made for this operation.
            if (this.P_CHARACTER_TRANING_UNLOCKOperationCompleted == null)
            {
                this.P_CHARACTER_TRANING_UNLOCKOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_TRANING_UNLOCKOperationCompleted);
            }
            // The same operation name reaches the attribute lookup, so the SOAP header and
            // namespaces match the blocking call.
            base.InvokeAsync("P_CHARACTER_TRANING_UNLOCK", new object[] { input }, this.P_CHARACTER_TRANING_UNLOCKOperationCompleted, userState);
        }

        private void OnP_CHARACTER_TRANING_UNLOCKOperationCompleted(object arg)
        {
            // Reading the event field once into the check and the call relies on subscribers not
            // unsubscribing between the two on another thread.
            if (this.P_CHARACTER_TRANING_UNLOCKCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Wraps the base-class results in the operation-specific args type, which exposes
                // the o_character_traning_unlock response to handlers.
                this.P_CHARACTER_TRANING_UNLOCKCompleted(this, new P_CHARACTER_TRANING_UNLOCKCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The attributes on every operation here have the same shape. The SOAP action is the
        /// shared namespace followed by the operation name, and request and response elements both
        /// use that namespace.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_CHARACTER_TRANING_ENTRANCE", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_character_traning_entrance P_CHARACTER_TRANING_ENTRANCE(i_character_traning_entrance input)
        {
            // Only one argument is sent. The input object is serialized with literal XML rules as
            // the single child of the operation's wrapper element.
            return (o_character_traning_entrance) base.Invoke("P_CHARACTER_TRANING_ENTRANCE", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_TRANING_ENTRANCE(i_character_traning_entrance input, AsyncCallback callback, object asyncState)
        {
            // Uses the attributes of P_CHARACTER_TRANING_ENTRANCE, found through this name, to
            // build the request and its ShdValue header.
            return base.BeginInvoke("P_CHARACTER_TRANING_ENTRANCE", new object[] { input }, callback, asyncState);
        }

        public o_character_traning_entrance EndP_CHARACTER_TRANING_ENTRANCE(IAsyncResult asyncResult)
        {
            // If the call failed, EndInvoke throws, so the cast and the return are reached only on
            // success.
            return (o_character_traning_entrance) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_TRANING_ENTRANCEAsync(i_character_traning_entrance input)
        {
            // Null state, as in the other single-argument overloads.
            this.P_CHARACTER_TRANING_ENTRANCEAsync(input, null);
        }

        public void P_CHARACTER_TRANING_ENTRANCEAsync(i_character_traning_entrance input, object userState)
        {
            // A check-then-set on a plain field. Two threads racing here at worst each build an
            // equal delegate, and either one serves.
            if (this.P_CHARACTER_TRANING_ENTRANCEOperationCompleted == null)
            {
                this.P_CHARACTER_TRANING_ENTRANCEOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_TRANING_ENTRANCEOperationCompleted);
            }
            // The userState object is also what CancelAsync uses to pick this call, so pass a
            // distinct object when the call may need cancelling.
            base.InvokeAsync("P_CHARACTER_TRANING_ENTRANCE", new object[] { input }, this.P_CHARACTER_TRANING_ENTRANCEOperationCompleted, userState);
        }

        private void OnP_CHARACTER_TRANING_ENTRANCEOperationCompleted(object arg)
        {
            // The handler does nothing without subscribers, but the call has already gone to the
            // server.
            if (this.P_CHARACTER_TRANING_ENTRANCECompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Cancelled is true when the call was stopped through CancelAsync, in which case
                // no response is present.
                this.P_CHARACTER_TRANING_ENTRANCECompleted(this, new P_CHARACTER_TRANING_ENTRANCECompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_CHARACTER_TRANING_COMPLETE", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_character_traning_complete P_CHARACTER_TRANING_COMPLETE(i_character_traning_complete input)
        {
            // Same pattern as the other blocking calls, for the o_character_traning_complete
            // response.
            return (o_character_traning_complete) base.Invoke("P_CHARACTER_TRANING_COMPLETE", new object[] { input })[0];
        }

        public IAsyncResult BeginP_CHARACTER_TRANING_COMPLETE(i_character_traning_complete input, AsyncCallback callback, object asyncState)
        {
            // Begin and End must name the same operation, since End only reads back what this call
            // produced.
            return base.BeginInvoke("P_CHARACTER_TRANING_COMPLETE", new object[] { input }, callback, asyncState);
        }

        public o_character_traning_complete EndP_CHARACTER_TRANING_COMPLETE(IAsyncResult asyncResult)
        {
            // Completes the APM pair for P_CHARACTER_TRANING_COMPLETE. A mismatched IAsyncResult
            // from another proxy call makes the base class throw.
            return (o_character_traning_complete) base.EndInvoke(asyncResult)[0];
        }

        public void P_CHARACTER_TRANING_COMPLETEAsync(i_character_traning_complete input)
        {
            // Null user state, so the call cannot be told apart or cancelled individually by
            // state.
            this.P_CHARACTER_TRANING_COMPLETEAsync(input, null);
        }

        public void P_CHARACTER_TRANING_COMPLETEAsync(i_character_traning_complete input, object userState)
        {
            if (this.P_CHARACTER_TRANING_COMPLETEOperationCompleted == null)
            {
                // Cached in the P_CHARACTER_TRANING_COMPLETEOperationCompleted field for later
                // calls.
                this.P_CHARACTER_TRANING_COMPLETEOperationCompleted = new SendOrPostCallback(this.OnP_CHARACTER_TRANING_COMPLETEOperationCompleted);
            }
            // The input array must line up with the one parameter of the synchronous method. More
            // or fewer elements would not match the serialization built from its signature.
            base.InvokeAsync("P_CHARACTER_TRANING_COMPLETE", new object[] { input }, this.P_CHARACTER_TRANING_COMPLETEOperationCompleted, userState);
        }

        private void OnP_CHARACTER_TRANING_COMPLETEOperationCompleted(object arg)
        {
            // Subscribers attach to P_CHARACTER_TRANING_COMPLETECompleted before calling the Async
            // method, or the result is missed.
            if (this.P_CHARACTER_TRANING_COMPLETECompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Each operation has its own args type, so a handler for one operation never
                // receives another's response.
                this.P_CHARACTER_TRANING_COMPLETECompleted(this, new P_CHARACTER_TRANING_COMPLETECompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The action, namespaces and header follow the same layout as the training operations.
        /// Only the operation name changes.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_INFO_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_hall_of_hero_info_r P_HALL_OF_HERO_INFO_R(i_hall_of_hero_info_r input)
        {
            // Returns o_hall_of_hero_info_r taken from element zero of the results.
            return (o_hall_of_hero_info_r) base.Invoke("P_HALL_OF_HERO_INFO_R", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_INFO_R(i_hall_of_hero_info_r input, AsyncCallback callback, object asyncState)
        {
            // Non-blocking start of P_HALL_OF_HERO_INFO_R, finished by EndP_HALL_OF_HERO_INFO_R.
            return base.BeginInvoke("P_HALL_OF_HERO_INFO_R", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_info_r EndP_HALL_OF_HERO_INFO_R(IAsyncResult asyncResult)
        {
            // Throws here if the server returned a fault or the connection failed.
            return (o_hall_of_hero_info_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_INFO_RAsync(i_hall_of_hero_info_r input)
        {
            // Null-state overload.
            this.P_HALL_OF_HERO_INFO_RAsync(input, null);
        }

        public void P_HALL_OF_HERO_INFO_RAsync(i_hall_of_hero_info_r input, object userState)
        {
            // The field stays null until the first event-style call for this operation.
            if (this.P_HALL_OF_HERO_INFO_ROperationCompleted == null)
            {
                this.P_HALL_OF_HERO_INFO_ROperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_INFO_ROperationCompleted);
            }
            // Posts its completion to P_HALL_OF_HERO_INFO_RCompleted through the cached callback.
            base.InvokeAsync("P_HALL_OF_HERO_INFO_R", new object[] { input }, this.P_HALL_OF_HERO_INFO_ROperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_INFO_ROperationCompleted(object arg)
        {
            // Skips the work of building args when no one listens.
            if (this.P_HALL_OF_HERO_INFO_RCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Forwards the outcome unchanged, including an Error from a fault.
                this.P_HALL_OF_HERO_INFO_RCompleted(this, new P_HALL_OF_HERO_INFO_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_TOP_INFO_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_hall_of_hero_top_info_r P_HALL_OF_HERO_TOP_INFO_R(i_hall_of_hero_top_info_r input)
        {
            // A blocking fetch that returns the o_hall_of_hero_top_info_r response.
            return (o_hall_of_hero_top_info_r) base.Invoke("P_HALL_OF_HERO_TOP_INFO_R", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_TOP_INFO_R(i_hall_of_hero_top_info_r input, AsyncCallback callback, object asyncState)
        {
            // The name string ties this call to the attributes of P_HALL_OF_HERO_TOP_INFO_R.
            return base.BeginInvoke("P_HALL_OF_HERO_TOP_INFO_R", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_top_info_r EndP_HALL_OF_HERO_TOP_INFO_R(IAsyncResult asyncResult)
        {
            // The cast assumes the server's reply deserialized to the declared response type.
            return (o_hall_of_hero_top_info_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_TOP_INFO_RAsync(i_hall_of_hero_top_info_r input)
        {
            this.P_HALL_OF_HERO_TOP_INFO_RAsync(input, null);
        }

        public void P_HALL_OF_HERO_TOP_INFO_RAsync(i_hall_of_hero_top_info_r input, object userState)
        {
            // Lazily creates the callback, as for every other operation in the class.
            if (this.P_HALL_OF_HERO_TOP_INFO_ROperationCompleted == null)
            {
                this.P_HALL_OF_HERO_TOP_INFO_ROperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_TOP_INFO_ROperationCompleted);
            }
            // Returns at once. Results arrive only through the Completed event.
            base.InvokeAsync("P_HALL_OF_HERO_TOP_INFO_R", new object[] { input }, this.P_HALL_OF_HERO_TOP_INFO_ROperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_TOP_INFO_ROperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_TOP_INFO_RCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Raises P_HALL_OF_HERO_TOP_INFO_RCompleted with the typed args.
                this.P_HALL_OF_HERO_TOP_INFO_RCompleted(this, new P_HALL_OF_HERO_TOP_INFO_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_RANK_INFO_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_hall_of_hero_rank_info_r P_HALL_OF_HERO_RANK_INFO_R(i_hall_of_hero_rank_info_r input)
        {
            // Blocking call for the o_hall_of_hero_rank_info_r response.
            return (o_hall_of_hero_rank_info_r) base.Invoke("P_HALL_OF_HERO_RANK_INFO_R", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_RANK_INFO_R(i_hall_of_hero_rank_info_r input, AsyncCallback callback, object asyncState)
        {
            // Starts the same request asynchronously. Pair it with EndP_HALL_OF_HERO_RANK_INFO_R.
            return base.BeginInvoke("P_HALL_OF_HERO_RANK_INFO_R", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_rank_info_r EndP_HALL_OF_HERO_RANK_INFO_R(IAsyncResult asyncResult)
        {
            return (o_hall_of_hero_rank_info_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_RANK_INFO_RAsync(i_hall_of_hero_rank_info_r input)
        {
            this.P_HALL_OF_HERO_RANK_INFO_RAsync(input, null);
        }

        public void P_HALL_OF_HERO_RANK_INFO_RAsync(i_hall_of_hero_rank_info_r input, object userState)
        {
            // Shares one cached delegate for all calls of this operation.
            if (this.P_HALL_OF_HERO_RANK_INFO_ROperationCompleted == null)
            {
                this.P_HALL_OF_HERO_RANK_INFO_ROperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_RANK_INFO_ROperationCompleted);
            }
            base.InvokeAsync("P_HALL_OF_HERO_RANK_INFO_R", new object[] { input }, this.P_HALL_OF_HERO_RANK_INFO_ROperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_RANK_INFO_ROperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_RANK_INFO_RCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Builds P_HALL_OF_HERO_RANK_INFO_RCompletedEventArgs from the base-class results.
                this.P_HALL_OF_HERO_RANK_INFO_RCompleted(this, new P_HALL_OF_HERO_RANK_INFO_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_hall_of_hero_vote_and_img_info_r P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(i_hall_of_hero_vote_and_img_info_r input)
        {
            // Blocking call returning the o_hall_of_hero_vote_and_img_info_r response.
            return (o_hall_of_hero_vote_and_img_info_r) base.Invoke("P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(i_hall_of_hero_vote_and_img_info_r input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_vote_and_img_info_r EndP_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(IAsyncResult asyncResult)
        {
            // Exceptions from the exchange surface at this End call.
            return (o_hall_of_hero_vote_and_img_info_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RAsync(i_hall_of_hero_vote_and_img_info_r input)
        {
            this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RAsync(input, null);
        }

        public void P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RAsync(i_hall_of_hero_vote_and_img_info_r input, object userState)
        {
            if (this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted == null)
            {
                this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted);
            }
            // Completion is posted back through the context captured at this call.
            base.InvokeAsync("P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R", new object[] { input }, this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompleted(this, new P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// The attributes are listed in the other order, but in C# the order of attributes has no
        /// effect, so the header and binding match the other operations.
        /// </summary>
        [SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_VOTE_U", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_hall_of_hero_vote_u P_HALL_OF_HERO_VOTE_U(i_hall_of_hero_vote_u input)
        {
            // Blocking call. The ShdValue header is sent here as well.
            return (o_hall_of_hero_vote_u) base.Invoke("P_HALL_OF_HERO_VOTE_U", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_VOTE_U(i_hall_of_hero_vote_u input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_HALL_OF_HERO_VOTE_U", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_vote_u EndP_HALL_OF_HERO_VOTE_U(IAsyncResult asyncResult)
        {
            // Completes BeginP_HALL_OF_HERO_VOTE_U and returns its o_hall_of_hero_vote_u response.
            return (o_hall_of_hero_vote_u) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_VOTE_UAsync(i_hall_of_hero_vote_u input)
        {
            this.P_HALL_OF_HERO_VOTE_UAsync(input, null);
        }

        public void P_HALL_OF_HERO_VOTE_UAsync(i_hall_of_hero_vote_u input, object userState)
        {
            if (this.P_HALL_OF_HERO_VOTE_UOperationCompleted == null)
            {
                this.P_HALL_OF_HERO_VOTE_UOperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_VOTE_UOperationCompleted);
            }
            // The vote request goes out without blocking. A caller who needs the server's reply
            // must subscribe to P_HALL_OF_HERO_VOTE_UCompleted.
            base.InvokeAsync("P_HALL_OF_HERO_VOTE_U", new object[] { input }, this.P_HALL_OF_HERO_VOTE_UOperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_VOTE_UOperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_VOTE_UCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Forwards Error so subscribers can tell a rejected or failed vote from a
                // successful one.
                this.P_HALL_OF_HERO_VOTE_UCompleted(this, new P_HALL_OF_HERO_VOTE_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Attribute order differs here too, with the same effect as elsewhere.
        /// </summary>
        [SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_PARTY_INFO_R", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_hall_of_hero_party_info_r P_HALL_OF_HERO_PARTY_INFO_R(i_hall_of_hero_party_info_r input)
        {
            // Blocking fetch of the o_hall_of_hero_party_info_r response.
            return (o_hall_of_hero_party_info_r) base.Invoke("P_HALL_OF_HERO_PARTY_INFO_R", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_PARTY_INFO_R(i_hall_of_hero_party_info_r input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_HALL_OF_HERO_PARTY_INFO_R", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_party_info_r EndP_HALL_OF_HERO_PARTY_INFO_R(IAsyncResult asyncResult)
        {
            return (o_hall_of_hero_party_info_r) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_PARTY_INFO_RAsync(i_hall_of_hero_party_info_r input)
        {
            this.P_HALL_OF_HERO_PARTY_INFO_RAsync(input, null);
        }

        public void P_HALL_OF_HERO_PARTY_INFO_RAsync(i_hall_of_hero_party_info_r input, object userState)
        {
            if (this.P_HALL_OF_HERO_PARTY_INFO_ROperationCompleted == null)
            {
                this.P_HALL_OF_HERO_PARTY_INFO_ROperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_PARTY_INFO_ROperationCompleted);
            }
            // Uses the same name string as the blocking call so the header and namespaces are the
            // same.
            base.InvokeAsync("P_HALL_OF_HERO_PARTY_INFO_R", new object[] { input }, this.P_HALL_OF_HERO_PARTY_INFO_ROperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_PARTY_INFO_ROperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_PARTY_INFO_RCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_HALL_OF_HERO_PARTY_INFO_RCompleted(this, new P_HALL_OF_HERO_PARTY_INFO_RCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapDocumentMethod("http://gameserver.example:7069/P_HALL_OF_HERO_PARTY_INFO_U", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
        public o_hall_of_hero_party_info_u P_HALL_OF_HERO_PARTY_INFO_U(i_hall_of_hero_party_info_u input)
        {
            // Blocking call that sends the party update and returns o_hall_of_hero_party_info_u.
            return (o_hall_of_hero_party_info_u) base.Invoke("P_HALL_OF_HERO_PARTY_INFO_U", new object[] { input })[0];
        }

        public IAsyncResult BeginP_HALL_OF_HERO_PARTY_INFO_U(i_hall_of_hero_party_info_u input, AsyncCallback callback, object asyncState)
        {
            return base.BeginInvoke("P_HALL_OF_HERO_PARTY_INFO_U", new object[] { input }, callback, asyncState);
        }

        public o_hall_of_hero_party_info_u EndP_HALL_OF_HERO_PARTY_INFO_U(IAsyncResult asyncResult)
        {
            return (o_hall_of_hero_party_info_u) base.EndInvoke(asyncResult)[0];
        }

        public void P_HALL_OF_HERO_PARTY_INFO_UAsync(i_hall_of_hero_party_info_u input)
        {
            this.P_HALL_OF_HERO_PARTY_INFO_UAsync(input, null);
        }

        public void P_HALL_OF_HERO_PARTY_INFO_UAsync(i_hall_of_hero_party_info_u input, object userState)
        {
            if (this.P_HALL_OF_HERO_PARTY_INFO_UOperationCompleted == null)
            {
                this.P_HALL_OF_HERO_PARTY_INFO_UOperationCompleted = new SendOrPostCallback(this.OnP_HALL_OF_HERO_PARTY_INFO_UOperationCompleted);
            }
            // Starts the update without blocking. Its outcome arrives only through
            // P_HALL_OF_HERO_PARTY_INFO_UCompleted.
            base.InvokeAsync("P_HALL_OF_HERO_PARTY_INFO_U", new object[] { input }, this.P_HALL_OF_HERO_PARTY_INFO_UOperationCompleted, userState);
        }

        private void OnP_HALL_OF_HERO_PARTY_INFO_UOperationCompleted(object arg)
        {
            if (this.P_HALL_OF_HERO_PARTY_INFO_UCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.P_HALL_OF_HERO_PARTY_INFO_UCompleted(this, new P_HALL_OF_HERO_PARTY_INFO_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Takes no request object, but still carries the ShdValue header, so that value must be
        /// set even for this call.
        /// </summary>
        [SoapHeader("ShdValue"), SoapDocumentMethod("http://gameserver.example:7069/P_SERVER_TIME", RequestNamespace="http://gameserver.example:7069", ResponseNamespace="http://gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public o_server_time P_SERVER_TIME()
        {
            // An empty argument array matches the parameterless signature. Under Wrapped style the
            // body is just the empty operation element.
            return (o_server_time) base.Invoke("P_SERVER_TIME", new object[0])[0];
        }

        public IAsyncResult BeginP_SERVER_TIME(AsyncCallback callback, object asyncState)
        {
            // Also passes an empty argument array. Only the callback and state differ from the
            // blocking call.
            return base.BeginInvoke("P_SERVER_TIME", new object[0], callback, asyncState);
        }

        public o_server_time EndP_SERVER_TIME(IAsyncResult asyncResult)
        {
            // Returns the o_server_time response from element zero once the call completes.
            return (o_server_time) base.EndInvoke(asyncResult)[0];
        }

        public void P_SERVER_TIMEAsync()
        {
            // Delegates to the overload taking a user state, passing null.
            this.P_SERVER_TIMEAsync(null);
        }
    }

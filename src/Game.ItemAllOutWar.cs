/*
 * Exposes remote SOAP operations on character items, item slots, the item bag, all-out-war state
 * and TRANING as methods of the Game client proxy. Each method forwards one typed request object
 * and casts back one typed response. Every operation except the last has three calling styles over
 * the same wire call: a blocking method built on Invoke, a Begin/End pair built on BeginInvoke and
 * EndInvoke, and an event-based Async method whose completion flows through a private handler into
 * a public Completed event. All three styles take their SOAP action, namespaces and ShdValue
 * header from the blocking method's attributes, because the base class finds that method by the
 * name string it is given. The only state these methods touch is the cached SendOrPostCallback
 * fields, each created on first async use and then reused.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// The first argument becomes the SOAPAction HTTP header. With Literal use and Wrapped style,
    /// the input object is XML-serialized as-is inside a wrapper element named P_CHARACTER_ITEM_U
    /// in the request namespace, and the reply is unwrapped the same way. The SoapHeader attribute
    /// makes the proxy send whatever value its ShdValue member holds at call time as a SOAP header,
    /// and this also applies to the Begin and Async variants, which resolve to this method's
    /// metadata.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ITEM_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_equip_item_u P_CHARACTER_ITEM_U(i_character_equip_item_u input) {
        // Invoke looks up this method by the string, so the string must match the method name
        // exactly. It serializes the one-element parameter array, posts it to the proxy's Url and
        // blocks until the reply arrives. A SOAP fault is thrown as SoapException and a transport
        // failure as WebException, so on failure nothing is returned.
        object[] results = this.Invoke("P_CHARACTER_ITEM_U", new object[] {
                    input});
        // With one return value and no out parameters, the response array has a single element at
        // index 0. The cast only restores the static type that the XML serializer built from the
        // declared return type.
        return ((o_character_equip_item_u)(results[0]));
    }
    
    /// <summary>
    /// Starts the same request and returns at once without waiting for the reply. The callback, if
    /// given, runs when the call completes, and asyncState comes back as IAsyncResult.AsyncState.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_ITEM_U(i_character_equip_item_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_ITEM_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Must receive the handle returned by BeginP_CHARACTER_ITEM_U. Without a matching End call,
    /// the result and any error of that request are never observed.
    /// </summary>
    public o_character_equip_item_u EndP_CHARACTER_ITEM_U(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running, and it rethrows any fault or transport
        // error here, on the caller of End, not inside the callback.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_equip_item_u)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState, which means this call cannot later be singled out with CancelAsync.
    /// </summary>
    public void P_CHARACTER_ITEM_UAsync(i_character_equip_item_u input) {
        this.P_CHARACTER_ITEM_UAsync(input, null);
    }
    
    public void P_CHARACTER_ITEM_UAsync(i_character_equip_item_u input, object userState) {
        // The completion delegate is created only on the first async call and kept in the field,
        // so later calls reuse one instance instead of allocating a new one each time.
        if ((this.P_CHARACTER_ITEM_UOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_UOperationCompleted);
        }
        // InvokeAsync captures the caller's SynchronizationContext, so a call started on a UI
        // thread has its completion handler run back on that thread. A non-null userState must
        // differ from that of every call still outstanding on this proxy, or InvokeAsync rejects
        // the call with an ArgumentException.
        this.InvokeAsync("P_CHARACTER_ITEM_U", new object[] {
                    input}, this.P_CHARACTER_ITEM_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ITEM_UOperationCompleted(object arg) {
        // With no subscriber to P_CHARACTER_ITEM_UCompleted, the result and any error of the call
        // are dropped without a trace.
        if ((this.P_CHARACTER_ITEM_UCompleted != null)) {
            // The base class posts InvokeCompletedEventArgs to this callback, so the cast matches
            // what InvokeAsync delivers.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are passed into the operation-specific args
            // so handlers get a typed result. Every async call of this operation raises this same
            // event, and handlers tell concurrent calls apart by UserState.
            this.P_CHARACTER_ITEM_UCompleted(this, new P_CHARACTER_ITEM_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same binding as the item operation above, but the action and wrapper element are
    /// P_CHARACTER_ITEM_SLOT_CU. Editing either string changes what the server receives, not just a
    /// label.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ITEM_SLOT_CU", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_item_slot_cu P_CHARACTER_ITEM_SLOT_CU(i_character_item_slot_cu input) {
        // A typo in this string is not caught by the compiler. Invoke fails at run time because it
        // cannot find a proxy method by that name.
        object[] results = this.Invoke("P_CHARACTER_ITEM_SLOT_CU", new object[] {
                    input});
        // The blocking call runs under the proxy's Timeout, which defaults to 100000 ms, so an
        // unanswered request throws a WebException after 100 seconds.
        return ((o_character_item_slot_cu)(results[0]));
    }
    
    /// <summary>
    /// Shares Url, Timeout, credentials and cookies with every other operation on this proxy
    /// instance, because all of them live on the base class.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_ITEM_SLOT_CU(i_character_item_slot_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_ITEM_SLOT_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Casting the one response element yields o_character_item_slot_cu. A fault raised by
    /// EndInvoke means that line is never reached.
    /// </summary>
    public o_character_item_slot_cu EndP_CHARACTER_ITEM_SLOT_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_item_slot_cu)(results[0]));
    }
    
    public void P_CHARACTER_ITEM_SLOT_CUAsync(i_character_item_slot_cu input) {
        // Convenience overload that forwards to the two-argument form with a null userState.
        this.P_CHARACTER_ITEM_SLOT_CUAsync(input, null);
    }
    
    public void P_CHARACTER_ITEM_SLOT_CUAsync(i_character_item_slot_cu input, object userState) {
        // This field is separate from the item operation's, so each operation gets its own handler
        // and raises only its own Completed event.
        if ((this.P_CHARACTER_ITEM_SLOT_CUOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_SLOT_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_SLOT_CUOperationCompleted);
        }
        // The slot request is queued and this method returns immediately. Any failure is reported
        // only through the Completed event's Error, not thrown here.
        this.InvokeAsync("P_CHARACTER_ITEM_SLOT_CU", new object[] {
                    input}, this.P_CHARACTER_ITEM_SLOT_CUOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ITEM_SLOT_CUOperationCompleted(object arg) {
        // If the event has no handlers, errors from the slot request go unnoticed, so callers that
        // need failures should subscribe before calling the Async method.
        if ((this.P_CHARACTER_ITEM_SLOT_CUCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Cancelled is true only when the call was stopped through CancelAsync with its
            // userState.
            this.P_CHARACTER_ITEM_SLOT_CUCompleted(this, new P_CHARACTER_ITEM_SLOT_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Wired to the P_CHARACTER_ITEM_SLOT_D action with the same literal, wrapped encoding and the
    /// same ShdValue header as the other slot call.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ITEM_SLOT_D", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_item_slot_d P_CHARACTER_ITEM_SLOT_D(i_character_item_slot_d input) {
        // The one-element object array mirrors the method's single parameter. Adding a parameter
        // would mean adding it here in the same position as in the signature.
        object[] results = this.Invoke("P_CHARACTER_ITEM_SLOT_D", new object[] {
                    input});
        // The typed result comes from index 0 of the deserialized response.
        return ((o_character_item_slot_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_ITEM_SLOT_D(i_character_item_slot_d input, System.AsyncCallback callback, object asyncState) {
        // Begin returns before any network reply, so the IAsyncResult must be kept to call
        // EndP_CHARACTER_ITEM_SLOT_D later.
        return this.BeginInvoke("P_CHARACTER_ITEM_SLOT_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// If the request is still in flight, calling End blocks the calling thread until it finishes.
    /// </summary>
    public o_character_item_slot_d EndP_CHARACTER_ITEM_SLOT_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_item_slot_d)(results[0]));
    }
    
    public void P_CHARACTER_ITEM_SLOT_DAsync(i_character_item_slot_d input) {
        this.P_CHARACTER_ITEM_SLOT_DAsync(input, null);
    }
    
    /// <summary>
    /// Both Async overloads end up here, so the delegate caching and the InvokeAsync call for this
    /// operation live only in this method.
    /// </summary>
    public void P_CHARACTER_ITEM_SLOT_DAsync(i_character_item_slot_d input, object userState) {
        if ((this.P_CHARACTER_ITEM_SLOT_DOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_SLOT_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_SLOT_DOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_ITEM_SLOT_D", new object[] {
                    input}, this.P_CHARACTER_ITEM_SLOT_DOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ITEM_SLOT_DOperationCompleted(object arg) {
        // Raising the event only when subscribers exist keeps a fire-and-forget call from throwing
        // a NullReferenceException on completion.
        if ((this.P_CHARACTER_ITEM_SLOT_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_ITEM_SLOT_DCompleted(this, new P_CHARACTER_ITEM_SLOT_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_CHARACTER_ITEM_BAG_U to the SOAP action of the same name. The response element is
    /// read from the response namespace given here.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ITEM_BAG_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_item_bag_u P_CHARACTER_ITEM_BAG_U(i_character_item_bag_u input) {
        // Sends the bag request synchronously. The caller's thread stays blocked for the full
        // round trip.
        object[] results = this.Invoke("P_CHARACTER_ITEM_BAG_U", new object[] {
                    input});
        return ((o_character_item_bag_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_ITEM_BAG_U(i_character_item_bag_u input, System.AsyncCallback callback, object asyncState) {
        // The callback and asyncState pass through untouched to BeginInvoke, which hands them back
        // when the request completes.
        return this.BeginInvoke("P_CHARACTER_ITEM_BAG_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// This End method rethrows a SoapException for a server fault, just like the blocking
    /// P_CHARACTER_ITEM_BAG_U.
    /// </summary>
    public o_character_item_bag_u EndP_CHARACTER_ITEM_BAG_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_item_bag_u)(results[0]));
    }
    
    public void P_CHARACTER_ITEM_BAG_UAsync(i_character_item_bag_u input) {
        this.P_CHARACTER_ITEM_BAG_UAsync(input, null);
    }
    
    public void P_CHARACTER_ITEM_BAG_UAsync(i_character_item_bag_u input, object userState) {
        // The null test runs only once per proxy instance in practice. After the first call, the
        // stored delegate is reused for every later bag request.
        if ((this.P_CHARACTER_ITEM_BAG_UOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_BAG_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_BAG_UOperationCompleted);
        }
        // Completion is routed through OnP_CHARACTER_ITEM_BAG_UOperationCompleted, which turns the
        // generic completion data into the bag-specific event.
        this.InvokeAsync("P_CHARACTER_ITEM_BAG_U", new object[] {
                    input}, this.P_CHARACTER_ITEM_BAG_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ITEM_BAG_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_ITEM_BAG_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The event's sender is this proxy, so one handler shared by several proxies can tell
            // them apart.
            this.P_CHARACTER_ITEM_BAG_UCompleted(this, new P_CHARACTER_ITEM_BAG_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// P_CHARACTER_ITEM_E exchanges i_character_equip_item_e and o_character_equip_item_e. The
    /// action string and the method name must stay identical for Invoke's lookup to succeed.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ITEM_E", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_equip_item_e P_CHARACTER_ITEM_E(i_character_equip_item_e input) {
        // Like every blocking call here, it runs on the calling thread, so calling it from a UI
        // thread freezes that thread until the reply or the timeout.
        object[] results = this.Invoke("P_CHARACTER_ITEM_E", new object[] {
                    input});
        return ((o_character_equip_item_e)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_ITEM_E(i_character_equip_item_e input, System.AsyncCallback callback, object asyncState) {
        // The asynchronous form of the same operation carries the same ShdValue header, because it
        // is resolved through the blocking method's attributes.
        return this.BeginInvoke("P_CHARACTER_ITEM_E", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_equip_item_e EndP_CHARACTER_ITEM_E(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Returns the typed response only after EndInvoke has succeeded. A failed request never
        // produces a partial object here.
        return ((o_character_equip_item_e)(results[0]));
    }
    
    public void P_CHARACTER_ITEM_EAsync(i_character_equip_item_e input) {
        this.P_CHARACTER_ITEM_EAsync(input, null);
    }
    
    public void P_CHARACTER_ITEM_EAsync(i_character_equip_item_e input, object userState) {
        // Lazily creates this operation's completion delegate, in the same way as for the other
        // operations.
        if ((this.P_CHARACTER_ITEM_EOperationCompleted == null)) {
            this.P_CHARACTER_ITEM_EOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ITEM_EOperationCompleted);
        }
        // InvokeAsync posts the completion back through the context captured at this point, not
        // through whichever thread the network reply arrives on.
        this.InvokeAsync("P_CHARACTER_ITEM_E", new object[] {
                    input}, this.P_CHARACTER_ITEM_EOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ITEM_EOperationCompleted(object arg) {
        if ((this.P_CHARACTER_ITEM_ECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Handlers of P_CHARACTER_ITEM_ECompleted should check Error before reading the
            // result, since Error is set when the request failed.
            this.P_CHARACTER_ITEM_ECompleted(this, new P_CHARACTER_ITEM_ECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// First of the all-out-war operations. It uses the same namespaces and the same ShdValue
    /// header as the item operations, so one proxy configuration serves both groups.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_RANKING_INFO_R", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_ranking_info_r P_GAME_ALL_OUT_WAR_RANKING_INFO_R(i_game_all_out_war_ranking_info_r input) {
        // Sends i_game_all_out_war_ranking_info_r and blocks until
        // o_game_all_out_war_ranking_info_r is returned or an exception is thrown.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_RANKING_INFO_R", new object[] {
                    input});
        return ((o_game_all_out_war_ranking_info_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_RANKING_INFO_R(i_game_all_out_war_ranking_info_r input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start of the ranking request. Each Begin call sends its own independent
        // HTTP request.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_RANKING_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Pair each BeginP_GAME_ALL_OUT_WAR_RANKING_INFO_R with exactly this End method. Passing a
    /// handle from another operation's Begin would cast its result to the wrong type.
    /// </summary>
    public o_game_all_out_war_ranking_info_r EndP_GAME_ALL_OUT_WAR_RANKING_INFO_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_all_out_war_ranking_info_r)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_RANKING_INFO_RAsync(i_game_all_out_war_ranking_info_r input) {
        this.P_GAME_ALL_OUT_WAR_RANKING_INFO_RAsync(input, null);
    }
    
    /// <summary>
    /// A non-null userState lets a caller later cancel only this ranking request through
    /// CancelAsync.
    /// </summary>
    public void P_GAME_ALL_OUT_WAR_RANKING_INFO_RAsync(i_game_all_out_war_ranking_info_r input, object userState) {
        if ((this.P_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted);
        }
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_RANKING_INFO_R", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted(object arg) {
        // Dispatch runs only when someone listens on P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompleted.
        if ((this.P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompleted(this, new P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_GAME_ALL_OUT_WAR_INFO_R with literal, wrapped serialization under the shared request
    /// and response namespaces.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_INFO_R", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_info_r P_GAME_ALL_OUT_WAR_INFO_R(i_game_all_out_war_info_r input) {
        // The input is wrapped as the sole element of the parameter array, matching the single
        // parameter of the declared signature.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_INFO_R", new object[] {
                    input});
        return ((o_game_all_out_war_info_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_INFO_R(i_game_all_out_war_info_r input, System.AsyncCallback callback, object asyncState) {
        // The non-blocking counterpart of P_GAME_ALL_OUT_WAR_INFO_R. It shares Url and header
        // state with all other calls on this proxy.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_all_out_war_info_r EndP_GAME_ALL_OUT_WAR_INFO_R(System.IAsyncResult asyncResult) {
        // EndInvoke turns a server fault into an exception thrown at this point, so this call
        // needs the same error handling as the blocking call.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_all_out_war_info_r)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_INFO_RAsync(i_game_all_out_war_info_r input) {
        this.P_GAME_ALL_OUT_WAR_INFO_RAsync(input, null);
    }
    
    public void P_GAME_ALL_OUT_WAR_INFO_RAsync(i_game_all_out_war_info_r input, object userState) {
        // Each operation keeps its own cached delegate field, so this one is independent of the
        // ranking delegate above.
        if ((this.P_GAME_ALL_OUT_WAR_INFO_ROperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_INFO_ROperationCompleted);
        }
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_INFO_R", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_INFO_ROperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_INFO_ROperationCompleted(object arg) {
        if ((this.P_GAME_ALL_OUT_WAR_INFO_RCompleted != null)) {
            // This cast cannot receive another operation's completion data, because only this
            // operation's InvokeAsync registers this handler.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ALL_OUT_WAR_INFO_RCompleted(this, new P_GAME_ALL_OUT_WAR_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D to the SOAP action of the same name and sends the
    /// ShdValue header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_refresh_char_d P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D(i_game_all_out_war_refresh_char_d input) {
        // Blocking call that returns o_game_all_out_war_refresh_char_d. The name string is what
        // Invoke uses to find this method's SOAP metadata.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D", new object[] {
                    input});
        return ((o_game_all_out_war_refresh_char_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_REFRESH_CHAR_D(i_game_all_out_war_refresh_char_d input, System.AsyncCallback callback, object asyncState) {
        // Starts the request and returns immediately. No result exists until
        // EndP_GAME_ALL_OUT_WAR_REFRESH_CHAR_D is called.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_all_out_war_refresh_char_d EndP_GAME_ALL_OUT_WAR_REFRESH_CHAR_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_all_out_war_refresh_char_d)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DAsync(i_game_all_out_war_refresh_char_d input) {
        // Starts the request with a null userState, so it cannot be cancelled by state later.
        this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DAsync(input, null);
    }
    
    public void P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DAsync(i_game_all_out_war_refresh_char_d input, object userState) {
        if ((this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted);
        }
        // Completion results go to P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompleted through the cached
        // handler.
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_REFRESH_CHAR_D", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted(object arg) {
        if ((this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args carry UserState through unchanged, so callers can match the
            // completion to the call that started it.
            this.P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompleted(this, new P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_GAME_ALL_OUT_WAR_START under the same namespaces and header as the other all-out-war
    /// calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_START", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_start P_GAME_ALL_OUT_WAR_START(i_game_all_out_war_start input) {
        // Synchronous call. If the server answers with a SOAP fault, a SoapException reaches the
        // caller and no o_game_all_out_war_start is produced.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_START", new object[] {
                    input});
        return ((o_game_all_out_war_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_START(i_game_all_out_war_start input, System.AsyncCallback callback, object asyncState) {
        // The returned IAsyncResult exposes asyncState, which lets the callback tell which start
        // request finished.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// End must run on the handle from BeginP_GAME_ALL_OUT_WAR_START to obtain the typed result.
    /// </summary>
    public o_game_all_out_war_start EndP_GAME_ALL_OUT_WAR_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_all_out_war_start)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_STARTAsync(i_game_all_out_war_start input) {
        this.P_GAME_ALL_OUT_WAR_STARTAsync(input, null);
    }
    
    public void P_GAME_ALL_OUT_WAR_STARTAsync(i_game_all_out_war_start input, object userState) {
        // Creates the shared completion delegate for start requests on first use.
        if ((this.P_GAME_ALL_OUT_WAR_STARTOperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_START", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_STARTOperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_ALL_OUT_WAR_STARTCompleted != null)) {
            // Completion data from the base class is unpacked here and re-raised as the typed
            // start event.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ALL_OUT_WAR_STARTCompleted(this, new P_GAME_ALL_OUT_WAR_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_GAME_ALL_OUT_WAR_END. The action string must equal the method name for Invoke's
    /// lookup.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_END", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_end P_GAME_ALL_OUT_WAR_END(i_game_all_out_war_end input) {
        // Blocks for the round trip and returns the response built from the reply's first element.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_END", new object[] {
                    input});
        return ((o_game_all_out_war_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_END(i_game_all_out_war_end input, System.AsyncCallback callback, object asyncState) {
        // Begin form of the end request. The callback runs once when the request finishes.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_all_out_war_end EndP_GAME_ALL_OUT_WAR_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Casts the single response element to o_game_all_out_war_end.
        return ((o_game_all_out_war_end)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_ENDAsync(i_game_all_out_war_end input) {
        this.P_GAME_ALL_OUT_WAR_ENDAsync(input, null);
    }
    
    public void P_GAME_ALL_OUT_WAR_ENDAsync(i_game_all_out_war_end input, object userState) {
        // Same first-use caching of the completion delegate as for the other operations.
        if ((this.P_GAME_ALL_OUT_WAR_ENDOperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_END", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_ENDOperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_ALL_OUT_WAR_ENDCompleted != null)) {
            // Skips creating the event args when no handler is attached.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ALL_OUT_WAR_ENDCompleted(this, new P_GAME_ALL_OUT_WAR_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_GAME_ALL_OUT_WAR_REWARD with the same literal, wrapped layout and ShdValue header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_ALL_OUT_WAR_REWARD", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_all_out_war_reward P_GAME_ALL_OUT_WAR_REWARD(i_game_all_out_war_reward input) {
        // Sends the reward request and waits. Timeout and transport errors surface as
        // WebException.
        object[] results = this.Invoke("P_GAME_ALL_OUT_WAR_REWARD", new object[] {
                    input});
        return ((o_game_all_out_war_reward)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ALL_OUT_WAR_REWARD(i_game_all_out_war_reward input, System.AsyncCallback callback, object asyncState) {
        // Queues the reward request without blocking. Errors are deferred to
        // EndP_GAME_ALL_OUT_WAR_REWARD.
        return this.BeginInvoke("P_GAME_ALL_OUT_WAR_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_all_out_war_reward EndP_GAME_ALL_OUT_WAR_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Returns the typed reward result once EndInvoke has succeeded.
        return ((o_game_all_out_war_reward)(results[0]));
    }
    
    public void P_GAME_ALL_OUT_WAR_REWARDAsync(i_game_all_out_war_reward input) {
        this.P_GAME_ALL_OUT_WAR_REWARDAsync(input, null);
    }
    
    public void P_GAME_ALL_OUT_WAR_REWARDAsync(i_game_all_out_war_reward input, object userState) {
        // The reward completion delegate is built once and then reused.
        if ((this.P_GAME_ALL_OUT_WAR_REWARDOperationCompleted == null)) {
            this.P_GAME_ALL_OUT_WAR_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ALL_OUT_WAR_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ALL_OUT_WAR_REWARD", new object[] {
                    input}, this.P_GAME_ALL_OUT_WAR_REWARDOperationCompleted, userState);
    }
    
    private void OnP_GAME_ALL_OUT_WAR_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_ALL_OUT_WAR_REWARDCompleted != null)) {
            // A failed or cancelled reward call still reaches subscribers, with Error or Cancelled
            // set in place of a usable result.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ALL_OUT_WAR_REWARDCompleted(this, new P_GAME_ALL_OUT_WAR_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binds P_CHARACTER_TRANING_R under the same namespaces and ShdValue header as the operations
    /// above.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_TRANING_R", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_traning_r P_CHARACTER_TRANING_R(i_character_traning_r input) {
        // This operation is offered in this file only as a blocking call, so every use ties up the
        // calling thread for the full round trip.
        object[] results = this.Invoke("P_CHARACTER_TRANING_R", new object[] {
                    input});
        // The response element at index 0 is cast to o_character_traning_r.
        return ((o_character_traning_r)(results[0]));
    }
}

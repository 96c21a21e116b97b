/*
 * Exposes a set of clan and clanner operations of a remote SOAP service through a
 * SoapHttpClientProtocol client, each offered in three calling styles that share one pipeline. The
 * synchronous method, the Begin/End pair and the event-based Async overloads all wrap the single
 * input object in a one-element array and pass it to the base class with the operation name. That
 * name must match the attributed method. The reply comes back as an object array whose first
 * element is cast to the operation's output type. Event-based calls share a lazily created
 * SendOrPostCallback per operation, which unpacks InvokeCompletedEventArgs and raises the matching
 * Completed event, and every call carries the ShdValue member as a SOAP header.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Event-based overload with a caller token. userState comes back unchanged in the completion
    /// event args, so a handler can tell concurrent calls apart, and it is also the key that
    /// CancelAsync uses to cancel this call.
    /// </summary>
    public void P_CLANNER_CHANGE_MASTERAsync(i_clanner_change_master input, object userState) {
        // The completion delegate is built on the first call only and kept in the field, so every
        // later call of this operation reuses the same instance.
        if ((this.P_CLANNER_CHANGE_MASTEROperationCompleted == null)) {
            this.P_CLANNER_CHANGE_MASTEROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_CHANGE_MASTEROperationCompleted);
        }
        // InvokeAsync returns at once. The reply, an error or a cancellation later reaches the
        // delegate through the synchronization context captured when this call was made.
        this.InvokeAsync("P_CLANNER_CHANGE_MASTER", new object[] {
                    input}, this.P_CLANNER_CHANGE_MASTEROperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the base class's InvokeCompletedEventArgs as a plain object and republishes it as
    /// this operation's own typed event args.
    /// </summary>
    private void OnP_CLANNER_CHANGE_MASTEROperationCompleted(object arg) {
        // With no subscriber the outcome, including any Error, is dropped without notice.
        if ((this.P_CLANNER_CHANGE_MASTERCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded exactly as received, with this
            // client as sender.
            this.P_CLANNER_CHANGE_MASTERCompleted(this, new P_CLANNER_CHANGE_MASTERCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ShdValue names a member of this class, and whatever it holds at call time is written into
    /// the request's SOAP header. With Literal use and Wrapped style, the body element takes this
    /// method's name and its child element takes the parameter name input, so renaming either
    /// changes what the service receives.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_CHANGE_MASTER_DIVE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_change_master_dive P_CLANNER_CHANGE_MASTER_DIVE(i_clanner_change_master_dive input) {
        // The string must equal this method's name because the base class looks up the attribute
        // metadata by that name. The Begin and Async variants pass the same string to reach this
        // same definition.
        object[] results = this.Invoke("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input});
        // results[0] holds the deserialized return value. A SOAP fault or transport failure is
        // raised as an exception from Invoke before this cast is reached.
        return ((o_clanner_change_master_dive)(results[0]));
    }
    
    /// <summary>
    /// Starts the same call without blocking. callback runs when the reply arrives, and asyncState
    /// is exposed on the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_CHANGE_MASTER_DIVE(i_clanner_change_master_dive input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Takes the IAsyncResult returned by BeginP_CLANNER_CHANGE_MASTER_DIVE. EndInvoke waits for
    /// that call to finish and rethrows any error it met, so failures on the Begin path surface
    /// here.
    /// </summary>
    public o_clanner_change_master_dive EndP_CLANNER_CHANGE_MASTER_DIVE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Same unpacking as the synchronous form: one return value at index zero, typed as
        // o_clanner_change_master_dive.
        return ((o_clanner_change_master_dive)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState, so calls made through this overload cannot be told apart by state
    /// in the completion handler.
    /// </summary>
    public void P_CLANNER_CHANGE_MASTER_DIVEAsync(i_clanner_change_master_dive input) {
        this.P_CLANNER_CHANGE_MASTER_DIVEAsync(input, null);
    }
    
    /// <summary>
    /// Binds this operation to its own completion field and handler, so its results never reach
    /// another operation's Completed event.
    /// </summary>
    public void P_CLANNER_CHANGE_MASTER_DIVEAsync(i_clanner_change_master_dive input, object userState) {
        if ((this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted == null)) {
            this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_CHANGE_MASTER_DIVEOperationCompleted);
        }
        // The operation string selects the _DIVE definition above, including its header and wire
        // settings.
        this.InvokeAsync("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input}, this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLANNER_CHANGE_MASTER_DIVECompleted with the outcome wrapped in
    /// P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs, but only when a subscriber exists.
    /// </summary>
    private void OnP_CLANNER_CHANGE_MASTER_DIVEOperationCompleted(object arg) {
        if ((this.P_CLANNER_CHANGE_MASTER_DIVECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_CHANGE_MASTER_DIVECompleted(this, new P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same header and wrapped literal rules as the other operations. The SOAP action and
    /// namespaces come from the attribute, while the request element name comes from the method
    /// name.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_SUBMASTER_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_submaster_u P_CLANNER_SUBMASTER_U(i_clanner_submaster_u input) {
        // Blocks the calling thread until the response has been received and parsed. The Begin and
        // Async forms avoid that wait.
        object[] results = this.Invoke("P_CLANNER_SUBMASTER_U", new object[] {
                    input});
        // The cast to o_clanner_submaster_u relies on the reply deserializing to the method's
        // declared return type.
        return ((o_clanner_submaster_u)(results[0]));
    }
    
    /// <summary>
    /// Each Begin call pairs with one EndP_CLANNER_SUBMASTER_U call, which collects its result or
    /// its exception.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_SUBMASTER_U(i_clanner_submaster_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_SUBMASTER_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Calling this before the operation completes makes EndInvoke wait for it.
    /// </summary>
    public o_clanner_submaster_u EndP_CLANNER_SUBMASTER_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_submaster_u)(results[0]));
    }
    
    /// <summary>
    /// Convenience form that forwards with a null userState.
    /// </summary>
    public void P_CLANNER_SUBMASTER_UAsync(i_clanner_submaster_u input) {
        this.P_CLANNER_SUBMASTER_UAsync(input, null);
    }
    
    /// <summary>
    /// The completion field is checked on every call but assigned only once.
    /// </summary>
    public void P_CLANNER_SUBMASTER_UAsync(i_clanner_submaster_u input, object userState) {
        if ((this.P_CLANNER_SUBMASTER_UOperationCompleted == null)) {
            this.P_CLANNER_SUBMASTER_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_SUBMASTER_UOperationCompleted);
        }
        // The single input is wrapped in a one-element array to match the method's one parameter.
        this.InvokeAsync("P_CLANNER_SUBMASTER_U", new object[] {
                    input}, this.P_CLANNER_SUBMASTER_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the captured context once the call ends, and converts the base args into
    /// P_CLANNER_SUBMASTER_UCompletedEventArgs.
    /// </summary>
    private void OnP_CLANNER_SUBMASTER_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_SUBMASTER_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_SUBMASTER_UCompleted(this, new P_CLANNER_SUBMASTER_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ShdValue is sent with this call as well, so changing that member between calls changes the
    /// header of the next request.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_KICK", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_kick P_CLANNER_KICK(i_clanner_kick input) {
        // Operation name and parameter order must stay in step with the signature of
        // P_CLANNER_KICK, since the base class serializes the array against it.
        object[] results = this.Invoke("P_CLANNER_KICK", new object[] {
                    input});
        // The returned o_clanner_kick is whatever the service sent back; this method does not
        // inspect it.
        return ((o_clanner_kick)(results[0]));
    }
    
    /// <summary>
    /// Begin form of P_CLANNER_KICK; asyncState is passed through untouched for the caller's own
    /// use.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_KICK(i_clanner_kick input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_KICK", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Any SOAP fault from the kick call is thrown here rather than from the Begin call.
    /// </summary>
    public o_clanner_kick EndP_CLANNER_KICK(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_kick)(results[0]));
    }
    
    /// <summary>
    /// Event-based call without a token; subscribe to P_CLANNER_KICKCompleted before calling, or
    /// the result is lost.
    /// </summary>
    public void P_CLANNER_KICKAsync(i_clanner_kick input) {
        this.P_CLANNER_KICKAsync(input, null);
    }
    
    /// <summary>
    /// Lazy delegate setup, then a non-blocking dispatch of P_CLANNER_KICK.
    /// </summary>
    public void P_CLANNER_KICKAsync(i_clanner_kick input, object userState) {
        if ((this.P_CLANNER_KICKOperationCompleted == null)) {
            this.P_CLANNER_KICKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_KICKOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_KICK", new object[] {
                    input}, this.P_CLANNER_KICKOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the outcome to P_CLANNER_KICKCompleted subscribers, if there are any.
    /// </summary>
    private void OnP_CLANNER_KICKOperationCompleted(object arg) {
        if ((this.P_CLANNER_KICKCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_KICKCompleted(this, new P_CLANNER_KICKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Read operation sharing the same ShdValue header and wrapped literal request shape.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_READ_ALL", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_read_all P_CLANNER_READ_ALL(i_clanner_read_all input) {
        // The request carries only the i_clanner_read_all object, so every filter or key has to be
        // set on that object beforehand.
        object[] results = this.Invoke("P_CLANNER_READ_ALL", new object[] {
                    input});
        // The whole reply arrives as one o_clanner_read_all object at index zero.
        return ((o_clanner_read_all)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start; pair it with EndP_CLANNER_READ_ALL.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_READ_ALL(i_clanner_read_all input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_READ_ALL", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the read to finish and returns its typed result, or rethrows its error.
    /// </summary>
    public o_clanner_read_all EndP_CLANNER_READ_ALL(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_read_all)(results[0]));
    }
    
    /// <summary>
    /// Null-token form of the event-based read.
    /// </summary>
    public void P_CLANNER_READ_ALLAsync(i_clanner_read_all input) {
        this.P_CLANNER_READ_ALLAsync(input, null);
    }
    
    /// <summary>
    /// Reuses one SendOrPostCallback for all event-based reads of this operation.
    /// </summary>
    public void P_CLANNER_READ_ALLAsync(i_clanner_read_all input, object userState) {
        if ((this.P_CLANNER_READ_ALLOperationCompleted == null)) {
            this.P_CLANNER_READ_ALLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_READ_ALLOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_READ_ALL", new object[] {
                    input}, this.P_CLANNER_READ_ALLOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the completed read into P_CLANNER_READ_ALLCompletedEventArgs for subscribers.
    /// </summary>
    private void OnP_CLANNER_READ_ALLOperationCompleted(object arg) {
        if ((this.P_CLANNER_READ_ALLCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_READ_ALLCompleted(this, new P_CLANNER_READ_ALLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Write operation with the same header and SOAP binding settings as its neighbours.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_MESSAGE_UPDATE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_message_update P_CLANNER_MESSAGE_UPDATE(i_clanner_message_update input) {
        // The message content travels inside i_clanner_message_update, which is the only argument
        // sent.
        object[] results = this.Invoke("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input});
        // The o_clanner_message_update reply is returned as-is for the caller to check.
        return ((o_clanner_message_update)(results[0]));
    }
    
    /// <summary>
    /// Starts the update without blocking; callback receives the IAsyncResult to pass to the End
    /// method.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_MESSAGE_UPDATE(i_clanner_message_update input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any failure of the update and otherwise returns its typed reply.
    /// </summary>
    public o_clanner_message_update EndP_CLANNER_MESSAGE_UPDATE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_message_update)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void P_CLANNER_MESSAGE_UPDATEAsync(i_clanner_message_update input) {
        this.P_CLANNER_MESSAGE_UPDATEAsync(input, null);
    }
    
    /// <summary>
    /// Same lazy completion setup as the other Async overloads, keyed to P_CLANNER_MESSAGE_UPDATE.
    /// </summary>
    public void P_CLANNER_MESSAGE_UPDATEAsync(i_clanner_message_update input, object userState) {
        if ((this.P_CLANNER_MESSAGE_UPDATEOperationCompleted == null)) {
            this.P_CLANNER_MESSAGE_UPDATEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_MESSAGE_UPDATEOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input}, this.P_CLANNER_MESSAGE_UPDATEOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLANNER_MESSAGE_UPDATECompleted; Cancelled is true when the call was cancelled
    /// through its userState.
    /// </summary>
    private void OnP_CLANNER_MESSAGE_UPDATEOperationCompleted(object arg) {
        if ((this.P_CLANNER_MESSAGE_UPDATECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_MESSAGE_UPDATECompleted(this, new P_CLANNER_MESSAGE_UPDATECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// P_CLANNER_INFO_U and the following P_CLAN_INFO_U are separate operations whose names differ
    /// only by NNER, so the name string in each body must be matched with care.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_INFO_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_info_u P_CLANNER_INFO_U(i_clanner_info_u input) {
        // Selects the P_CLANNER_INFO_U definition; this name must not be swapped with
        // P_CLAN_INFO_U.
        object[] results = this.Invoke("P_CLANNER_INFO_U", new object[] {
                    input});
        // Returns the typed o_clanner_info_u reply.
        return ((o_clanner_info_u)(results[0]));
    }
    
    /// <summary>
    /// Begin form; the IAsyncResult it returns is the only handle for collecting the reply.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_INFO_U(i_clanner_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes P_CLANNER_INFO_U and rethrows any error.
    /// </summary>
    public o_clanner_info_u EndP_CLANNER_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_info_u)(results[0]));
    }
    
    /// <summary>
    /// Null-token event-based call.
    /// </summary>
    public void P_CLANNER_INFO_UAsync(i_clanner_info_u input) {
        this.P_CLANNER_INFO_UAsync(input, null);
    }
    
    /// <summary>
    /// Lazily wires P_CLANNER_INFO_UOperationCompleted before dispatching.
    /// </summary>
    public void P_CLANNER_INFO_UAsync(i_clanner_info_u input, object userState) {
        if ((this.P_CLANNER_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_INFO_U", new object[] {
                    input}, this.P_CLANNER_INFO_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the base args into P_CLANNER_INFO_UCompletedEventArgs for
    /// P_CLANNER_INFO_UCompleted.
    /// </summary>
    private void OnP_CLANNER_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_INFO_UCompleted(this, new P_CLANNER_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Clan-level operation, distinct from the clanner one above, though it shares the same header
    /// and binding.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_INFO_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_info_u P_CLAN_INFO_U(i_clan_info_u input) {
        // The operation name P_CLAN_INFO_U also decides the request element name under the wrapped
        // style.
        object[] results = this.Invoke("P_CLAN_INFO_U", new object[] {
                    input});
        // Typed as o_clan_info_u, not o_clanner_info_u.
        return ((o_clan_info_u)(results[0]));
    }
    
    /// <summary>
    /// Begin form for the clan-level update.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_INFO_U(i_clan_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for P_CLAN_INFO_U and returns its reply or rethrows its error.
    /// </summary>
    public o_clan_info_u EndP_CLAN_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_info_u)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void P_CLAN_INFO_UAsync(i_clan_info_u input) {
        this.P_CLAN_INFO_UAsync(input, null);
    }
    
    /// <summary>
    /// One cached completion delegate per operation, separate from the clanner one.
    /// </summary>
    public void P_CLAN_INFO_UAsync(i_clan_info_u input, object userState) {
        if ((this.P_CLAN_INFO_UOperationCompleted == null)) {
            this.P_CLAN_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_INFO_U", new object[] {
                    input}, this.P_CLAN_INFO_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Publishes the outcome on P_CLAN_INFO_UCompleted only when a handler is attached.
    /// </summary>
    private void OnP_CLAN_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLAN_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_INFO_UCompleted(this, new P_CLAN_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Read operation for P_CLANNER_GAME_PLAY_BOARD_R with the shared header and binding.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_GAME_PLAY_BOARD_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_game_play_board_r P_CLANNER_GAME_PLAY_BOARD_R(i_clanner_game_play_board_r input) {
        // Sends the single i_clanner_game_play_board_r argument under this operation name.
        object[] results = this.Invoke("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input});
        // The board data comes back as one o_clanner_game_play_board_r object.
        return ((o_clanner_game_play_board_r)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start of the board read.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_GAME_PLAY_BOARD_R(i_clanner_game_play_board_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Collects the board read begun by BeginP_CLANNER_GAME_PLAY_BOARD_R.
    /// </summary>
    public o_clanner_game_play_board_r EndP_CLANNER_GAME_PLAY_BOARD_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_game_play_board_r)(results[0]));
    }
    
    /// <summary>
    /// Null-token convenience form.
    /// </summary>
    public void P_CLANNER_GAME_PLAY_BOARD_RAsync(i_clanner_game_play_board_r input) {
        this.P_CLANNER_GAME_PLAY_BOARD_RAsync(input, null);
    }
    
    /// <summary>
    /// Lazy completion delegate, then dispatch.
    /// </summary>
    public void P_CLANNER_GAME_PLAY_BOARD_RAsync(i_clanner_game_play_board_r input, object userState) {
        if ((this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted == null)) {
            this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_GAME_PLAY_BOARD_ROperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input}, this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Hands the board result to P_CLANNER_GAME_PLAY_BOARD_RCompleted subscribers.
    /// </summary>
    private void OnP_CLANNER_GAME_PLAY_BOARD_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_GAME_PLAY_BOARD_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_GAME_PLAY_BOARD_RCompleted(this, new P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// P_CLAN_TOWER_START, P_CLAN_TOWER_END and P_CLAN_TOWER_REWARD are separate remote calls; this
    /// client sends each one independently and keeps no state between them.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_TOWER_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_tower_start P_CLAN_TOWER_START(i_clan_tower_start input) {
        // Synchronous start call; it returns only after the service has answered.
        object[] results = this.Invoke("P_CLAN_TOWER_START", new object[] {
                    input});
        // Returns the o_clan_tower_start reply unchanged.
        return ((o_clan_tower_start)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the start call.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_TOWER_START(i_clan_tower_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any fault from the start call, otherwise returns its reply.
    /// </summary>
    public o_clan_tower_start EndP_CLAN_TOWER_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_tower_start)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void P_CLAN_TOWER_STARTAsync(i_clan_tower_start input) {
        this.P_CLAN_TOWER_STARTAsync(input, null);
    }
    
    /// <summary>
    /// Each tower operation keeps its own completion field, so their events never cross.
    /// </summary>
    public void P_CLAN_TOWER_STARTAsync(i_clan_tower_start input, object userState) {
        if ((this.P_CLAN_TOWER_STARTOperationCompleted == null)) {
            this.P_CLAN_TOWER_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_STARTOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_START", new object[] {
                    input}, this.P_CLAN_TOWER_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLAN_TOWER_STARTCompleted with the typed outcome.
    /// </summary>
    private void OnP_CLAN_TOWER_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_STARTCompleted(this, new P_CLAN_TOWER_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// End-of-tower operation with the same header and binding.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_TOWER_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_tower_end P_CLAN_TOWER_END(i_clan_tower_end input) {
        // Sends i_clan_tower_end under the name P_CLAN_TOWER_END.
        object[] results = this.Invoke("P_CLAN_TOWER_END", new object[] {
                    input});
        // Returns the o_clan_tower_end reply.
        return ((o_clan_tower_end)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start of the end call.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_TOWER_END(i_clan_tower_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for and unpacks the end call.
    /// </summary>
    public o_clan_tower_end EndP_CLAN_TOWER_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_tower_end)(results[0]));
    }
    
    /// <summary>
    /// Null-token form.
    /// </summary>
    public void P_CLAN_TOWER_ENDAsync(i_clan_tower_end input) {
        this.P_CLAN_TOWER_ENDAsync(input, null);
    }
    
    /// <summary>
    /// Lazy completion delegate for the end call.
    /// </summary>
    public void P_CLAN_TOWER_ENDAsync(i_clan_tower_end input, object userState) {
        if ((this.P_CLAN_TOWER_ENDOperationCompleted == null)) {
            this.P_CLAN_TOWER_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_ENDOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_END", new object[] {
                    input}, this.P_CLAN_TOWER_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Publishes to P_CLAN_TOWER_ENDCompleted if subscribed.
    /// </summary>
    private void OnP_CLAN_TOWER_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_ENDCompleted(this, new P_CLAN_TOWER_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// This operation uses the i_game_round_reward_v19 and o_game_round_reward_v19 types instead of
    /// clan-specific ones. The operation name string, not the parameter type, decides which remote
    /// procedure is called.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLAN_TOWER_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_CLAN_TOWER_REWARD(i_game_round_reward_v19 input) {
        // The same input type under a different operation name would reach a different remote
        // call, so this string is what ties the request to P_CLAN_TOWER_REWARD.
        object[] results = this.Invoke("P_CLAN_TOWER_REWARD", new object[] {
                    input});
        // The reply is typed as o_game_round_reward_v19.
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the tower reward call.
    /// </summary>
    public System.IAsyncResult BeginP_CLAN_TOWER_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Collects the tower reward reply or rethrows its error.
    /// </summary>
    public o_game_round_reward_v19 EndP_CLAN_TOWER_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void P_CLAN_TOWER_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_CLAN_TOWER_REWARDAsync(input, null);
    }
    
    /// <summary>
    /// Lazy completion delegate for the reward call.
    /// </summary>
    public void P_CLAN_TOWER_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_CLAN_TOWER_REWARDOperationCompleted == null)) {
            this.P_CLAN_TOWER_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_REWARD", new object[] {
                    input}, this.P_CLAN_TOWER_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CLAN_TOWER_REWARDCompleted through P_CLAN_TOWER_REWARDCompletedEventArgs.
    /// </summary>
    private void OnP_CLAN_TOWER_REWARDOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_REWARDCompleted(this, new P_CLAN_TOWER_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Operation with its own i_clanner_tower_reward_info_u and o_clanner_tower_reward_info_u
    /// types; header and binding match the rest.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CLANNER_TOWER_REWARD_INFO_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_tower_reward_info_u P_CLANNER_TOWER_REWARD_INFO_U(i_clanner_tower_reward_info_u input) {
        // Sends the request under P_CLANNER_TOWER_REWARD_INFO_U.
        object[] results = this.Invoke("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input});
        // Returns the typed reply at index zero.
        return ((o_clanner_tower_reward_info_u)(results[0]));
    }
    
    /// <summary>
    /// Begin form; pair it with EndP_CLANNER_TOWER_REWARD_INFO_U.
    /// </summary>
    public System.IAsyncResult BeginP_CLANNER_TOWER_REWARD_INFO_U(i_clanner_tower_reward_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the call and rethrows any failure.
    /// </summary>
    public o_clanner_tower_reward_info_u EndP_CLANNER_TOWER_REWARD_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_tower_reward_info_u)(results[0]));
    }
    
    /// <summary>
    /// Null-token event-based form.
    /// </summary>
    public void P_CLANNER_TOWER_REWARD_INFO_UAsync(i_clanner_tower_reward_info_u input) {
        this.P_CLANNER_TOWER_REWARD_INFO_UAsync(input, null);
    }
    
    /// <summary>
    /// Wires P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted to
    /// OnP_CLANNER_TOWER_REWARD_INFO_UOperationCompleted on first use, then dispatches without
    /// blocking.
    /// </summary>
    public void P_CLANNER_TOWER_REWARD_INFO_UAsync(i_clanner_tower_reward_info_u input, object userState) {
        if ((this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_TOWER_REWARD_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input}, this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted, userState);
    }
}

#pragma warning restore 1591

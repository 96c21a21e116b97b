/*
 * Client-side proxy methods for a SOAP web service, built on SoapHttpClientProtocol, where each
 * remote operation is reached by passing its name string to the base class's Invoke, BeginInvoke
 * or InvokeAsync. Most operations come in three shapes: a blocking call that returns element 0 of
 * the result array cast to the output type, a Begin/End pair for the IAsyncResult pattern, and a
 * pair of event-based Async overloads. The event-based path creates one SendOrPostCallback per
 * operation on first use and keeps it in a field. Completion goes through a private
 * On...OperationCompleted method, which wraps the base results in a typed event-args object and
 * raises the matching handler. Attributed methods send the ShdValue member as a SOAP header and
 * use wrapped, literal document encoding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Game : SoapHttpClientProtocol
{
    // Methods
    public void P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem)
    {
        // Passes null as userState, so this call has no token that CancelAsync could use to single
        // it out, and the completed event reports a null UserState.
        this.P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem, null);
    }

    /// <summary>
    /// userState travels unchanged to the completion event args, so a caller can tell overlapping
    /// calls of this operation apart.
    /// </summary>
    public void P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem, object userState)
    {
        // The callback delegate is built only on the first async call and then reused from the
        // field for every later call of this operation.
        if(this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted == null)
        {
            // InvokeAsync posts this delegate back through the synchronization context captured
            // when the call starts, so the completion method normally runs in the caller's
            // context, such as a UI thread, rather than on a network thread.
            this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REWARD_BYGEMOperationCompleted);
        }
        // The name string must match the server's operation name; the one-element array holds the
        // request object, which the base class serializes as the wrapped request body.
        base.InvokeAsync("P_GAME_ROUND_REWARD_BYGEM", new object[] { i_game_round_reward_bygem }, this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted, userState);
    }

    /// <summary>
    /// arg is the InvokeCompletedEventArgs that InvokeAsync hands to the callback; it carries the
    /// results array, any exception, the cancel flag and the caller's userState.
    /// </summary>
    private void OnP_GAME_ROUND_REWARD_BYGEMOperationCompleted(object arg)
    {
        // With no subscriber attached, the response and any Error are dropped without notice, so a
        // caller must subscribe before starting the call. This operation's event is named
        // P_GAME_ROUND_REWARD_BYGEMCompleted, without the Handler suffix the other events here
        // carry.
        if(this.P_GAME_ROUND_REWARD_BYGEMCompleted != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // Results, Error, Cancelled and UserState are copied as they stand into the typed
            // args; when Error is set or Cancelled is true, the results array holds no usable
            // response.
            this.P_GAME_ROUND_REWARD_BYGEMCompleted(this, new P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// SoapHeader makes the proxy serialize the ShdValue member into the header of each request for
    /// this method. SoapDocumentMethod fixes the SoapAction, the request and response namespaces,
    /// and a literal, wrapped body whose element takes the method's name.
    /// </summary>
    [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_LEVELEXP_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_levelexp_u P_CHARACTER_LEVELEXP_U(i_character_levelexp_u input)
    {
        // Invoke blocks the calling thread until the response arrives; a SOAP fault from the
        // server surfaces here as an exception rather than as a return value.
        object[] results = base.Invoke("P_CHARACTER_LEVELEXP_U", new object[] { input });
        // In a wrapped response, element 0 is the single return value; the cast throws
        // InvalidCastException if the deserialized object is of another type.
        return (o_character_levelexp_u)results[0];
    }

    /// <summary>
    /// Sends the same request as P_CHARACTER_LEVELEXP_U without blocking; callback runs once the
    /// response is ready, and asyncState is exposed on the returned IAsyncResult.
    /// </summary>
    public IAsyncResult BeginP_CHARACTER_LEVELEXP_U(i_character_levelexp_u input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_CHARACTER_LEVELEXP_U", new object[] { input }, callback, asyncState);
    }

    /// <summary>
    /// Must receive the IAsyncResult that BeginP_CHARACTER_LEVELEXP_U returned; it waits if the
    /// call is still running and rethrows any failure from the request.
    /// </summary>
    public o_character_levelexp_u EndP_CHARACTER_LEVELEXP_U(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        // The same cast as the blocking form, so both paths yield an o_character_levelexp_u.
        return (o_character_levelexp_u)results[0];
    }

    public void P_CHARACTER_LEVELEXP_UAsync(i_character_levelexp_u input)
    {
        // Forwards with a null userState; the completed handler still fires, but it cannot be
        // matched to this call by state.
        this.P_CHARACTER_LEVELEXP_UAsync(input, null);
    }

    public void P_CHARACTER_LEVELEXP_UAsync(i_character_levelexp_u input, object userState)
    {
        // The delegate is created only when the field is still null, so repeated calls share one
        // instance.
        if(this.P_CHARACTER_LEVELEXP_UOperationCompleted == null)
        {
            this.P_CHARACTER_LEVELEXP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_LEVELEXP_UOperationCompleted);
        }
        // Starts the same request as the blocking P_CHARACTER_LEVELEXP_U and returns at once; the
        // outcome comes back only through P_CHARACTER_LEVELEXP_UCompletedHandler.
        base.InvokeAsync("P_CHARACTER_LEVELEXP_U", new object[] { input }, this.P_CHARACTER_LEVELEXP_UOperationCompleted, userState);
    }

    private void OnP_CHARACTER_LEVELEXP_UOperationCompleted(object arg)
    {
        // If nothing is subscribed to P_CHARACTER_LEVELEXP_UCompletedHandler, the finished call,
        // including any error, is discarded.
        if(this.P_CHARACTER_LEVELEXP_UCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // The sender is this proxy instance, so a handler shared by several proxies can tell
            // which one completed.
            this.P_CHARACTER_LEVELEXP_UCompletedHandler(this, new P_CHARACTER_LEVELEXP_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// The attribute order is reversed from the one above, but the effect is the same: the ShdValue
    /// header plus wrapped, literal document encoding.
    /// </summary>
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_TRANSCENDENCE_UD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_character_transcendence_ud P_CHARACTER_TRANSCENDENCE_UD(i_character_transcendence_ud input)
    {
        object[] results = base.Invoke("P_CHARACTER_TRANSCENDENCE_UD", new object[] { input });
        // Element 0 is read as o_character_transcendence_ud, the response type paired with
        // i_character_transcendence_ud.
        return (o_character_transcendence_ud)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_TRANSCENDENCE_UD(i_character_transcendence_ud input, AsyncCallback callback, object asyncState)
    {
        // asyncState is handed back on the IAsyncResult, and the request itself is the
        // single-element array, as in the blocking form.
        return base.BeginInvoke("P_CHARACTER_TRANSCENDENCE_UD", new object[] { input }, callback, asyncState);
    }

    public o_character_transcendence_ud EndP_CHARACTER_TRANSCENDENCE_UD(IAsyncResult asyncResult)
    {
        // EndInvoke collects the results of the call started by BeginP_CHARACTER_TRANSCENDENCE_UD
        // and rethrows an exception the request raised.
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_transcendence_ud)results[0];
    }

    public void P_CHARACTER_TRANSCENDENCE_UDAsync(i_character_transcendence_ud input)
    {
        this.P_CHARACTER_TRANSCENDENCE_UDAsync(input, null);
    }

    public void P_CHARACTER_TRANSCENDENCE_UDAsync(i_character_transcendence_ud input, object userState)
    {
        // Lazily creates and caches the transcendence completion delegate, shared by every later
        // async call of this operation.
        if(this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted == null)
        {
            this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_TRANSCENDENCE_UDOperationCompleted);
        }
        base.InvokeAsync("P_CHARACTER_TRANSCENDENCE_UD", new object[] { input }, this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted, userState);
    }

    private void OnP_CHARACTER_TRANSCENDENCE_UDOperationCompleted(object arg)
    {
        // A completed transcendence call only reaches callers subscribed to
        // P_CHARACTER_TRANSCENDENCE_UDCompletedHandler.
        if(this.P_CHARACTER_TRANSCENDENCE_UDCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            this.P_CHARACTER_TRANSCENDENCE_UDCompletedHandler(this, new P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// This method uses the same ShdValue header and encoding settings; its SoapAction ends in
    /// P_CHARACTER_ENCHANT_UD.
    /// </summary>
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_ENCHANT_UD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_character_enchant_ud P_CHARACTER_ENCHANT_UD(i_character_enchant_ud input)
    {
        object[] results = base.Invoke("P_CHARACTER_ENCHANT_UD", new object[] { input });
        // The cast to o_character_enchant_ud assumes the server's response deserialized into that
        // type.
        return (o_character_enchant_ud)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_ENCHANT_UD(i_character_enchant_ud input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_CHARACTER_ENCHANT_UD", new object[] { input }, callback, asyncState);
    }

    /// <summary>
    /// Pairs with BeginP_CHARACTER_ENCHANT_UD; each IAsyncResult should be ended once to collect
    /// its result or exception.
    /// </summary>
    public o_character_enchant_ud EndP_CHARACTER_ENCHANT_UD(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_enchant_ud)results[0];
    }

    public void P_CHARACTER_ENCHANT_UDAsync(i_character_enchant_ud input)
    {
        this.P_CHARACTER_ENCHANT_UDAsync(input, null);
    }

    public void P_CHARACTER_ENCHANT_UDAsync(i_character_enchant_ud input, object userState)
    {
        if(this.P_CHARACTER_ENCHANT_UDOperationCompleted == null)
        {
            this.P_CHARACTER_ENCHANT_UDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ENCHANT_UDOperationCompleted);
        }
        // Completion is posted to OnP_CHARACTER_ENCHANT_UDOperationCompleted through the cached
        // delegate, together with the caller's userState.
        base.InvokeAsync("P_CHARACTER_ENCHANT_UD", new object[] { input }, this.P_CHARACTER_ENCHANT_UDOperationCompleted, userState);
    }

    private void OnP_CHARACTER_ENCHANT_UDOperationCompleted(object arg)
    {
        if(this.P_CHARACTER_ENCHANT_UDCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // Wraps the raw results in P_CHARACTER_ENCHANT_UDCompletedEventArgs; handlers should
            // check Error and Cancelled before using the response.
            this.P_CHARACTER_ENCHANT_UDCompletedHandler(this, new P_CHARACTER_ENCHANT_UDCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_EVOLUTION_CD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_character_evolution_cd P_CHARACTER_EVOLUTION_CD(i_character_evolution_cd input)
    {
        // Blocking call: i_character_evolution_cd is sent, and the wrapped response's first
        // element is returned as o_character_evolution_cd.
        object[] results = base.Invoke("P_CHARACTER_EVOLUTION_CD", new object[] { input });
        return (o_character_evolution_cd)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_EVOLUTION_CD(i_character_evolution_cd input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_CHARACTER_EVOLUTION_CD", new object[] { input }, callback, asyncState);
    }

    public o_character_evolution_cd EndP_CHARACTER_EVOLUTION_CD(IAsyncResult asyncResult)
    {
        // EndInvoke returns the same object array that Invoke returns, so element 0 is again the
        // response.
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_evolution_cd)results[0];
    }

    public void P_CHARACTER_EVOLUTION_CDAsync(i_character_evolution_cd input)
    {
        this.P_CHARACTER_EVOLUTION_CDAsync(input, null);
    }

    public void P_CHARACTER_EVOLUTION_CDAsync(i_character_evolution_cd input, object userState)
    {
        if(this.P_CHARACTER_EVOLUTION_CDOperationCompleted == null)
        {
            // Built once per proxy instance; every later P_CHARACTER_EVOLUTION_CDAsync call reuses
            // this delegate.
            this.P_CHARACTER_EVOLUTION_CDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_CDOperationCompleted);
        }
        base.InvokeAsync("P_CHARACTER_EVOLUTION_CD", new object[] { input }, this.P_CHARACTER_EVOLUTION_CDOperationCompleted, userState);
    }

    private void OnP_CHARACTER_EVOLUTION_CDOperationCompleted(object arg)
    {
        if(this.P_CHARACTER_EVOLUTION_CDCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // The event args class carries this operation's name, so each handler receives args
            // specific to its own operation.
            this.P_CHARACTER_EVOLUTION_CDCompletedHandler(this, new P_CHARACTER_EVOLUTION_CDCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_EVOLUTION_RETRY_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_character_evolution_retry_u P_CHARACTER_EVOLUTION_RETRY_U(i_character_evolution_retry_u input)
    {
        // The retry operation has its own name string and types, separate from
        // P_CHARACTER_EVOLUTION_CD above.
        object[] results = base.Invoke("P_CHARACTER_EVOLUTION_RETRY_U", new object[] { input });
        return (o_character_evolution_retry_u)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_EVOLUTION_RETRY_U(i_character_evolution_retry_u input, AsyncCallback callback, object asyncState)
    {
        // Non-blocking form of P_CHARACTER_EVOLUTION_RETRY_U; the result is read by passing the
        // returned IAsyncResult to EndP_CHARACTER_EVOLUTION_RETRY_U.
        return base.BeginInvoke("P_CHARACTER_EVOLUTION_RETRY_U", new object[] { input }, callback, asyncState);
    }

    public o_character_evolution_retry_u EndP_CHARACTER_EVOLUTION_RETRY_U(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_evolution_retry_u)results[0];
    }

    public void P_CHARACTER_EVOLUTION_RETRY_UAsync(i_character_evolution_retry_u input)
    {
        this.P_CHARACTER_EVOLUTION_RETRY_UAsync(input, null);
    }

    public void P_CHARACTER_EVOLUTION_RETRY_UAsync(i_character_evolution_retry_u input, object userState)
    {
        if(this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted == null)
        {
            this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_RETRY_UOperationCompleted);
        }
        // Returns as soon as the request is queued; the response arrives through
        // P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler.
        base.InvokeAsync("P_CHARACTER_EVOLUTION_RETRY_U", new object[] { input }, this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted, userState);
    }

    private void OnP_CHARACTER_EVOLUTION_RETRY_UOperationCompleted(object arg)
    {
        if(this.P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            this.P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler(this, new P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_EVOLUTION_CHOICE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_character_evolution_choice_u P_CHARACTER_EVOLUTION_CHOICE_U(i_character_evolution_choice_u input)
    {
        // Sends i_character_evolution_choice_u and returns element 0 as
        // o_character_evolution_choice_u.
        object[] results = base.Invoke("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] { input });
        return (o_character_evolution_choice_u)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_EVOLUTION_CHOICE_U(i_character_evolution_choice_u input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] { input }, callback, asyncState);
    }

    public o_character_evolution_choice_u EndP_CHARACTER_EVOLUTION_CHOICE_U(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_evolution_choice_u)results[0];
    }

    public void P_CHARACTER_EVOLUTION_CHOICE_UAsync(i_character_evolution_choice_u input)
    {
        this.P_CHARACTER_EVOLUTION_CHOICE_UAsync(input, null);
    }

    public void P_CHARACTER_EVOLUTION_CHOICE_UAsync(i_character_evolution_choice_u input, object userState)
    {
        // On first use the delegate field is null, so it is filled here; on later calls the check
        // skips creation.
        if(this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted == null)
        {
            this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted);
        }
        base.InvokeAsync("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] { input }, this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted, userState);
    }

    private void OnP_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted(object arg)
    {
        // With no subscriber, a choice response is ignored even if the call failed.
        if(this.P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            this.P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler(this, new P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// The request type i_game_mission_clear_info_read has no suffix, while the response type
    /// o_game_mission_clear_info_read_v18 does; both the blocking and the End form cast to that
    /// suffixed type.
    /// </summary>
    [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_GAME_MISSION_CLEAR_INFO_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_game_mission_clear_info_read_v18 P_GAME_MISSION_CLEAR_INFO_READ(i_game_mission_clear_info_read input)
    {
        object[] results = base.Invoke("P_GAME_MISSION_CLEAR_INFO_READ", new object[] { input });
        // The cast must match the type the serializer built from the response, or it throws
        // InvalidCastException.
        return (o_game_mission_clear_info_read_v18)results[0];
    }

    public IAsyncResult BeginP_GAME_MISSION_CLEAR_INFO_READ(i_game_mission_clear_info_read input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_GAME_MISSION_CLEAR_INFO_READ", new object[] { input }, callback, asyncState);
    }

    public o_game_mission_clear_info_read_v18 EndP_GAME_MISSION_CLEAR_INFO_READ(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        // Like the blocking form, this returns the _v18 response type.
        return (o_game_mission_clear_info_read_v18)results[0];
    }

    public void P_GAME_MISSION_CLEAR_INFO_READAsync(i_game_mission_clear_info_read input)
    {
        this.P_GAME_MISSION_CLEAR_INFO_READAsync(input, null);
    }

    public void P_GAME_MISSION_CLEAR_INFO_READAsync(i_game_mission_clear_info_read input, object userState)
    {
        if(this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted == null)
        {
            this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_MISSION_CLEAR_INFO_READOperationCompleted);
        }
        // The mission-read request is queued under the name P_GAME_MISSION_CLEAR_INFO_READ, with
        // completion routed through the cached delegate.
        base.InvokeAsync("P_GAME_MISSION_CLEAR_INFO_READ", new object[] { input }, this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted, userState);
    }

    private void OnP_GAME_MISSION_CLEAR_INFO_READOperationCompleted(object arg)
    {
        if(this.P_GAME_MISSION_CLEAR_INFO_READCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // Forwards the four completion fields unchanged to
            // P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs.
            this.P_GAME_MISSION_CLEAR_INFO_READCompletedHandler(this, new P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_ILLUST_CHECK_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_illust_check_u P_CHARACTER_ILLUST_CHECK_U(i_character_illust_check_u input)
    {
        // Sends the illust-check request and blocks until the server replies or a fault is thrown.
        object[] results = base.Invoke("P_CHARACTER_ILLUST_CHECK_U", new object[] { input });
        return (o_character_illust_check_u)results[0];
    }

    public IAsyncResult BeginP_CHARACTER_ILLUST_CHECK_U(i_character_illust_check_u input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_CHARACTER_ILLUST_CHECK_U", new object[] { input }, callback, asyncState);
    }

    public o_character_illust_check_u EndP_CHARACTER_ILLUST_CHECK_U(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_character_illust_check_u)results[0];
    }

    public void P_CHARACTER_ILLUST_CHECK_UAsync(i_character_illust_check_u input)
    {
        this.P_CHARACTER_ILLUST_CHECK_UAsync(input, null);
    }

    public void P_CHARACTER_ILLUST_CHECK_UAsync(i_character_illust_check_u input, object userState)
    {
        if(this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted == null)
        {
            // The illust-check delegate is created once and stored, so no new delegate is
            // allocated for later calls.
            this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ILLUST_CHECK_UOperationCompleted);
        }
        base.InvokeAsync("P_CHARACTER_ILLUST_CHECK_U", new object[] { input }, this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted, userState);
    }

    private void OnP_CHARACTER_ILLUST_CHECK_UOperationCompleted(object arg)
    {
        if(this.P_CHARACTER_ILLUST_CHECK_UCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            this.P_CHARACTER_ILLUST_CHECK_UCompletedHandler(this, new P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// P_GAME_WAVE_ROUND_START and P_GAME_WAVE_ROUND_START_U further down are separate operations
    /// with different request and response types; here both sides use the _v25 types.
    /// </summary>
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_GAME_WAVE_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped), SoapHeader("ShdValue")]
    public o_game_wave_round_start_v25 P_GAME_WAVE_ROUND_START(i_game_wave_round_start_v25 input)
    {
        object[] results = base.Invoke("P_GAME_WAVE_ROUND_START", new object[] { input });
        // Element 0 is cast to o_game_wave_round_start_v25, the same type the End form returns.
        return (o_game_wave_round_start_v25)results[0];
    }

    public IAsyncResult BeginP_GAME_WAVE_ROUND_START(i_game_wave_round_start_v25 input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_GAME_WAVE_ROUND_START", new object[] { input }, callback, asyncState);
    }

    public o_game_wave_round_start_v25 EndP_GAME_WAVE_ROUND_START(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_game_wave_round_start_v25)results[0];
    }

    public void P_GAME_WAVE_ROUND_STARTAsync(i_game_wave_round_start_v25 input)
    {
        this.P_GAME_WAVE_ROUND_STARTAsync(input, null);
    }

    public void P_GAME_WAVE_ROUND_STARTAsync(i_game_wave_round_start_v25 input, object userState)
    {
        if(this.P_GAME_WAVE_ROUND_STARTOperationCompleted == null)
        {
            this.P_GAME_WAVE_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_STARTOperationCompleted);
        }
        // The wave-start request is queued, and completion goes to
        // OnP_GAME_WAVE_ROUND_STARTOperationCompleted along with userState.
        base.InvokeAsync("P_GAME_WAVE_ROUND_START", new object[] { input }, this.P_GAME_WAVE_ROUND_STARTOperationCompleted, userState);
    }

    private void OnP_GAME_WAVE_ROUND_STARTOperationCompleted(object arg)
    {
        if(this.P_GAME_WAVE_ROUND_STARTCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            this.P_GAME_WAVE_ROUND_STARTCompletedHandler(this, new P_GAME_WAVE_ROUND_STARTCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// This reward operation is distinct from P_GAME_ROUND_REWARD_BYGEM at the top and has its own
    /// SoapAction and types.
    /// </summary>
    [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_GAME_WAVE_ROUND_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_GAME_WAVE_ROUND_REWARD(i_game_round_reward_v25 input)
    {
        // The request is serialized from i_game_round_reward_v25, while the response is read into
        // o_game_round_reward_v19; the Begin/End and Async forms below use the same pair.
        object[] results = base.Invoke("P_GAME_WAVE_ROUND_REWARD", new object[] { input });
        return (o_game_round_reward_v19)results[0];
    }

    public IAsyncResult BeginP_GAME_WAVE_ROUND_REWARD(i_game_round_reward_v25 input, AsyncCallback callback, object asyncState)
    {
        return base.BeginInvoke("P_GAME_WAVE_ROUND_REWARD", new object[] { input }, callback, asyncState);
    }

    public o_game_round_reward_v19 EndP_GAME_WAVE_ROUND_REWARD(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        // Returns the _v19 response type, not a _v25 one, matching the blocking form.
        return (o_game_round_reward_v19)results[0];
    }

    public void P_GAME_WAVE_ROUND_REWARDAsync(i_game_round_reward_v25 input)
    {
        this.P_GAME_WAVE_ROUND_REWARDAsync(input, null);
    }

    public void P_GAME_WAVE_ROUND_REWARDAsync(i_game_round_reward_v25 input, object userState)
    {
        if(this.P_GAME_WAVE_ROUND_REWARDOperationCompleted == null)
        {
            this.P_GAME_WAVE_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_REWARDOperationCompleted);
        }
        // Queues the wave reward request; the result reaches callers only through
        // P_GAME_WAVE_ROUND_REWARDCompletedHandler.
        base.InvokeAsync("P_GAME_WAVE_ROUND_REWARD", new object[] { input }, this.P_GAME_WAVE_ROUND_REWARDOperationCompleted, userState);
    }

    private void OnP_GAME_WAVE_ROUND_REWARDOperationCompleted(object arg)
    {
        if(this.P_GAME_WAVE_ROUND_REWARDCompletedHandler != null)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            // Results stay untyped inside P_GAME_WAVE_ROUND_REWARDCompletedEventArgs; this method
            // does not cast them.
            this.P_GAME_WAVE_ROUND_REWARDCompletedHandler(this, new P_GAME_WAVE_ROUND_REWARDCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    [SoapHeader("ShdValue"), SoapDocumentMethod("http://dev.gameserver.example:7069/P_GAME_WAVE_ROUND_START_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_wave_round_start_u P_GAME_WAVE_ROUND_START_U(i_wave_round_start_u input)
    {
        // Uses the i_wave_round_start_u and o_wave_round_start_u types, which differ from those of
        // P_GAME_WAVE_ROUND_START.
        object[] results = base.Invoke("P_GAME_WAVE_ROUND_START_U", new object[] { input });
        return (o_wave_round_start_u)results[0];
    }

    public IAsyncResult BeginP_GAME_WAVE_ROUND_START_U(i_wave_round_start_u input, AsyncCallback callback, object asyncState)
    {
        // Begins the _U wave-start request; the response is collected with
        // EndP_GAME_WAVE_ROUND_START_U.
        return base.BeginInvoke("P_GAME_WAVE_ROUND_START_U", new object[] { input }, callback, asyncState);
    }

    public o_wave_round_start_u EndP_GAME_WAVE_ROUND_START_U(IAsyncResult asyncResult)
    {
        object[] results = base.EndInvoke(asyncResult);
        return (o_wave_round_start_u)results[0];
    }

    public void P_GAME_WAVE_ROUND_START_UAsync(i_wave_round_start_u input)
    {
        // Delegates with a null userState, so the completion cannot be told apart from other
        // in-flight calls by state.
        this.P_GAME_WAVE_ROUND_START_UAsync(input, null);
    }

    public void P_GAME_WAVE_ROUND_START_UAsync(i_wave_round_start_u input, object userState)
    {
        if(this.P_GAME_WAVE_ROUND_START_UOperationCompleted == null)
        {
            // Caches the delegate pointing at OnP_GAME_WAVE_ROUND_START_UOperationCompleted so
            // later calls reuse it.
            this.P_GAME_WAVE_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_START_UOperationCompleted);
        }
        // Queues the _U wave-start request; when the call finishes, InvokeAsync posts its outcome
        // to the cached delegate.
        base.InvokeAsync("P_GAME_WAVE_ROUND_START_U", new object[] { input }, this.P_GAME_WAVE_ROUND_START_UOperationCompleted, userState);
    }
}

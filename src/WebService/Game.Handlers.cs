public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Each of these private fields holds one delegate of the matching CompletedEventHandler type
    /// and stays null until something assigns it.
    /// </summary>
    private P_CHARACTER_LEVELEXP_UCompletedEventHandler P_CHARACTER_LEVELEXP_UCompletedHandler;

    private P_CHARACTER_TRANSCENDENCE_UDCompletedEventHandler P_CHARACTER_TRANSCENDENCE_UDCompletedHandler;

    private P_CHARACTER_ENCHANT_UDCompletedEventHandler P_CHARACTER_ENCHANT_UDCompletedHandler;

    private P_CHARACTER_EVOLUTION_CDCompletedEventHandler P_CHARACTER_EVOLUTION_CDCompletedHandler;

    private P_CHARACTER_EVOLUTION_RETRY_UCompletedEventHandler P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler;

    private P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventHandler P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler;

    private P_GAME_MISSION_CLEAR_INFO_READCompletedEventHandler P_GAME_MISSION_CLEAR_INFO_READCompletedHandler;

    private P_CHARACTER_ILLUST_CHECK_UCompletedEventHandler P_CHARACTER_ILLUST_CHECK_UCompletedHandler;

    private P_GAME_WAVE_ROUND_STARTCompletedEventHandler P_GAME_WAVE_ROUND_STARTCompletedHandler;

    private P_GAME_WAVE_ROUND_REWARDCompletedEventHandler P_GAME_WAVE_ROUND_REWARDCompletedHandler;

    private P_GAME_WAVE_ROUND_START_UCompletedEventHandler P_GAME_WAVE_ROUND_START_UCompletedHandler;

    private P_GAME_WAVE_ROUND_END_UCompletedEventHandler P_GAME_WAVE_ROUND_END_UCompletedHandler;

    private P_GAME_WAVE_ROUND_END_v20CompletedEventHandler P_GAME_WAVE_ROUND_END_v20CompletedHandler;

    private P_GAME_TOWER_ROUND_STARTCompletedEventHandler P_GAME_TOWER_ROUND_STARTCompletedHandler;

    private P_GAME_TOWER_ROUND_REWARDCompletedEventHandler P_GAME_TOWER_ROUND_REWARDCompletedHandler;

    private P_GAME_TOWER_ROUND_ENDCompletedEventHandler P_GAME_TOWER_ROUND_ENDCompletedHandler;

    private P_GAME_PLAY_BOARD_R_V21CompletedEventHandler P_GAME_PLAY_BOARD_R_V21CompletedHandler;

    private P_GAME_RECORD_HISTORYFLAGS_UCompletedEventHandler P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler;

    private P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventHandler P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler;

    private GAME_EVENT_RCompletedEventHandler GAME_EVENT_RCompletedHandler;

    private P_GAME_PIG_ROUND_STARTCompletedEventHandler P_GAME_PIG_ROUND_STARTCompletedHandler;

    private P_GAME_PIG_ROUND_REWARDCompletedEventHandler P_GAME_PIG_ROUND_REWARDCompletedHandler;

    private P_GAME_PIG_ROUND_ENDCompletedEventHandler P_GAME_PIG_ROUND_ENDCompletedHandler;

    private P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler;

    private P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler;

    private P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler;

    private P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventHandler P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler;

    private P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventHandler P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler;

    private P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventHandler P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler;

    private P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventHandler P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler;

    private P_HERO_OPTION_VALUE_LOGCompletedEventHandler P_HERO_OPTION_VALUE_LOGCompletedHandler;

    private P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventHandler P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler;

    private P_TUTORIAL_ROUND_START_LOGCompletedEventHandler P_TUTORIAL_ROUND_START_LOGCompletedHandler;

    private P_TUTORIAL_ROUND_END_LOGCompletedEventHandler P_TUTORIAL_ROUND_END_LOGCompletedHandler;

    private P_GAME_RECORD_RANK_RESET_UCompletedEventHandler P_GAME_RECORD_RANK_RESET_UCompletedHandler;

    private P_GAME_RECORD_RANKING_REWARD_CCompletedEventHandler P_GAME_RECORD_RANKING_REWARD_CCompletedHandler;

    private P_POPUP_EVENT_LOG_CCompletedEventHandler P_POPUP_EVENT_LOG_CCompletedHandler;

    private P_DEBUG_RESET_POINTCompletedEventHandler P_DEBUG_RESET_POINTCompletedHandler;

    private P_GET_GAME_ATTRIBUTE_DATACompletedEventHandler P_GET_GAME_ATTRIBUTE_DATACompletedHandler;

    private P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler;

    private P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler;

    private P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler;

    private ReadEventDungeonInfoCompletedEventHandler ReadEventDungeonInfoCompletedHandler;

    private ReadEventPeriodShopCompletedEventHandler ReadEventPeriodShopCompletedHandler;

    private ReadEventMileageShopCompletedEventHandler ReadEventMileageShopCompletedHandler;

    private ReadEventDayOfWeekShopCompletedEventHandler ReadEventDayOfWeekShopCompletedHandler;

    private P_USER_LEVEL_EXTENTION_USECompletedEventHandler P_USER_LEVEL_EXTENTION_USECompletedHandler;

    private P_USER_LEVEL_EXTENTION_RESETCompletedEventHandler P_USER_LEVEL_EXTENTION_RESETCompletedHandler;

    private P_CHARACTER_SOUL_STONE_ECompletedEventHandler P_CHARACTER_SOUL_STONE_ECompletedHandler;

    private P_CHARACTER_SOUL_STONE_GCompletedEventHandler P_CHARACTER_SOUL_STONE_GCompletedHandler;

    private P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler;

    private P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler;

    private P_CHARACTER_ULTIMATE_CCompletedEventHandler P_CHARACTER_ULTIMATE_CCompletedHandler;

    private P_CHARACTER_ULTIMATE_UCompletedEventHandler P_CHARACTER_ULTIMATE_UCompletedHandler;

    private P_NICK_NAME_CHECKCompletedEventHandler P_NICK_NAME_CHECKCompletedHandler;

    private P_CHARACTER_PROHIBIT_SELLINGCompletedEventHandler P_CHARACTER_PROHIBIT_SELLINGCompletedHandler;

    private P_PREMIUM_LUCKYBOX_STARTCompletedEventHandler P_PREMIUM_LUCKYBOX_STARTCompletedHandler;

    private P_PREMIUM_LUCKYBOX_ENDCompletedEventHandler P_PREMIUM_LUCKYBOX_ENDCompletedHandler;

    private P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventHandler P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler;

    private ReadNoticeMessageInfoCompletedEventHandler ReadNoticeMessageInfoCompletedHandler;

    private P_CASTLE_DUNGEON_STARTCompletedEventHandler P_CASTLE_DUNGEON_STARTCompletedHandler;

    private P_CASTLE_DUNGEON_ENDCompletedEventHandler P_CASTLE_DUNGEON_ENDCompletedHandler;

    private P_CASTLE_DUNGEON_REWARDCompletedEventHandler P_CASTLE_DUNGEON_REWARDCompletedHandler;

    private P_MAIN_PARTY_CHAR_INFOS_RCompletedEventHandler P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler;

    private ReadTableSoulStoneHeroListCompletedEventHandler ReadTableSoulStoneHeroListCompletedHandler;

    /// <summary>
    /// The SoapHeader attribute makes the client send this class's ShdValue member as a SOAP header
    /// on each call to this operation. The SoapDocumentMethod attribute sets the SOAPAction URI and
    /// the request and response namespaces. Because the style is Literal and Wrapped, the input
    /// object is serialized inside an element named after the operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_RESET", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_tower_reset P_GAME_TOWER_RESET(i_game_tower_reset input) {
        // Invoke blocks until the response arrives, and a SOAP fault or transport failure surfaces
        // here as an exception. The object array must list the arguments in the same order the
        // operation declares them, which here is a single input message.
        object[] results = this.Invoke("P_GAME_TOWER_RESET", new object[] {
                    input});
        // The first slot of the results array holds the deserialized return element. The cast
        // fails at runtime if the response carries a different type, and a null element comes back
        // as null.
        return ((o_game_tower_reset)(results[0]));
    }
    
    /// <summary>
    /// This starts the same call in the Begin/End pattern and returns at once. The callback and
    /// asyncState are passed through unchanged, so the caller can match the completion to its own
    /// context.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_TOWER_RESET(i_game_tower_reset input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_TOWER_RESET", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// The IAsyncResult passed here must be the one returned by BeginP_GAME_TOWER_RESET on this
    /// instance.
    /// </summary>
    public o_game_tower_reset EndP_GAME_TOWER_RESET(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call has not finished yet. It rethrows any exception raised
        // during the call, so errors in the Begin/End pattern appear here rather than in Begin.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_tower_reset)(results[0]));
    }
    
    /// <summary>
    /// Passing null as userState means completions of overlapping calls cannot be told apart
    /// through UserState.
    /// </summary>
    public void P_GAME_TOWER_RESETAsync(i_game_tower_reset input) {
        this.P_GAME_TOWER_RESETAsync(input, null);
    }
    
    /// <summary>
    /// This is the event-based pattern: the result arrives through the P_GAME_TOWER_RESETCompleted
    /// event instead of a return value. Callers that run several of these calls at once should pass
    /// a distinct userState for each.
    /// </summary>
    public void P_GAME_TOWER_RESETAsync(i_game_tower_reset input, object userState) {
        // The SendOrPostCallback is built lazily on the first call and reused afterwards, so
        // repeated calls do not allocate a new delegate.
        if ((this.P_GAME_TOWER_RESETOperationCompleted == null)) {
            this.P_GAME_TOWER_RESETOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_RESETOperationCompleted);
        }
        // InvokeAsync returns immediately. When the response or an error arrives, the completion
        // callback is posted through the synchronization context that was captured when the call
        // started, so on a UI thread the event fires back on that thread.
        this.InvokeAsync("P_GAME_TOWER_RESET", new object[] {
                    input}, this.P_GAME_TOWER_RESETOperationCompleted, userState);
    }
    
    /// <summary>
    /// Every completion, including failures and cancellations, passes through this method exactly
    /// once per InvokeAsync call.
    /// </summary>
    private void OnP_GAME_TOWER_RESETOperationCompleted(object arg) {
        // If nothing has subscribed to the event, the result is simply dropped and no error is
        // reported anywhere.
        if ((this.P_GAME_TOWER_RESETCompleted != null)) {
            // The argument that InvokeAsync hands back is always an InvokeCompletedEventArgs,
            // which carries the raw results array, any exception, the cancelled flag and the
            // caller's userState.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The untyped completion data is repackaged as the operation-specific event args, so
            // subscribers receive the results array, the error, the cancelled flag and the same
            // userState the caller supplied.
            this.P_GAME_TOWER_RESETCompleted(this, new P_GAME_TOWER_RESETCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The SOAP header and document-style settings match the tower-reset operation. Only the action
    /// URI and the operation name change.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MEMBER_ITEM_EVOLUTION_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_item_evolution_u P_MEMBER_ITEM_EVOLUTION_U(i_member_item_evolution_u input) {
        // The operation name passed to Invoke must match the method that carries the
        // SoapDocumentMethod attribute; otherwise the client cannot find the operation's metadata.
        object[] results = this.Invoke("P_MEMBER_ITEM_EVOLUTION_U", new object[] {
                    input});
        // The return value is cast from the first results slot, the same way as in the tower-reset
        // call.
        return ((o_member_item_evolution_u)(results[0]));
    }
    
    /// <summary>
    /// This Begin method pairs only with EndP_MEMBER_ITEM_EVOLUTION_U. Ending the call through a
    /// different End method would cast a result of the wrong type.
    /// </summary>
    public System.IAsyncResult BeginP_MEMBER_ITEM_EVOLUTION_U(i_member_item_evolution_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ITEM_EVOLUTION_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Any failure from the call started by the Begin method is thrown here when the result is
    /// collected.
    /// </summary>
    public o_member_item_evolution_u EndP_MEMBER_ITEM_EVOLUTION_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_item_evolution_u)(results[0]));
    }
    
    /// <summary>
    /// This overload forwards to the userState overload with null.
    /// </summary>
    public void P_MEMBER_ITEM_EVOLUTION_UAsync(i_member_item_evolution_u input) {
        this.P_MEMBER_ITEM_EVOLUTION_UAsync(input, null);
    }
    
    /// <summary>
    /// This one callback field serves every concurrent call of this operation, and individual calls
    /// are told apart only by userState.
    /// </summary>
    public void P_MEMBER_ITEM_EVOLUTION_UAsync(i_member_item_evolution_u input, object userState) {
        if ((this.P_MEMBER_ITEM_EVOLUTION_UOperationCompleted == null)) {
            this.P_MEMBER_ITEM_EVOLUTION_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ITEM_EVOLUTION_UOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ITEM_EVOLUTION_U", new object[] {
                    input}, this.P_MEMBER_ITEM_EVOLUTION_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// The typed P_MEMBER_ITEM_EVOLUTION_UCompletedEventArgs is raised only when a handler is
    /// attached to the completed event.
    /// </summary>
    private void OnP_MEMBER_ITEM_EVOLUTION_UOperationCompleted(object arg) {
        if ((this.P_MEMBER_ITEM_EVOLUTION_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ITEM_EVOLUTION_UCompleted(this, new P_MEMBER_ITEM_EVOLUTION_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// This operation uses the same ShdValue header, namespaces and Literal/Wrapped binding as the
    /// two operations above it.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MEMBER_ITEM_PROHIBIT_SELLING", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_item_prohibit_selling P_MEMBER_ITEM_PROHIBIT_SELLING(i_member_item_prohibit_selling input) {
        // The single input object is wrapped in an array because Invoke takes its arguments
        // positionally.
        object[] results = this.Invoke("P_MEMBER_ITEM_PROHIBIT_SELLING", new object[] {
                    input});
        return ((o_member_item_prohibit_selling)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_ITEM_PROHIBIT_SELLING(i_member_item_prohibit_selling input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ITEM_PROHIBIT_SELLING", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// The result is unwrapped from the first slot of the array that EndInvoke returns.
    /// </summary>
    public o_member_item_prohibit_selling EndP_MEMBER_ITEM_PROHIBIT_SELLING(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_item_prohibit_selling)(results[0]));
    }
    
    public void P_MEMBER_ITEM_PROHIBIT_SELLINGAsync(i_member_item_prohibit_selling input) {
        this.P_MEMBER_ITEM_PROHIBIT_SELLINGAsync(input, null);
    }
    
    /// <summary>
    /// The completion delegate is created on first use and then shared by later calls, the same way
    /// as for the other operations.
    /// </summary>
    public void P_MEMBER_ITEM_PROHIBIT_SELLINGAsync(i_member_item_prohibit_selling input, object userState) {
        if ((this.P_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted == null)) {
            this.P_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ITEM_PROHIBIT_SELLING", new object[] {
                    input}, this.P_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Error and Cancelled are forwarded to subscribers rather than thrown, so a handler has to
    /// check Error before it reads any result.
    /// </summary>
    private void OnP_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted(object arg) {
        if ((this.P_MEMBER_ITEM_PROHIBIT_SELLINGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ITEM_PROHIBIT_SELLINGCompleted(this, new P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Only the event-based form of this operation appears here. It takes no input message, only
    /// the userState used to match the completion.
    /// </summary>
    public void P_SERVER_TIMEAsync(object userState) {
        if ((this.P_SERVER_TIMEOperationCompleted == null)) {
            this.P_SERVER_TIMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_SERVER_TIMEOperationCompleted);
        }
        // An empty argument array is sent because this operation takes no parameters, so the
        // request body is just the wrapper element.
        this.InvokeAsync("P_SERVER_TIME", new object[0], this.P_SERVER_TIMEOperationCompleted, userState);
    }
    
    /// <summary>
    /// The P_SERVER_TIMECompleted event is raised on the posting context with the raw results
    /// array. Errors are wrapped in the args rather than thrown.
    /// </summary>
    private void OnP_SERVER_TIMEOperationCompleted(object arg) {
        if ((this.P_SERVER_TIMECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_SERVER_TIMECompleted(this, new P_SERVER_TIMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}

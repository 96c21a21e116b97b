using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void FTT_MAILBOX_COUPON_REWARDCompletedEventHandler(object sender, FTT_MAILBOX_COUPON_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class FTT_MAILBOX_COUPON_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal FTT_MAILBOX_COUPON_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ftt_mailbox_coupon_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ftt_mailbox_coupon_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_advance_reservation_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_advance_reservation_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_attend_event_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_attend_event_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_BUFF_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_BUFF_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_BUFF_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_BUFF_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_buff_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_buff_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_char_maxlevel_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_char_maxlevel_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_CHAR_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_CHAR_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_CHAR_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_CHAR_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_char_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_char_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_CLAN_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_CLAN_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_CLAN_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_CLAN_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mail_clan_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mail_clan_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_CLAN_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_CLAN_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_CLAN_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_CLAN_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_clan_point_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_clan_point_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_dailygoods_buff_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_dailygoods_buff_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_dailygoods_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_dailygoods_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_enchant_stone_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_enchant_stone_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_attend_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_attend_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventHandler(object sender, P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_event_coin_shop_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_event_coin_shop_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_EXPPOCKET_DCompletedEventHandler(object sender, P_MAILBOX_EXPPOCKET_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_EXPPOCKET_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_EXPPOCKET_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_exppocket_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_exppocket_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_FRIENDS_GIFT_CCompletedEventHandler(object sender, P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_friend_gift_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_friend_gift_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_friend_invite_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_friend_invite_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_HISTORY_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_history_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_history_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_ITEM_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_ITEM_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_ITEM_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_ITEM_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_item_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_item_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_ITEM_SHARD_DCompletedEventHandler(object sender, P_MAILBOX_ITEM_SHARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_ITEM_SHARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_ITEM_SHARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_item_shard_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_item_shard_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_max_level_char_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_max_level_char_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_playcoin_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_playcoin_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_POINT_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_POINT_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_POINT_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_POINT_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_point_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_point_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventHandler(object sender, P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_premium_luckybox_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_premium_luckybox_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_PUSH_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_PUSH_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_PUSH_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_PUSH_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_push_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_push_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_RCompletedEventHandler(object sender, P_MAILBOX_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_REVIEW_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_review_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_review_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_RUNE_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_RUNE_REWARD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_RUNE_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_RUNE_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_rune_reward_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_rune_reward_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_UPDATE_NICKNAME_DCompletedEventHandler(object sender, P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_update_nickname_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_update_nickname_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventHandler(object sender, P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_user_invite_inactivity_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_user_invite_inactivity_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventHandler(object sender, P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_user_level_point_reset_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_user_level_point_reset_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_NOTICE_READER_AND_MAILBOX_CCompletedEventHandler(object sender, P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_notice_reader_and_mailbox_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_notice_reader_and_mailbox_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadAttendEventTableCompletedEventHandler(object sender, ReadAttendEventTableCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadAttendEventTableCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadAttendEventTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ReadAttendEventInfo Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadAttendEventInfo)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadPackageListCompletedEventHandler(object sender, ReadPackageListCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadPackageListCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadPackageListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public PackageList Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((PackageList)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadSpecialAttendEventTableCompletedEventHandler(object sender, ReadSpecialAttendEventTableCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadSpecialAttendEventTableCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadSpecialAttendEventTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ReadSpecialAttendEventInfo Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadSpecialAttendEventInfo)(this.results[0]));
        }
    }
}
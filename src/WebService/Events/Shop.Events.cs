using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_CREATE_FREE_CCompletedEventHandler(object sender, P_CHARACTER_CREATE_FREE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_CREATE_FREE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_CREATE_FREE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_create_free_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_create_free_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RUNE_ALL_DCompletedEventHandler(object sender, P_CHARACTER_RUNE_ALL_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RUNE_ALL_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RUNE_ALL_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_rune_all_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_rune_all_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RUNE_CCompletedEventHandler(object sender, P_CHARACTER_RUNE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RUNE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RUNE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_rune_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_rune_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RUNE_DCompletedEventHandler(object sender, P_CHARACTER_RUNE_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RUNE_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RUNE_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_rune_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_rune_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RUNE_RCompletedEventHandler(object sender, P_CHARACTER_RUNE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RUNE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RUNE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_rune_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_rune_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RUNE_UCompletedEventHandler(object sender, P_CHARACTER_RUNE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RUNE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RUNE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_rune_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_rune_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventHandler(object sender, P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_add_money_use_gemstone Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_add_money_use_gemstone)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventHandler(object sender, P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_maxchar_slot_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_maxchar_slot_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventHandler(object sender, P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_playcoin_max_u_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_playcoin_max_u_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_SOUL_STAMP_UCompletedEventHandler(object sender, P_GAME_RECORD_SOUL_STAMP_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_SOUL_STAMP_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_SOUL_STAMP_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_soul_stamp_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_soul_stamp_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventHandler(object sender, P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_maxcount_increase_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_maxcount_increase_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_MILEAGE_CCompletedEventHandler(object sender, P_MAILBOX_MILEAGE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_MILEAGE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_MILEAGE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_mileage_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_mileage_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAILBOX_PERIOD_SHOP_CCompletedEventHandler(object sender, P_MAILBOX_PERIOD_SHOP_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_PERIOD_SHOP_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAILBOX_PERIOD_SHOP_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_mailbox_period_shop_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_mailbox_period_shop_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_BUFF_CCompletedEventHandler(object sender, P_MEMBER_BUFF_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_BUFF_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_BUFF_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_buff_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_buff_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_BUFF_RCompletedEventHandler(object sender, P_MEMBER_BUFF_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_BUFF_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_BUFF_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_buff_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_buff_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ENCHANT_STONE_BUYCompletedEventHandler(object sender, P_MEMBER_ENCHANT_STONE_BUYCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ENCHANT_STONE_BUYCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ENCHANT_STONE_BUYCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_enchant_stone_buy Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_enchant_stone_buy)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_EXPPOCKET_CCompletedEventHandler(object sender, P_MEMBER_EXPPOCKET_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_EXPPOCKET_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_EXPPOCKET_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_exppocket_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_exppocket_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ITEM_GACHA_CCompletedEventHandler(object sender, P_MEMBER_ITEM_GACHA_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ITEM_GACHA_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ITEM_GACHA_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_item_gacha_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_item_gacha_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ITEM_GACHA_C_10CompletedEventHandler(object sender, P_MEMBER_ITEM_GACHA_C_10CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ITEM_GACHA_C_10CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ITEM_GACHA_C_10CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_item_gacha_c_10 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_item_gacha_c_10)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventHandler(object sender, P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_item_shard_gacha_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_item_shard_gacha_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_COMPOSECompletedEventHandler(object sender, P_MEMBER_RUNE_COMPOSECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_COMPOSECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_COMPOSECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_compose Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_compose)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_CONVERTCompletedEventHandler(object sender, P_MEMBER_RUNE_CONVERTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_CONVERTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_CONVERTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_convert Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_convert)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_DCompletedEventHandler(object sender, P_MEMBER_RUNE_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_EVOLUTIONCompletedEventHandler(object sender, P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_evolution Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_evolution)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_GACHA_CUCompletedEventHandler(object sender, P_MEMBER_RUNE_GACHA_CUCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_GACHA_CUCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_GACHA_CUCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_cu Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_cu)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_GACHA_CU_10CompletedEventHandler(object sender, P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_cu_10 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_cu_10)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_RUNE_RCompletedEventHandler(object sender, P_MEMBER_RUNE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_RUNE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_RUNE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_rune_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_rune_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadCashShopTableCompletedEventHandler(object sender, ReadCashShopTableCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadCashShopTableCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadCashShopTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public CashShopInfo[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((CashShopInfo[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadCashShopTableIOSCompletedEventHandler(object sender, ReadCashShopTableIOSCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadCashShopTableIOSCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadCashShopTableIOSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public CashShopInfoIOS[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((CashShopInfoIOS[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadCashShopTableKakaoCompletedEventHandler(object sender, ReadCashShopTableKakaoCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadCashShopTableKakaoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadCashShopTableKakaoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public CashShopInfoKakao[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((CashShopInfoKakao[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadCashShopTableTStoreCompletedEventHandler(object sender, ReadCashShopTableTStoreCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadCashShopTableTStoreCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadCashShopTableTStoreCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public CashShopInfoTStore[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((CashShopInfoTStore[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadMailShopTableCompletedEventHandler(object sender, ReadMailShopTableCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadMailShopTableCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadMailShopTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public MailBoxShopInfo[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((MailBoxShopInfo[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadPackageInfoCompletedEventHandler(object sender, ReadPackageInfoCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadPackageInfoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadPackageInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public PackageItem[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((PackageItem[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadShopTableCompletedEventHandler(object sender, ReadShopTableCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadShopTableCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadShopTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public ShopInfo[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ShopInfo[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadShopTableWholeCompletedEventHandler(object sender, ReadShopTableWholeCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadShopTableWholeCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadShopTableWholeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public Tab[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((Tab[])(this.results[0]));
        }
    }
}
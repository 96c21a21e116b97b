using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GAME_EVENT_RCompletedEventHandler(object sender, GAME_EVENT_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CASTLE_DUNGEON_ENDCompletedEventHandler(object sender, P_CASTLE_DUNGEON_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CASTLE_DUNGEON_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CASTLE_DUNGEON_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_castle_dungeon_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_castle_dungeon_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CASTLE_DUNGEON_REWARDCompletedEventHandler(object sender, P_CASTLE_DUNGEON_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CASTLE_DUNGEON_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CASTLE_DUNGEON_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_reward_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_reward_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CASTLE_DUNGEON_STARTCompletedEventHandler(object sender, P_CASTLE_DUNGEON_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CASTLE_DUNGEON_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CASTLE_DUNGEON_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_castle_dungeon_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_castle_dungeon_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_CREATE_BUYCompletedEventHandler(object sender, P_CHARACTER_CREATE_BUYCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_CREATE_BUYCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_CREATE_BUYCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_create_buy Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_create_buy)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_CREATE_BUY_10CompletedEventHandler(object sender, P_CHARACTER_CREATE_BUY_10CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_CREATE_BUY_10CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_CREATE_BUY_10CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_create_buy_10_v18 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_create_buy_10_v18)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_DELETECompletedEventHandler(object sender, P_CHARACTER_DELETECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_DELETECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_DELETECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_delete Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_delete)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ENCHANT_UDCompletedEventHandler(object sender, P_CHARACTER_ENCHANT_UDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ENCHANT_UDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ENCHANT_UDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_enchant_ud Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_enchant_ud)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_EVOLUTION_CDCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_CDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_EVOLUTION_CDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_EVOLUTION_CDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_evolution_cd Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_evolution_cd)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_evolution_choice_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_evolution_choice_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_EVOLUTION_RETRY_UCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_evolution_retry_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_evolution_retry_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_EXPPOCKET_UCompletedEventHandler(object sender, P_CHARACTER_EXPPOCKET_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ILLUST_CHECK_UCompletedEventHandler(object sender, P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_BAG_UCompletedEventHandler(object sender, P_CHARACTER_ITEM_BAG_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_BAG_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ITEM_BAG_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_item_bag_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_item_bag_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_DCompletedEventHandler(object sender, P_CHARACTER_ITEM_DCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_ECompletedEventHandler(object sender, P_CHARACTER_ITEM_ECompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_SLOT_CUCompletedEventHandler(object sender, P_CHARACTER_ITEM_SLOT_CUCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_SLOT_DCompletedEventHandler(object sender, P_CHARACTER_ITEM_SLOT_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_SLOT_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ITEM_SLOT_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_item_slot_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_item_slot_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ITEM_UCompletedEventHandler(object sender, P_CHARACTER_ITEM_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ITEM_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_equip_item_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_equip_item_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_LEVELEXP_UCompletedEventHandler(object sender, P_CHARACTER_LEVELEXP_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_LEVELEXP_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_LEVELEXP_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_levelexp_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_levelexp_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_AUTODECK_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_autodeck_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_autodeck_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_DCompletedEventHandler(object sender, P_CHARACTER_PARTY_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_GROUP_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_GROUP_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_GROUP_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_GROUP_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_group_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_group_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_RCompletedEventHandler(object sender, P_CHARACTER_PARTY_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_SWAP_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_SWAP_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_SWAP_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_SWAP_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_swap_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_swap_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PARTY_U_V22CompletedEventHandler(object sender, P_CHARACTER_PARTY_U_V22CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PARTY_U_V22CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PARTY_U_V22CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_party_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_party_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_PROHIBIT_SELLINGCompletedEventHandler(object sender, P_CHARACTER_PROHIBIT_SELLINGCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_PROHIBIT_SELLINGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_PROHIBIT_SELLINGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_prohibit_selling Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_prohibit_selling)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventHandler(object sender, P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_READCompletedEventHandler(object sender, P_CHARACTER_READCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_READCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_READCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_read_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_read_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_SOUL_STONE_ECompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_ECompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_SOUL_STONE_GCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_soulstone_gacha_choice_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_soulstone_gacha_choice_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_soul_stone_gacha_retry_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_soul_stone_gacha_retry_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_TRANING_COMPLETECompletedEventHandler(object sender, P_CHARACTER_TRANING_COMPLETECompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_TRANING_ENTRANCECompletedEventHandler(object sender, P_CHARACTER_TRANING_ENTRANCECompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_TRANING_RCompletedEventHandler(object sender, P_CHARACTER_TRANING_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_TRANING_UNLOCKCompletedEventHandler(object sender, P_CHARACTER_TRANING_UNLOCKCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_TRANING_UNLOCKCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_TRANING_UNLOCKCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_traning_unlock Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_traning_unlock)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_TRANSCENDENCE_UDCompletedEventHandler(object sender, P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_transcendence_ud Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_transcendence_ud)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ULTIMATE_CCompletedEventHandler(object sender, P_CHARACTER_ULTIMATE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ULTIMATE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ULTIMATE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ultimate_crush Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ultimate_crush)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CHARACTER_ULTIMATE_UCompletedEventHandler(object sender, P_CHARACTER_ULTIMATE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ULTIMATE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ULTIMATE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ultimate_enchant Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ultimate_enchant)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_DEBUG_RESET_POINTCompletedEventHandler(object sender, P_DEBUG_RESET_POINTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_DEBUG_RESET_POINTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_DEBUG_RESET_POINTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_debug_reset_point Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_debug_reset_point)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_ENDCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_ENDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_INFO_RCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ALL_OUT_WAR_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_all_out_war_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_REWARDCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ALL_OUT_WAR_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_all_out_war_reward Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_reward)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ALL_OUT_WAR_STARTCompletedEventHandler(object sender, P_GAME_ALL_OUT_WAR_STARTCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_event_dungeon_complete_reward Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_event_dungeon_complete_reward)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_reward_bygem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_reward_bygem)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_event_dungeon_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_event_dungeon_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_MISSION_CLEAR_INFO_READCompletedEventHandler(object sender, P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_MISSION_SKIPCompletedEventHandler(object sender, P_GAME_MISSION_SKIPCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_MISSION_SKIPCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_MISSION_SKIPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_mission_skip Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_mission_skip)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_PIG_ROUND_ENDCompletedEventHandler(object sender, P_GAME_PIG_ROUND_ENDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_PIG_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_PIG_ROUND_REWARDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_PIG_ROUND_STARTCompletedEventHandler(object sender, P_GAME_PIG_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_PIG_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_PIG_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_pig_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_pig_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_PLAY_BOARD_R_V21CompletedEventHandler(object sender, P_GAME_PLAY_BOARD_R_V21CompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventHandler(object sender, P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_HISTORYFLAGS_UCompletedEventHandler(object sender, P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_RANKING_REWARD_CCompletedEventHandler(object sender, P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_ranking_reward_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_ranking_reward_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_RECORD_RANK_RESET_UCompletedEventHandler(object sender, P_GAME_RECORD_RANK_RESET_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_ENDCompletedEventHandler(object sender, P_GAME_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_MY_SCORE_RCompletedEventHandler(object sender, P_GAME_ROUND_MY_SCORE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_MY_SCORE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_MY_SCORE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_my_score_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_my_score_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_REVIVAL_BYGEMCompletedEventHandler(object sender, P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_revival_bygem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_revival_bygem)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventHandler(object sender, P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_revival_bygem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_revival_bygem)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_ROUND_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_reward_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_reward_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_REWARD_BYGEMCompletedEventHandler(object sender, P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_reward_bygem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_reward_bygem)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_STARTCompletedEventHandler(object sender, P_GAME_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_start_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_start_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_ROUND_TOP_SCORE_RCompletedEventHandler(object sender, P_GAME_ROUND_TOP_SCORE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ROUND_TOP_SCORE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ROUND_TOP_SCORE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_top_score_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_top_score_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventHandler(object sender, P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_TOWER_RESETCompletedEventHandler(object sender, P_GAME_TOWER_RESETCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_TOWER_RESETCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_TOWER_RESETCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_tower_reset Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_tower_reset)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_TOWER_ROUND_ENDCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_ENDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_TOWER_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_TOWER_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_TOWER_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_round_reward_v19 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_round_reward_v19)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_TOWER_ROUND_STARTCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_TOWER_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_TOWER_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_tower_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_tower_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_WAVE_ROUND_END_UCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_END_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_WAVE_ROUND_END_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_WAVE_ROUND_END_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_wave_round_end_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_wave_round_end_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_WAVE_ROUND_END_v20CompletedEventHandler(object sender, P_GAME_WAVE_ROUND_END_v20CompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_WAVE_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_REWARDCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_WAVE_ROUND_STARTCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_WAVE_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_WAVE_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_wave_round_start_v25 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_wave_round_start_v25)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_WAVE_ROUND_START_UCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_START_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GET_GAME_ATTRIBUTE_DATACompletedEventHandler(object sender, P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_INFO_RCompletedEventHandler(object sender, P_HALL_OF_HERO_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_HALL_OF_HERO_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_hall_of_hero_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_PARTY_INFO_RCompletedEventHandler(object sender, P_HALL_OF_HERO_PARTY_INFO_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_PARTY_INFO_UCompletedEventHandler(object sender, P_HALL_OF_HERO_PARTY_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_PARTY_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_HALL_OF_HERO_PARTY_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_hall_of_hero_party_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_party_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_RANK_INFO_RCompletedEventHandler(object sender, P_HALL_OF_HERO_RANK_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_RANK_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_HALL_OF_HERO_RANK_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_hall_of_hero_rank_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_rank_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_TOP_INFO_RCompletedEventHandler(object sender, P_HALL_OF_HERO_TOP_INFO_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventHandler(object sender, P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HALL_OF_HERO_VOTE_UCompletedEventHandler(object sender, P_HALL_OF_HERO_VOTE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_VOTE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_HALL_OF_HERO_VOTE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_hall_of_hero_vote_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_vote_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_HERO_OPTION_VALUE_LOGCompletedEventHandler(object sender, P_HERO_OPTION_VALUE_LOGCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MAIN_PARTY_CHAR_INFOS_RCompletedEventHandler(object sender, P_MAIN_PARTY_CHAR_INFOS_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MAIN_PARTY_CHAR_INFOS_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MAIN_PARTY_CHAR_INFOS_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_main_party_char_infos_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_main_party_char_infos_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ITEM_EVOLUTION_UCompletedEventHandler(object sender, P_MEMBER_ITEM_EVOLUTION_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ITEM_EVOLUTION_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ITEM_EVOLUTION_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_item_evolution_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_item_evolution_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventHandler(object sender, P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_ITEM_PROHIBIT_SELLINGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_item_prohibit_selling Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_item_prohibit_selling)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventHandler(object sender, P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_NICK_NAME_CHECKCompletedEventHandler(object sender, P_NICK_NAME_CHECKCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_POPUP_EVENT_LOG_CCompletedEventHandler(object sender, P_POPUP_EVENT_LOG_CCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_PREMIUM_LUCKYBOX_ENDCompletedEventHandler(object sender, P_PREMIUM_LUCKYBOX_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_PREMIUM_LUCKYBOX_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_PREMIUM_LUCKYBOX_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_premium_luckybox_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_premium_luckybox_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventHandler(object sender, P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_premium_luckybox_immediate_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_premium_luckybox_immediate_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_PREMIUM_LUCKYBOX_STARTCompletedEventHandler(object sender, P_PREMIUM_LUCKYBOX_STARTCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_SERVER_TIMECompletedEventHandler(object sender, P_SERVER_TIMECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_SERVER_TIMECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_SERVER_TIMECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_server_time Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_server_time)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_TUTORIAL_ROUND_END_LOGCompletedEventHandler(object sender, P_TUTORIAL_ROUND_END_LOGCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_TUTORIAL_ROUND_START_LOGCompletedEventHandler(object sender, P_TUTORIAL_ROUND_START_LOGCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_USER_LEVEL_EXTENTION_RESETCompletedEventHandler(object sender, P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_user_level_extention_reset Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_user_level_extention_reset)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_USER_LEVEL_EXTENTION_USECompletedEventHandler(object sender, P_USER_LEVEL_EXTENTION_USECompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadEventDayOfWeekShopCompletedEventHandler(object sender, ReadEventDayOfWeekShopCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadEventDayOfWeekShopCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadEventDayOfWeekShopCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ReadEventDayOfWeekShop Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadEventDayOfWeekShop)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadEventDungeonInfoCompletedEventHandler(object sender, ReadEventDungeonInfoCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadEventDungeonInfoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadEventDungeonInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ReadEventDungeonInfo Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadEventDungeonInfo)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadEventMileageShopCompletedEventHandler(object sender, ReadEventMileageShopCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadEventPeriodShopCompletedEventHandler(object sender, ReadEventPeriodShopCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadEventPeriodShopCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadEventPeriodShopCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_ReadEventPeriodShop Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadEventPeriodShop)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadNoticeMessageInfoCompletedEventHandler(object sender, ReadNoticeMessageInfoCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ReadTableSoulStoneHeroListCompletedEventHandler(object sender, ReadTableSoulStoneHeroListCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void SP_CALL_RAW_GAMECompletedEventHandler(object sender, SP_CALL_RAW_GAMECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class SP_CALL_RAW_GAMECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal SP_CALL_RAW_GAMECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public byte[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((byte[])(this.results[0]));
        }
    }
}
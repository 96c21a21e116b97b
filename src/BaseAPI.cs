using UnityEngine;
using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;

[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_TRANING_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_TRANING_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_traning_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_traning_r)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_TRANING_ENTRANCECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_TRANING_ENTRANCECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_traning_entrance Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_traning_entrance)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_TRANING_COMPLETECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_TRANING_COMPLETECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_traning_complete Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_traning_complete)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_SOUL_STONE_ECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_SOUL_STONE_ECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_soul_stone_extraction Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_soul_stone_extraction)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_SOUL_STONE_GCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_SOUL_STONE_GCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_soul_stone_gacha Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_soul_stone_gacha)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_GAME_ALL_OUT_WAR_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_game_all_out_war_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_start)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_GAME_ALL_OUT_WAR_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_game_all_out_war_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_end)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_GAME_ALL_OUT_WAR_RANKING_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_game_all_out_war_ranking_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_ranking_info_r)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_game_all_out_war_refresh_char_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_all_out_war_refresh_char_d)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_PREMIUM_LUCKYBOX_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_PREMIUM_LUCKYBOX_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_premium_luckybox_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_premium_luckybox_start)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_ITEM_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_item_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_item_d)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_SLOT_CUCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_ITEM_SLOT_CUCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_item_slot_cu Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_item_slot_cu)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_EXPPOCKET_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_EXPPOCKET_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_exppocket_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_exppocket_u)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ITEM_ECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_CHARACTER_ITEM_ECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_character_equip_item_e Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_equip_item_e)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_TOP_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_HALL_OF_HERO_TOP_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_hall_of_hero_top_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_top_info_r)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_HALL_OF_HERO_VOTE_AND_IMG_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_hall_of_hero_vote_and_img_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_vote_and_img_info_r)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HALL_OF_HERO_PARTY_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_HALL_OF_HERO_PARTY_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_hall_of_hero_party_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hall_of_hero_party_info_r)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadTableSoulStoneHeroListCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal ReadTableSoulStoneHeroListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public HeroGroup[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((HeroGroup[])(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_NICK_NAME_CHECKCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_NICK_NAME_CHECKCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_nick_name_check Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_nick_name_check)(this.results[0]));
        }
    }
}
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadNoticeMessageInfoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    
    internal ReadNoticeMessageInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public o_ReadNoticeMessageInfo Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadNoticeMessageInfo)(this.results[0]));
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_mission_clear_info_read_v18 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_mission_clear_info_read_v18)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_illust_check_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_illust_check_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_WAVE_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_WAVE_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_WAVE_ROUND_START_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_WAVE_ROUND_START_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_wave_round_start_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_wave_round_start_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_WAVE_ROUND_END_v20CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_WAVE_ROUND_END_v20CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_wave_round_end_v25 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_wave_round_end_v25)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_TOWER_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_TOWER_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_tower_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_tower_round_end)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_PLAY_BOARD_R_V21CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_PLAY_BOARD_R_V21CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_play_board_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_play_board_r)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_historyflags_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_historyflags_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_friendship_point_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_friendship_point_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GAME_EVENT_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GAME_EVENT_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_event_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_event_r)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_PIG_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_PIG_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_PIG_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_PIG_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_pig_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_pig_round_end)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_event_dungeon_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_event_dungeon_round_start)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_member_use_gemstone_for_potion Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_member_use_gemstone_for_potion)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_character_random_levelexp_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_character_random_levelexp_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_HERO_OPTION_VALUE_LOGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_HERO_OPTION_VALUE_LOGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_hero_option_value_log_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_hero_option_value_log_c)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_skill_max_damage_log_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_skill_max_damage_log_c)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_TUTORIAL_ROUND_START_LOGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_TUTORIAL_ROUND_START_LOGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_tutorial_round_start_log_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_tutorial_round_start_log_c)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_TUTORIAL_ROUND_END_LOGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_TUTORIAL_ROUND_END_LOGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_tutorial_round_end_log_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_tutorial_round_end_log_c)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_RECORD_RANK_RESET_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_RECORD_RANK_RESET_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_record_rank_reset_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_record_rank_reset_u)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_POPUP_EVENT_LOG_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_POPUP_EVENT_LOG_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_popup_event_log_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_popup_event_log_c)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_get_game_attribute_data Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_get_game_attribute_data)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_attribute_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_attribute_round_start)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_attribute_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_attribute_round_end)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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

[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ReadEventMileageShopCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ReadEventMileageShopCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public o_ReadEventMileageShop Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_ReadEventMileageShop)(this.results[0]));
        }
    }
}
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_USER_LEVEL_EXTENTION_USECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_USER_LEVEL_EXTENTION_USECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_user_level_extention_use Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_user_level_extention_use)(this.results[0]));
        }
    }
}

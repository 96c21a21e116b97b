using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_BOSS_HELPER_RECORD_DCompletedEventHandler(object sender, P_BOSS_HELPER_RECORD_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_BOSS_HELPER_RECORD_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_BOSS_HELPER_RECORD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_boss_helper_record_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_boss_helper_record_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_BOSS_HELPER_RECORD_RCompletedEventHandler(object sender, P_BOSS_HELPER_RECORD_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_BOSS_HELPER_RECORD_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_BOSS_HELPER_RECORD_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_boss_helper_record_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_boss_helper_record_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventHandler(object sender, P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_attend_and_reward_cu Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_attend_and_reward_cu)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_BOSS_INFO_RCompletedEventHandler(object sender, P_CLANNER_BOSS_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_BOSS_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_BOSS_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_boss_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_boss_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_BOSS_PLAYERS_RCompletedEventHandler(object sender, P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_boss_players_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_boss_players_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_BOSS_RESETCompletedEventHandler(object sender, P_CLANNER_BOSS_RESETCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_BOSS_RESETCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_BOSS_RESETCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_boss_reset Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_boss_reset)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_BOSS_REWARD_INFO_UCompletedEventHandler(object sender, P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_boss_reward_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_boss_reward_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_CHANGE_MASTERCompletedEventHandler(object sender, P_CLANNER_CHANGE_MASTERCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_CHANGE_MASTERCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_CHANGE_MASTERCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_change_master Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_change_master)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_CHANGE_MASTER_DIVECompletedEventHandler(object sender, P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_change_master_dive Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_change_master_dive)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_GAME_PLAY_BOARD_RCompletedEventHandler(object sender, P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_game_play_board_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_game_play_board_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_INFO_UCompletedEventHandler(object sender, P_CLANNER_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_KICKCompletedEventHandler(object sender, P_CLANNER_KICKCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_KICKCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_KICKCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_kick Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_kick)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_LOGINCompletedEventHandler(object sender, P_CLANNER_LOGINCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_LOGINCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_LOGINCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_login Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_login)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_MESSAGE_UPDATECompletedEventHandler(object sender, P_CLANNER_MESSAGE_UPDATECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_MESSAGE_UPDATECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_MESSAGE_UPDATECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_message_update Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_message_update)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_NICKNAME_UCompletedEventHandler(object sender, P_CLANNER_NICKNAME_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_NICKNAME_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_NICKNAME_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_nickname_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_nickname_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_READ_ALLCompletedEventHandler(object sender, P_CLANNER_READ_ALLCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_READ_ALLCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_READ_ALLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_read_all Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_read_all)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_SUBMASTER_UCompletedEventHandler(object sender, P_CLANNER_SUBMASTER_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_SUBMASTER_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_SUBMASTER_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_submaster_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_submaster_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLANNER_TOWER_REWARD_INFO_UCompletedEventHandler(object sender, P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clanner_tower_reward_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clanner_tower_reward_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_APPLICATION_ACCEPTCompletedEventHandler(object sender, P_CLAN_APPLICATION_ACCEPTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_APPLICATION_ACCEPTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_APPLICATION_ACCEPTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_application_accept Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_application_accept)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_APPLICATION_READCompletedEventHandler(object sender, P_CLAN_APPLICATION_READCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_APPLICATION_READCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_APPLICATION_READCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_application_read Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_application_read)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_APPLICATION_REJECTCompletedEventHandler(object sender, P_CLAN_APPLICATION_REJECTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_APPLICATION_REJECTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_APPLICATION_REJECTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_application_reject Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_application_reject)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventHandler(object sender, P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_application_submit_cancel Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_application_submit_cancel)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventHandler(object sender, P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_application_submit_or_join Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_application_submit_or_join)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_BOSS_ENDCompletedEventHandler(object sender, P_CLAN_BOSS_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_BOSS_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_BOSS_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_boss_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_boss_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_BOSS_SKIPCompletedEventHandler(object sender, P_CLAN_BOSS_SKIPCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_BOSS_SKIPCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_BOSS_SKIPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_boss_skip Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_boss_skip)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_BOSS_STARTCompletedEventHandler(object sender, P_CLAN_BOSS_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_BOSS_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_BOSS_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_boss_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_boss_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_BUFF_CCompletedEventHandler(object sender, P_CLAN_BUFF_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_BUFF_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_BUFF_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_buff_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_buff_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_BUFF_RCompletedEventHandler(object sender, P_CLAN_BUFF_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_BUFF_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_BUFF_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_buff_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_buff_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_CREATECompletedEventHandler(object sender, P_CLAN_CREATECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_CREATECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_CREATECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_create Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_create)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_DESTROYCompletedEventHandler(object sender, P_CLAN_DESTROYCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_DESTROYCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_DESTROYCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_destroy Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_destroy)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_GRADE_UPCompletedEventHandler(object sender, P_CLAN_GRADE_UPCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_GRADE_UPCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_GRADE_UPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_grade_up Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_grade_up)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_INFO_UCompletedEventHandler(object sender, P_CLAN_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_LEAVECompletedEventHandler(object sender, P_CLAN_LEAVECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_LEAVECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_LEAVECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_leave Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_leave)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_MISSION_CLEAR_INFO_RCompletedEventHandler(object sender, P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_mission_clear_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_mission_clear_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_NAME_CHANGECompletedEventHandler(object sender, P_CLAN_NAME_CHANGECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_NAME_CHANGECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_NAME_CHANGECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_name_change Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_name_change)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_NAME_CHECKCompletedEventHandler(object sender, P_CLAN_NAME_CHECKCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_NAME_CHECKCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_NAME_CHECKCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_name_check Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_name_check)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_READCompletedEventHandler(object sender, P_CLAN_READCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_READCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_READCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_read Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_read)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_RECOMMEND_SEARCHCompletedEventHandler(object sender, P_CLAN_RECOMMEND_SEARCHCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_RECOMMEND_SEARCHCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_RECOMMEND_SEARCHCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_recommend_search Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_recommend_search)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SEARCHCompletedEventHandler(object sender, P_CLAN_SEARCHCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SEARCHCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SEARCHCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_search Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_search)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_ARRANGE_CCompletedEventHandler(object sender, P_CLAN_SHOP_ARRANGE_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_ARRANGE_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_ARRANGE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_arrange_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_arrange_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_ARRANGE_RCompletedEventHandler(object sender, P_CLAN_SHOP_ARRANGE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_ARRANGE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_ARRANGE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_arrange_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_arrange_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_BUY_BUFF_CCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_buy_buff_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_buy_buff_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_BUY_COUNT_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_buy_count_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_buy_count_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_BUY_DETAIL_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_buy_detail_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_buy_detail_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_buy_playcoin_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_buy_playcoin_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_PESTER_RCompletedEventHandler(object sender, P_CLAN_SHOP_PESTER_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_PESTER_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_PESTER_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_pester_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_pester_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SHOP_PESTER_UCompletedEventHandler(object sender, P_CLAN_SHOP_PESTER_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SHOP_PESTER_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SHOP_PESTER_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_shop_pester_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_shop_pester_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_DECLARATIONCompletedEventHandler(object sender, P_CLAN_SIEGE_DECLARATIONCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_DECLARATIONCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_DECLARATIONCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_declaration Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_declaration)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_ENDCompletedEventHandler(object sender, P_CLAN_SIEGE_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_INFO_RCompletedEventHandler(object sender, P_CLAN_SIEGE_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_INFO_UCompletedEventHandler(object sender, P_CLAN_SIEGE_INFO_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_INFO_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_INFO_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_info_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_info_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_PAGE_RCompletedEventHandler(object sender, P_CLAN_SIEGE_PAGE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_PAGE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_PAGE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_page_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_page_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_REWARDCompletedEventHandler(object sender, P_CLAN_SIEGE_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
public delegate void P_CLAN_SIEGE_STARTCompletedEventHandler(object sender, P_CLAN_SIEGE_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_SIEGE_WINNER_REWARDCompletedEventHandler(object sender, P_CLAN_SIEGE_WINNER_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_SIEGE_WINNER_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_SIEGE_WINNER_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_siege_winner_reward Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_siege_winner_reward)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_TOWER_ENDCompletedEventHandler(object sender, P_CLAN_TOWER_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_TOWER_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_TOWER_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_tower_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_tower_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_TOWER_REWARDCompletedEventHandler(object sender, P_CLAN_TOWER_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_TOWER_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_TOWER_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
public delegate void P_CLAN_TOWER_STARTCompletedEventHandler(object sender, P_CLAN_TOWER_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_TOWER_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_TOWER_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_tower_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_tower_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_BOARD_RCompletedEventHandler(object sender, P_CLAN_WAR_BOARD_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_BOARD_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_BOARD_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_board_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_board_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_DAY_REWARD_UCompletedEventHandler(object sender, P_CLAN_WAR_DAY_REWARD_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_DAY_REWARD_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_DAY_REWARD_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_day_reward_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_day_reward_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_HISTORY_RCompletedEventHandler(object sender, P_CLAN_WAR_HISTORY_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_HISTORY_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_HISTORY_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_history_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_history_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_PLAY_RCompletedEventHandler(object sender, P_CLAN_WAR_PLAY_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_PLAY_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_PLAY_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_play_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_play_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_RCompletedEventHandler(object sender, P_CLAN_WAR_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_ROUND_ENDCompletedEventHandler(object sender, P_CLAN_WAR_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_CLAN_WAR_ROUND_STARTCompletedEventHandler(object sender, P_CLAN_WAR_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_CLAN_WAR_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_CLAN_WAR_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_clan_war_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_clan_war_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void READ_CLAN_ACTION_LOGCompletedEventHandler(object sender, READ_CLAN_ACTION_LOGCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class READ_CLAN_ACTION_LOGCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal READ_CLAN_ACTION_LOGCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public string[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string[])(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void SP_CALL_RAWCompletedEventHandler(object sender, SP_CALL_RAWCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class SP_CALL_RAWCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal SP_CALL_RAWCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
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
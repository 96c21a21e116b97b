using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_BATTLE_RECORD_RCompletedEventHandler(object sender, P_ARENA_BATTLE_RECORD_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_BATTLE_RECORD_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_BATTLE_RECORD_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_battle_record_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_battle_record_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventHandler(object sender, P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_battle_record_reward_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_battle_record_reward_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_BATTLE_USER_RCompletedEventHandler(object sender, P_ARENA_BATTLE_USER_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_BATTLE_USER_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_BATTLE_USER_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_battle_user_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_battle_user_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_FRIEND_RANK_RCompletedEventHandler(object sender, P_ARENA_FRIEND_RANK_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_FRIEND_RANK_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_FRIEND_RANK_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_friend_rank_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_friend_rank_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_LOBBY_RCompletedEventHandler(object sender, P_ARENA_LOBBY_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_LOBBY_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_LOBBY_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_lobby_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_lobby_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_OPPONENTS_RCompletedEventHandler(object sender, P_ARENA_OPPONENTS_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_OPPONENTS_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_OPPONENTS_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_opponents_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_opponents_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_OPPONENT_INFO_RCompletedEventHandler(object sender, P_ARENA_OPPONENT_INFO_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_OPPONENT_INFO_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_OPPONENT_INFO_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_opponent_info_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_opponent_info_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_league_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_league_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_league_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_league_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_league_round_start_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_league_round_start_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_RECORD_RESET_UCompletedEventHandler(object sender, P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_record_reset_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_record_reset_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_REWARD_UCompletedEventHandler(object sender, P_ARENA_PVP_REWARD_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_REWARD_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_REWARD_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_reward_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_reward_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_ROUND_ENDCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_ROUND_STARTCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_PVP_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_START_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_PVP_ROUND_START_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_PVP_ROUND_START_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_pvp_round_start_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_pvp_round_start_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_REVENGE_END_UCompletedEventHandler(object sender, P_ARENA_REVENGE_END_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_REVENGE_END_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_REVENGE_END_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_revenge_end_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_revenge_end_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_REVENGE_START_UCompletedEventHandler(object sender, P_ARENA_REVENGE_START_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_REVENGE_START_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_REVENGE_START_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_revenge_start_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_revenge_start_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_CCompletedEventHandler(object sender, P_ARENA_ROUND_CCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_ENDCompletedEventHandler(object sender, P_ARENA_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_END_UCompletedEventHandler(object sender, P_ARENA_ROUND_END_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_ROUND_END_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_ROUND_END_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_round_end_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_round_end_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_KEEPWIN_UCompletedEventHandler(object sender, P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_round_keepwin_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_round_keepwin_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_STARTCompletedEventHandler(object sender, P_ARENA_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_ROUND_START_UCompletedEventArgs e);
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_SEASON_REWARDCompletedEventHandler(object sender, P_ARENA_SEASON_REWARDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_SEASON_REWARDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_SEASON_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_season_reward Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_season_reward)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_TOP_RANK_RCompletedEventHandler(object sender, P_ARENA_TOP_RANK_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_TOP_RANK_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_TOP_RANK_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_top_rank_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_top_rank_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ARENA_VICTORY_MESSAGE_UCompletedEventHandler(object sender, P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_arena_victory_message_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_arena_victory_message_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_REAL_RAID_GET_MATCH_SERVER_IPCompletedEventHandler(object sender, P_GAME_REAL_RAID_GET_MATCH_SERVER_IPCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_REAL_RAID_GET_MATCH_SERVER_IPCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_REAL_RAID_GET_MATCH_SERVER_IPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_real_raid_get_match_server_ip Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_real_raid_get_match_server_ip)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_REAL_RAID_PERIODCompletedEventHandler(object sender, P_GAME_REAL_RAID_PERIODCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_REAL_RAID_PERIODCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_REAL_RAID_PERIODCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_real_raid_period Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_real_raid_period)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_REAL_RAID_ROUND_ENDCompletedEventHandler(object sender, P_GAME_REAL_RAID_ROUND_ENDCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_REAL_RAID_ROUND_ENDCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_REAL_RAID_ROUND_ENDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_real_raid_round_end Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_real_raid_round_end)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GAME_REAL_RAID_ROUND_STARTCompletedEventHandler(object sender, P_GAME_REAL_RAID_ROUND_STARTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GAME_REAL_RAID_ROUND_STARTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GAME_REAL_RAID_ROUND_STARTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_real_raid_round_start Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_real_raid_round_start)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GET_PVP_BLOCK_CHAR_INFOCompletedEventHandler(object sender, P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_get_pvp_block_char_info Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_get_pvp_block_char_info)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_GET_PVP_IPCompletedEventHandler(object sender, P_GET_PVP_IPCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_GET_PVP_IPCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_GET_PVP_IPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_get_pvp_ip Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_get_pvp_ip)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MINOR_ARENA_BATTLE_USER_RCompletedEventHandler(object sender, P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_minor_arena_battle_user_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_minor_arena_battle_user_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MINOR_ARENA_ROUND_CCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MINOR_ARENA_ROUND_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MINOR_ARENA_ROUND_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_minor_arena_round_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_minor_arena_round_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MINOR_ARENA_ROUND_END_UCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_END_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MINOR_ARENA_ROUND_END_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MINOR_ARENA_ROUND_END_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_minor_arena_round_end_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_minor_arena_round_end_u)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_MINOR_ARENA_ROUND_START_UCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_START_UCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_MINOR_ARENA_ROUND_START_UCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_MINOR_ARENA_ROUND_START_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_minor_arena_round_start_u Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_minor_arena_round_start_u)(this.results[0]));
        }
    }
}
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_round_c {
        
        private long o_arena_noField;
        
        private int o_win_cnt_accField;
        
        private int o_win_cnt_accprevField;
        
        private int o_remain_play_coinField;
        
        private int o_passed_secField;
        
        private int o_cur_gemstoneField;
        
        private int o_resultField;
        
        private period_event[] o_active_eventsField;
        
        private member_buff[] o_active_buffsField;
        
        private clan_buff[] o_clan_buffsField;
        
        /// <remarks/>
        public long o_arena_no {
            get {
                return this.o_arena_noField;
            }
            set {
                this.o_arena_noField = value;
            }
        }
        
        /// <remarks/>
        public int o_win_cnt_acc {
            get {
                return this.o_win_cnt_accField;
            }
            set {
                this.o_win_cnt_accField = value;
            }
        }
        
        /// <remarks/>
        public int o_win_cnt_accprev {
            get {
                return this.o_win_cnt_accprevField;
            }
            set {
                this.o_win_cnt_accprevField = value;
            }
        }
        
        /// <remarks/>
        public int o_remain_play_coin {
            get {
                return this.o_remain_play_coinField;
            }
            set {
                this.o_remain_play_coinField = value;
            }
        }
        
        /// <remarks/>
        public int o_passed_sec {
            get {
                return this.o_passed_secField;
            }
            set {
                this.o_passed_secField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_gemstone {
            get {
                return this.o_cur_gemstoneField;
            }
            set {
                this.o_cur_gemstoneField = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
        
        /// <remarks/>
        public period_event[] o_active_events {
            get {
                return this.o_active_eventsField;
            }
            set {
                this.o_active_eventsField = value;
            }
        }
        
        /// <remarks/>
        public member_buff[] o_active_buffs {
            get {
                return this.o_active_buffsField;
            }
            set {
                this.o_active_buffsField = value;
            }
        }
        
        /// <remarks/>
        public clan_buff[] o_clan_buffs {
            get {
                return this.o_clan_buffsField;
            }
            set {
                this.o_clan_buffsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_round_end_u {
        
        private int o_win_cnt_accField;
        
        private int o_cur_rank_pointField;
        
        private int o_cur_honor_pointField;
        
        private int o_win_cnt_accmaxField;
        
        private int o_win_cntField;
        
        private int o_defeat_cntField;
        
        private int o_resultField;
        
        private byte o_is_changed_scoreField;
        
        private ulong o_cur_scoreField;
        
        private ulong o_before_clan_scoreField;
        
        private ulong o_after_clan_scoreField;
        
        private uint o_cur_loyaltyField;
        
        /// <remarks/>
        public int o_win_cnt_acc {
            get {
                return this.o_win_cnt_accField;
            }
            set {
                this.o_win_cnt_accField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_rank_point {
            get {
                return this.o_cur_rank_pointField;
            }
            set {
                this.o_cur_rank_pointField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
            }
        }
        
        /// <remarks/>
        public int o_win_cnt_accmax {
            get {
                return this.o_win_cnt_accmaxField;
            }
            set {
                this.o_win_cnt_accmaxField = value;
            }
        }
        
        /// <remarks/>
        public int o_win_cnt {
            get {
                return this.o_win_cntField;
            }
            set {
                this.o_win_cntField = value;
            }
        }
        
        /// <remarks/>
        public int o_defeat_cnt {
            get {
                return this.o_defeat_cntField;
            }
            set {
                this.o_defeat_cntField = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
        
        /// <remarks/>
        public byte o_is_changed_score {
            get {
                return this.o_is_changed_scoreField;
            }
            set {
                this.o_is_changed_scoreField = value;
            }
        }
        
        /// <remarks/>
        public ulong o_cur_score {
            get {
                return this.o_cur_scoreField;
            }
            set {
                this.o_cur_scoreField = value;
            }
        }
        
        /// <remarks/>
        public ulong o_before_clan_score {
            get {
                return this.o_before_clan_scoreField;
            }
            set {
                this.o_before_clan_scoreField = value;
            }
        }
        
        /// <remarks/>
        public ulong o_after_clan_score {
            get {
                return this.o_after_clan_scoreField;
            }
            set {
                this.o_after_clan_scoreField = value;
            }
        }
        
        /// <remarks/>
        public uint o_cur_loyalty {
            get {
                return this.o_cur_loyaltyField;
            }
            set {
                this.o_cur_loyaltyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_round_start_u {
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;
        
        private System.DateTime o_game_start_timeField;
        
        /// <remarks/>
        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime o_game_start_time {
            get {
                return this.o_game_start_timeField;
            }
            set {
                this.o_game_start_timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_round_start_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private int i_cur_win_cnt_accField;
        
        private string xhashField;
        
        private long i_target_user_noField;
        
        private short i_target_user_levelField;
        
        private sbyte i_keep_winField;

        private int i_target_rmdField;

        private int i_user_rmdField;

        private used_char_info[] i_used_char_listField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        /// <remarks/>
        public int i_cur_win_cnt_acc {
            get {
                return this.i_cur_win_cnt_accField;
            }
            set {
                this.i_cur_win_cnt_accField = value;
            }
        }
        
        /// <remarks/>
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
        
        /// <remarks/>
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        /// <remarks/>
        public short i_target_user_level {
            get {
                return this.i_target_user_levelField;
            }
            set {
                this.i_target_user_levelField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_keep_win {
            get {
                return this.i_keep_winField;
            }
            set {
                this.i_keep_winField = value;
            }
        }

        public int i_target_rmd {
            get {
                return this.i_target_rmdField;
            }
            set {
                this.i_target_rmdField = value;
            }
        }

        public int i_user_rmd {
            get {
                return this.i_user_rmdField;
            }
            set {
                this.i_user_rmdField = value;
            }
        }

        public used_char_info[] i_used_char_list {
            get {
                return this.i_used_char_listField;
            }
            set {
                this.i_used_char_listField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_round_end_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private byte i_win_flagField;
        
        private int i_rank_pointField;
        
        private int i_honor_pointField;
        
        private int i_cur_win_cnt_accField;
        
        private long i_target_user_noField;
        
        private string i_pub_dataField;
        
        private string xhashField;
        
        private sbyte i_auto_battle_cntField;
        
        private sbyte i_auto_skill_cntField;
        
        private int i_play_real_secField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        /// <remarks/>
        public byte i_win_flag {
            get {
                return this.i_win_flagField;
            }
            set {
                this.i_win_flagField = value;
            }
        }
        
        /// <remarks/>
        public int i_rank_point {
            get {
                return this.i_rank_pointField;
            }
            set {
                this.i_rank_pointField = value;
            }
        }
        
        /// <remarks/>
        public int i_honor_point {
            get {
                return this.i_honor_pointField;
            }
            set {
                this.i_honor_pointField = value;
            }
        }
        
        /// <remarks/>
        public int i_cur_win_cnt_acc {
            get {
                return this.i_cur_win_cnt_accField;
            }
            set {
                this.i_cur_win_cnt_accField = value;
            }
        }
        
        /// <remarks/>
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        /// <remarks/>
        public string i_pub_data {
            get {
                return this.i_pub_dataField;
            }
            set {
                this.i_pub_dataField = value;
            }
        }
        
        /// <remarks/>
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_auto_battle_cnt {
            get {
                return this.i_auto_battle_cntField;
            }
            set {
                this.i_auto_battle_cntField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_auto_skill_cnt {
            get {
                return this.i_auto_skill_cntField;
            }
            set {
                this.i_auto_skill_cntField = value;
            }
        }
        
        /// <remarks/>
        public int i_play_real_sec {
            get {
                return this.i_play_real_secField;
            }
            set {
                this.i_play_real_secField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_round_keepwin_u {
        
        private int o_win_cnt_accField;
        
        private int o_cur_gemstoneField;
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;
        
        private System.DateTime o_game_start_timeField;
        
        /// <remarks/>
        public int o_win_cnt_acc {
            get {
                return this.o_win_cnt_accField;
            }
            set {
                this.o_win_cnt_accField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_gemstone {
            get {
                return this.o_cur_gemstoneField;
            }
            set {
                this.o_cur_gemstoneField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime o_game_start_time {
            get {
                return this.o_game_start_timeField;
            }
            set {
                this.o_game_start_timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_round_keepwin_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private int i_use_gemstoneField;
        
        private int i_prev_win_cnt_accField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        /// <remarks/>
        public int i_use_gemstone {
            get {
                return this.i_use_gemstoneField;
            }
            set {
                this.i_use_gemstoneField = value;
            }
        }
        
        /// <remarks/>
        public int i_prev_win_cnt_acc {
            get {
                return this.i_prev_win_cnt_accField;
            }
            set {
                this.i_prev_win_cnt_accField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_battle_record_r {
        
        private arena_battle_record[] recordsField;
        
        private int o_resultField;
        
        /// <remarks/>
        public arena_battle_record[] records {
            get {
                return this.recordsField;
            }
            set {
                this.recordsField = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_battle_record_r {
        
        private long i_user_noField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class arena_battle_record {
        
        private long seq_noField;
        
        private long attack_user_noField;
        
        private sbyte defeat_flagField;
        
        private short user_levelField;
        
        private string pub_dataField;
        
        private System.DateTime ipt_timeField;
        
        /// <remarks/>
        public long seq_no {
            get {
                return this.seq_noField;
            }
            set {
                this.seq_noField = value;
            }
        }
        
        /// <remarks/>
        public long attack_user_no {
            get {
                return this.attack_user_noField;
            }
            set {
                this.attack_user_noField = value;
            }
        }
        
        /// <remarks/>
        public sbyte defeat_flag {
            get {
                return this.defeat_flagField;
            }
            set {
                this.defeat_flagField = value;
            }
        }
        
        /// <remarks/>
        public short user_level {
            get {
                return this.user_levelField;
            }
            set {
                this.user_levelField = value;
            }
        }
        
        /// <remarks/>
        public string pub_data {
            get {
                return this.pub_dataField;
            }
            set {
                this.pub_dataField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ipt_time {
            get {
                return this.ipt_timeField;
            }
            set {
                this.ipt_timeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_battle_user_r {
        
        private arena_character_info[] character_info_listField;
        
        private battle_item_info[] equipItem_info_listField;
        
        private long o_cur_moneyField;
        
        private int o_cur_gemstoneField;
        
        private sbyte o_arena_start_flagField;
        
        private long o_target_user_noField;
        
        private short o_target_user_levelField;
        
        private int o_target_rank_pointField;
        
        private int o_target_win_cntField;
        
        private int o_target_defeat_cntField;
        
        private string o_target_nick_nameField;
        
        private string o_target_victory_messageField;
        
        private int o_target_rmdField;
        
        private int o_user_rmdField;
        
        private int o_R1Field;
        
        private int o_R2Field;
        
        private int o_R3Field;
        
        private int o_R4Field;
        
        private int o_G1Field;
        
        private int o_G2Field;
        
        private int o_G3Field;
        
        private int o_G4Field;
        
        private int o_B1Field;
        
        private int o_B2Field;
        
        private int o_B3Field;
        
        private int o_B4Field;
        
        private int o_resultField;
        
        /// <remarks/>
        public arena_character_info[] character_info_list {
            get {
                return this.character_info_listField;
            }
            set {
                this.character_info_listField = value;
            }
        }
        
        /// <remarks/>
        public battle_item_info[] equipItem_info_list {
            get {
                return this.equipItem_info_listField;
            }
            set {
                this.equipItem_info_listField = value;
            }
        }
        
        /// <remarks/>
        public long o_cur_money {
            get {
                return this.o_cur_moneyField;
            }
            set {
                this.o_cur_moneyField = value;
            }
        }
        
        /// <remarks/>
        public int o_cur_gemstone {
            get {
                return this.o_cur_gemstoneField;
            }
            set {
                this.o_cur_gemstoneField = value;
            }
        }
        
        /// <remarks/>
        public sbyte o_arena_start_flag {
            get {
                return this.o_arena_start_flagField;
            }
            set {
                this.o_arena_start_flagField = value;
            }
        }
        
        /// <remarks/>
        public long o_target_user_no {
            get {
                return this.o_target_user_noField;
            }
            set {
                this.o_target_user_noField = value;
            }
        }
        
        /// <remarks/>
        public short o_target_user_level {
            get {
                return this.o_target_user_levelField;
            }
            set {
                this.o_target_user_levelField = value;
            }
        }
        
        /// <remarks/>
        public int o_target_rank_point {
            get {
                return this.o_target_rank_pointField;
            }
            set {
                this.o_target_rank_pointField = value;
            }
        }
        
        /// <remarks/>
        public int o_target_win_cnt {
            get {
                return this.o_target_win_cntField;
            }
            set {
                this.o_target_win_cntField = value;
            }
        }
        
        /// <remarks/>
        public int o_target_defeat_cnt {
            get {
                return this.o_target_defeat_cntField;
            }
            set {
                this.o_target_defeat_cntField = value;
            }
        }
        
        /// <remarks/>
        public string o_target_nick_name {
            get {
                return this.o_target_nick_nameField;
            }
            set {
                this.o_target_nick_nameField = value;
            }
        }
        
        /// <remarks/>
        public string o_target_victory_message {
            get {
                return this.o_target_victory_messageField;
            }
            set {
                this.o_target_victory_messageField = value;
            }
        }
        
        /// <remarks/>
        public int o_target_rmd {
            get {
                return this.o_target_rmdField;
            }
            set {
                this.o_target_rmdField = value;
            }
        }
        
        /// <remarks/>
        public int o_user_rmd {
            get {
                return this.o_user_rmdField;
            }
            set {
                this.o_user_rmdField = value;
            }
        }
        
        /// <remarks/>
        public int o_R1 {
            get {
                return this.o_R1Field;
            }
            set {
                this.o_R1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R2 {
            get {
                return this.o_R2Field;
            }
            set {
                this.o_R2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R3 {
            get {
                return this.o_R3Field;
            }
            set {
                this.o_R3Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R4 {
            get {
                return this.o_R4Field;
            }
            set {
                this.o_R4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G1 {
            get {
                return this.o_G1Field;
            }
            set {
                this.o_G1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G2 {
            get {
                return this.o_G2Field;
            }
            set {
                this.o_G2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G3 {
            get {
                return this.o_G3Field;
            }
            set {
                this.o_G3Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G4 {
            get {
                return this.o_G4Field;
            }
            set {
                this.o_G4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B1 {
            get {
                return this.o_B1Field;
            }
            set {
                this.o_B1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B2 {
            get {
                return this.o_B2Field;
            }
            set {
                this.o_B2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B3 {
            get {
                return this.o_B3Field;
            }
            set {
                this.o_B3Field = value;
            }
        }

        /// <remarks/>
        public int o_B4 {
            get {
                return this.o_B4Field;
            }
            set {
                this.o_B4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_battle_user_r {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private byte currency_typeField;
        
        private string xhashField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        /// <remarks/>
        public byte currency_type {
            get {
                return this.currency_typeField;
            }
            set {
                this.currency_typeField = value;
            }
        }
        
        /// <remarks/>
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_revenge_start_u {
        
        private long i_user_noField;
        
        private long i_seq_noField;
        
        private int i_honor_point_sField;
        
        private long i_target_user_noField;
        
        private short i_target_user_levelField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_seq_no {
            get {
                return this.i_seq_noField;
            }
            set {
                this.i_seq_noField = value;
            }
        }
        
        /// <remarks/>
        public int i_honor_point_s {
            get {
                return this.i_honor_point_sField;
            }
            set {
                this.i_honor_point_sField = value;
            }
        }
        
        /// <remarks/>
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        /// <remarks/>
        public short i_target_user_level {
            get {
                return this.i_target_user_levelField;
            }
            set {
                this.i_target_user_levelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class o_arena_revenge_start_u {
        
        private current_party_char_info[] char_infosField;
        
        private battle_item_info[] equipItem_info_listField;
        
        private string o_target_victory_msgField;
        
        private int o_R1Field;
        
        private int o_R2Field;
        
        private int o_R3Field;
        
        private int o_R4Field;
        
        private int o_G1Field;
        
        private int o_G2Field;
        
        private int o_G3Field;
        
        private int o_G4Field;
        
        private int o_B1Field;
        
        private int o_B2Field;
        
        private int o_B3Field;
        
        private int o_B4Field;
        
        private int o_resultField;
        
        /// <remarks/>
        public current_party_char_info[] char_infos {
            get {
                return this.char_infosField;
            }
            set {
                this.char_infosField = value;
            }
        }
        
        /// <remarks/>
        public battle_item_info[] equipItem_info_list {
            get {
                return this.equipItem_info_listField;
            }
            set {
                this.equipItem_info_listField = value;
            }
        }
        
        /// <remarks/>
        public string o_target_victory_msg {
            get {
                return this.o_target_victory_msgField;
            }
            set {
                this.o_target_victory_msgField = value;
            }
        }
        
        /// <remarks/>
        public int o_R1 {
            get {
                return this.o_R1Field;
            }
            set {
                this.o_R1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R2 {
            get {
                return this.o_R2Field;
            }
            set {
                this.o_R2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R3 {
            get {
                return this.o_R3Field;
            }
            set {
                this.o_R3Field = value;
            }
        }
        
        /// <remarks/>
        public int o_R4 {
            get {
                return this.o_R4Field;
            }
            set {
                this.o_R4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G1 {
            get {
                return this.o_G1Field;
            }
            set {
                this.o_G1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G2 {
            get {
                return this.o_G2Field;
            }
            set {
                this.o_G2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G3 {
            get {
                return this.o_G3Field;
            }
            set {
                this.o_G3Field = value;
            }
        }
        
        /// <remarks/>
        public int o_G4 {
            get {
                return this.o_G4Field;
            }
            set {
                this.o_G4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B1 {
            get {
                return this.o_B1Field;
            }
            set {
                this.o_B1Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B2 {
            get {
                return this.o_B2Field;
            }
            set {
                this.o_B2Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B3 {
            get {
                return this.o_B3Field;
            }
            set {
                this.o_B3Field = value;
            }
        }
        
        /// <remarks/>
        public int o_B4 {
            get {
                return this.o_B4Field;
            }
            set {
                this.o_B4Field = value;
            }
        }
        
        /// <remarks/>
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
    public class i_arena_revenge_end_u {
        
        private long i_user_noField;
        
        private long i_seq_noField;
        
        private sbyte i_win_flagField;
        
        private int i_honor_point_sField;
        
        private int i_play_real_secField;
        
        private sbyte i_auto_battle_cntField;
        
        private sbyte i_auto_skill_cntField;
        
        /// <remarks/>
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        /// <remarks/>
        public long i_seq_no {
            get {
                return this.i_seq_noField;
            }
            set {
                this.i_seq_noField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_win_flag {
            get {
                return this.i_win_flagField;
            }
            set {
                this.i_win_flagField = value;
            }
        }
        
        /// <remarks/>
        public int i_honor_point_s {
            get {
                return this.i_honor_point_sField;
            }
            set {
                this.i_honor_point_sField = value;
            }
        }
        
        /// <remarks/>
        public int i_play_real_sec {
            get {
                return this.i_play_real_secField;
            }
            set {
                this.i_play_real_secField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_auto_battle_cnt {
            get {
                return this.i_auto_battle_cntField;
            }
            set {
                this.i_auto_battle_cntField = value;
            }
        }
        
        /// <remarks/>
        public sbyte i_auto_skill_cnt {
            get {
                return this.i_auto_skill_cntField;
            }
            set {
                this.i_auto_skill_cntField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class P_ARENA_ROUND_CCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal P_ARENA_ROUND_CCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public o_arena_round_c Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((o_arena_round_c)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class P_ARENA_ROUND_START_UCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal P_ARENA_ROUND_START_UCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public o_arena_round_start_u Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((o_arena_round_start_u)(this.results[0]));
            }
        }
    }

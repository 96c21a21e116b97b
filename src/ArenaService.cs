[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_season_reward {
    
    private int o_resultField;
    
    private int o_free_gemstoneField;
    
    private int o_real_gemstoneField;
    
    private int o_dimension_stoneField;
    
    private int o_add_free_gemstoneField;
    
    private int o_add_dimension_stoneField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_free_gemstone {
        get {
            return this.o_free_gemstoneField;
        }
        set {
            this.o_free_gemstoneField = value;
        }
    }
    
    public int o_real_gemstone {
        get {
            return this.o_real_gemstoneField;
        }
        set {
            this.o_real_gemstoneField = value;
        }
    }
    
    public int o_dimension_stone {
        get {
            return this.o_dimension_stoneField;
        }
        set {
            this.o_dimension_stoneField = value;
        }
    }
    
    public int o_add_free_gemstone {
        get {
            return this.o_add_free_gemstoneField;
        }
        set {
            this.o_add_free_gemstoneField = value;
        }
    }
    
    public int o_add_dimension_stone {
        get {
            return this.o_add_dimension_stoneField;
        }
        set {
            this.o_add_dimension_stoneField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_round_end {
    
    private int o_resultField;
    
    private int o_dimension_stoneField;
    
    private int o_target_rankField;
    
    private byte o_target_def_cntField;
    
    private int o_my_rank_sField;
    
    private int o_my_rank_eField;
    
    private byte o_my_def_cnt_sField;
    
    private byte o_my_def_cnt_eField;
    
    private int o_my_win_cntField;
    
    private int o_my_defeat_cntField;

    private long o_seq_noField;

    private int o_remain_play_coinField;

    private byte o_is_changed_scoreField;

    private ulong o_cur_scoreField;

    private ulong o_before_clan_scoreField;

    private ulong o_after_clan_scoreField;

    private uint o_cur_loyaltyField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }

    public int o_dimension_stone
    {
        get
        {
            return o_dimension_stoneField;
        }
        set
        {
            o_dimension_stoneField = value;
        }
    }

    public int o_target_rank {
        get {
            return this.o_target_rankField;
        }
        set {
            this.o_target_rankField = value;
        }
    }
    
    public byte o_target_def_cnt {
        get {
            return this.o_target_def_cntField;
        }
        set {
            this.o_target_def_cntField = value;
        }
    }
    
    public int o_my_rank_s {
        get {
            return this.o_my_rank_sField;
        }
        set {
            this.o_my_rank_sField = value;
        }
    }
    
    public int o_my_rank_e {
        get {
            return this.o_my_rank_eField;
        }
        set {
            this.o_my_rank_eField = value;
        }
    }
    
    public byte o_my_def_cnt_s {
        get {
            return this.o_my_def_cnt_sField;
        }
        set {
            this.o_my_def_cnt_sField = value;
        }
    }
    
    public byte o_my_def_cnt_e {
        get {
            return this.o_my_def_cnt_eField;
        }
        set {
            this.o_my_def_cnt_eField = value;
        }
    }
    
    public int o_my_win_cnt {
        get {
            return this.o_my_win_cntField;
        }
        set {
            this.o_my_win_cntField = value;
        }
    }
    
    public int o_my_defeat_cnt {
        get {
            return this.o_my_defeat_cntField;
        }
        set {
            this.o_my_defeat_cntField = value;
        }
    }

    public long o_seq_no
    {
        get
        {
            return this.o_seq_noField;
        }
        set
        {
            this.o_seq_noField = value;
        }
    }

    public int o_remain_play_coin
    {
        get
        {
            return this.o_remain_play_coinField;
        }
        set
        {
            this.o_remain_play_coinField = value;
        }
    }

    public byte o_is_changed_score
    {
        get
        {
            return this.o_is_changed_scoreField;
        }
        set
        {
            this.o_is_changed_scoreField = value;
        }
    }

    public ulong o_cur_score
    {
        get
        {
            return this.o_cur_scoreField;
        }
        set
        {
            this.o_cur_scoreField = value;
        }
    }

    public ulong o_before_clan_score
    {
        get
        {
            return this.o_before_clan_scoreField;
        }
        set
        {
            this.o_before_clan_scoreField = value;
        }
    }

    public ulong o_after_clan_score
    {
        get
        {
            return this.o_after_clan_scoreField;
        }
        set
        {
            this.o_after_clan_scoreField = value;
        }
    }

    public uint o_cur_loyalty
    {
        get
        {
            return this.o_cur_loyaltyField;
        }
        set
        {
            this.o_cur_loyaltyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_round_end {
    
    private long i_user_noField;
    
    private long i_target_user_noField;
    
    private long i_arena_noField;
    
    private byte i_win_flagField;
    
    private string xhashField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_target_user_no {
        get {
            return this.i_target_user_noField;
        }
        set {
            this.i_target_user_noField = value;
        }
    }
    
    public long i_arena_no {
        get {
            return this.i_arena_noField;
        }
        set {
            this.i_arena_noField = value;
        }
    }
    
    public byte i_win_flag {
        get {
            return this.i_win_flagField;
        }
        set {
            this.i_win_flagField = value;
        }
    }
    
    public string xhash {
        get {
            return this.xhashField;
        }
        set {
            this.xhashField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_round_start {
    
    private int o_resultField;
    
    private long o_arena_noField;
    
    private int o_remain_play_coinField;
    
    private int o_remain_staminaField;
    
    private int o_passed_secField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public long o_arena_no {
        get {
            return this.o_arena_noField;
        }
        set {
            this.o_arena_noField = value;
        }
    }
    
    public int o_remain_play_coin {
        get {
            return this.o_remain_play_coinField;
        }
        set {
            this.o_remain_play_coinField = value;
        }
    }
    
    public int o_remain_stamina {
        get {
            return this.o_remain_staminaField;
        }
        set {
            this.o_remain_staminaField = value;
        }
    }
    
    public int o_passed_sec {
        get {
            return this.o_passed_secField;
        }
        set {
            this.o_passed_secField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_round_start {
    
    private long i_user_noField;
    
    private long i_target_user_noField;
    
    private byte i_buff_idxField;
    
    private string xhashField;
    
    private used_char_info[] i_used_char_listField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_target_user_no {
        get {
            return this.i_target_user_noField;
        }
        set {
            this.i_target_user_noField = value;
        }
    }
    
    public byte i_buff_idx {
        get {
            return this.i_buff_idxField;
        }
        set {
            this.i_buff_idxField = value;
        }
    }
    
    public string xhash {
        get {
            return this.xhashField;
        }
        set {
            this.xhashField = value;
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class arena_item_info {
    
    private long char_noField;
    
    private sbyte slotField;
    
    private int item_indexField;
    
    private sbyte enchant_levelField;
    
    private ability_info[] ability_listField;
    
    public long char_no {
        get {
            return this.char_noField;
        }
        set {
            this.char_noField = value;
        }
    }
    
    public sbyte slot {
        get {
            return this.slotField;
        }
        set {
            this.slotField = value;
        }
    }
    
    public int item_index {
        get {
            return this.item_indexField;
        }
        set {
            this.item_indexField = value;
        }
    }
    
    public sbyte enchant_level {
        get {
            return this.enchant_levelField;
        }
        set {
            this.enchant_levelField = value;
        }
    }
    
    public ability_info[] ability_list {
        get {
            return this.ability_listField;
        }
        set {
            this.ability_listField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_opponent_info_r {
    
    private arena_character_info[] character_info_listField;
    
    private arena_item_info[] equipItem_info_listField;
    
    private long o_target_user_noField;
    
    private short o_target_user_levelField;
    
    private int o_target_buff_idxField;
    
    private string o_target_nick_nameField;
    
    private string o_target_victory_messageField;
    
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
    
    public arena_character_info[] character_info_list {
        get {
            return this.character_info_listField;
        }
        set {
            this.character_info_listField = value;
        }
    }
    
    public arena_item_info[] equipItem_info_list {
        get {
            return this.equipItem_info_listField;
        }
        set {
            this.equipItem_info_listField = value;
        }
    }
    
    public long o_target_user_no {
        get {
            return this.o_target_user_noField;
        }
        set {
            this.o_target_user_noField = value;
        }
    }
    
    public short o_target_user_level {
        get {
            return this.o_target_user_levelField;
        }
        set {
            this.o_target_user_levelField = value;
        }
    }
    
    public int o_target_buff_idx {
        get {
            return this.o_target_buff_idxField;
        }
        set {
            this.o_target_buff_idxField = value;
        }
    }
    
    public string o_target_nick_name {
        get {
            return this.o_target_nick_nameField;
        }
        set {
            this.o_target_nick_nameField = value;
        }
    }
    
    public string o_target_victory_message {
        get {
            return this.o_target_victory_messageField;
        }
        set {
            this.o_target_victory_messageField = value;
        }
    }
    
    public int o_R1 {
        get {
            return this.o_R1Field;
        }
        set {
            this.o_R1Field = value;
        }
    }
    
    public int o_R2 {
        get {
            return this.o_R2Field;
        }
        set {
            this.o_R2Field = value;
        }
    }
    
    public int o_R3 {
        get {
            return this.o_R3Field;
        }
        set {
            this.o_R3Field = value;
        }
    }
    
    public int o_R4 {
        get {
            return this.o_R4Field;
        }
        set {
            this.o_R4Field = value;
        }
    }
    
    public int o_G1 {
        get {
            return this.o_G1Field;
        }
        set {
            this.o_G1Field = value;
        }
    }
    
    public int o_G2 {
        get {
            return this.o_G2Field;
        }
        set {
            this.o_G2Field = value;
        }
    }
    
    public int o_G3 {
        get {
            return this.o_G3Field;
        }
        set {
            this.o_G3Field = value;
        }
    }
    
    public int o_G4 {
        get {
            return this.o_G4Field;
        }
        set {
            this.o_G4Field = value;
        }
    }
    
    public int o_B1 {
        get {
            return this.o_B1Field;
        }
        set {
            this.o_B1Field = value;
        }
    }
    
    public int o_B2 {
        get {
            return this.o_B2Field;
        }
        set {
            this.o_B2Field = value;
        }
    }
    
    public int o_B3 {
        get {
            return this.o_B3Field;
        }
        set {
            this.o_B3Field = value;
        }
    }
    
    public int o_B4 {
        get {
            return this.o_B4Field;
        }
        set {
            this.o_B4Field = value;
        }
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_opponent_info_r {
    
    private long i_user_noField;
    
    private long i_target_user_noField;
    
    private string xhashField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_target_user_no {
        get {
            return this.i_target_user_noField;
        }
        set {
            this.i_target_user_noField = value;
        }
    }
    
    public string xhash {
        get {
            return this.xhashField;
        }
        set {
            this.xhashField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class opponent_info {
    
    private int rankField;
    
    private long user_noField;
    
    private int defence_cntField;
    
    private string public_dataField;
    
    public int rank {
        get {
            return this.rankField;
        }
        set {
            this.rankField = value;
        }
    }
    
    public long user_no {
        get {
            return this.user_noField;
        }
        set {
            this.user_noField = value;
        }
    }
    
    public int defence_cnt {
        get {
            return this.defence_cntField;
        }
        set {
            this.defence_cntField = value;
        }
    }
    
    public string public_data {
        get {
            return this.public_dataField;
        }
        set {
            this.public_dataField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_opponents_r {
    
    private int o_resultField;
    
    private int o_rankField;
    
    private int o_win_cntField;
    
    private int o_defeat_cntField;
    
    private int o_user_cntField;
    
    private opponent_info[] opponentsField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_rank {
        get {
            return this.o_rankField;
        }
        set {
            this.o_rankField = value;
        }
    }
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_defeat_cnt {
        get {
            return this.o_defeat_cntField;
        }
        set {
            this.o_defeat_cntField = value;
        }
    }
    
    public int o_user_cnt {
        get {
            return this.o_user_cntField;
        }
        set {
            this.o_user_cntField = value;
        }
    }
    
    public opponent_info[] opponents {
        get {
            return this.opponentsField;
        }
        set {
            this.opponentsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class arena_battle_record_v27 {
    
    private long seq_noField;
    
    private long attack_user_noField;
    
    private byte defeat_flagField;
    
    private byte attack_flagField;
    
    private string pub_dataField;
    
    private int rank_sField;
    
    private int rank_eField;
    
    private System.DateTime ipt_timeField;
    
    public long seq_no {
        get {
            return this.seq_noField;
        }
        set {
            this.seq_noField = value;
        }
    }
    
    public long attack_user_no {
        get {
            return this.attack_user_noField;
        }
        set {
            this.attack_user_noField = value;
        }
    }
    
    public byte defeat_flag {
        get {
            return this.defeat_flagField;
        }
        set {
            this.defeat_flagField = value;
        }
    }
    
    public byte attack_flag {
        get {
            return this.attack_flagField;
        }
        set {
            this.attack_flagField = value;
        }
    }
    
    public string pub_data {
        get {
            return this.pub_dataField;
        }
        set {
            this.pub_dataField = value;
        }
    }
    
    public int rank_s {
        get {
            return this.rank_sField;
        }
        set {
            this.rank_sField = value;
        }
    }
    
    public int rank_e {
        get {
            return this.rank_eField;
        }
        set {
            this.rank_eField = value;
        }
    }
    
    public System.DateTime ipt_time {
        get {
            return this.ipt_timeField;
        }
        set {
            this.ipt_timeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_lobby_r {
    
    private arena_battle_record_v27[] battle_recordsField;
    
    private int o_resultField;
    
    private int o_rankField;
    
    private byte o_defence_cntField;
    
    private int o_win_cntField;
    
    private int o_defeat_cntField;
    
    private byte o_buff_idxField;

    private int o_user_cntField;
    
    public arena_battle_record_v27[] battle_records {
        get {
            return this.battle_recordsField;
        }
        set {
            this.battle_recordsField = value;
        }
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_rank {
        get {
            return this.o_rankField;
        }
        set {
            this.o_rankField = value;
        }
    }
    
    public byte o_defence_cnt {
        get {
            return this.o_defence_cntField;
        }
        set {
            this.o_defence_cntField = value;
        }
    }
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_defeat_cnt {
        get {
            return this.o_defeat_cntField;
        }
        set {
            this.o_defeat_cntField = value;
        }
    }
    
    public byte o_buff_idx {
        get {
            return this.o_buff_idxField;
        }
        set {
            this.o_buff_idxField = value;
        }
    }
    
    public int o_user_cnt {
        get {
            return this.o_user_cntField;
        }
        set {
            this.o_user_cntField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_lobby_r {
    
    private long i_user_noField;
    
    private string i_pub_dataField;
    
    private string xhashField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public string i_pub_data {
        get {
            return this.i_pub_dataField;
        }
        set {
            this.i_pub_dataField = value;
        }
    }
    
    public string xhash {
        get {
            return this.xhashField;
        }
        set {
            this.xhashField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_arena_friend_rank_r {
    
    private arena_friend_rank_info[] friend_ranksField;
    
    private int o_resultField;
    
    public arena_friend_rank_info[] friend_ranks {
        get {
            return this.friend_ranksField;
        }
        set {
            this.friend_ranksField = value;
        }
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_friend_rank_r {
    
    private long i_user_noField;
    
    private long[] i_friend_user_nosField;
    
    private string xhashField;
    
    private string i_friend_check_stringField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long[] i_friend_user_nos {
        get {
            return this.i_friend_user_nosField;
        }
        set {
            this.i_friend_user_nosField = value;
        }
    }
    
    public string xhash {
        get {
            return this.xhashField;
        }
        set {
            this.xhashField = value;
        }
    }
    
    public string i_friend_check_string {
        get {
            return this.i_friend_check_stringField;
        }
        set {
            this.i_friend_check_stringField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class arena_top_rank {
    
    private int rankField;
    
    private long user_noField;
    
    private string pub_dataField;
    
    private sbyte defence_cntField;
    
    public int rank {
        get {
            return this.rankField;
        }
        set {
            this.rankField = value;
        }
    }
    
    public long user_no {
        get {
            return this.user_noField;
        }
        set {
            this.user_noField = value;
        }
    }
    
    public string pub_data {
        get {
            return this.pub_dataField;
        }
        set {
            this.pub_dataField = value;
        }
    }
    
    public sbyte defence_cnt {
        get {
            return this.defence_cntField;
        }
        set {
            this.defence_cntField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class i_arena_top_rank_r {
    
    private long i_user_noField;
    
    private int i_limitField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_limit {
        get {
            return this.i_limitField;
        }
        set {
            this.i_limitField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gamestudio.example:7069")]
public class o_game_real_raid_round_end {
    
    private int o_prev_total_raid_pointField;
    
    private int o_total_raid_pointField;
    
    private int o_best_raid_indexField;
    
    private int o_best_raid_pointField;
    
    private int o_best_raid_secField;
    
    private int o_p_coin_mField;
    
    private int o_p_coin_rField;
    
    private int o_passed_sec_mField;
    
    private int o_passed_sec_rField;
    
    private int o_cur_gemstoneField;

    private int o_resultField;
    
    public int o_prev_total_raid_point {
        get {
            return this.o_prev_total_raid_pointField;
        }
        set {
            this.o_prev_total_raid_pointField = value;
        }
    }
    
    public int o_total_raid_point {
        get {
            return this.o_total_raid_pointField;
        }
        set {
            this.o_total_raid_pointField = value;
        }
    }
    
    public int o_best_raid_index {
        get {
            return this.o_best_raid_indexField;
        }
        set {
            this.o_best_raid_indexField = value;
        }
    }
    
    public int o_best_raid_point {
        get {
            return this.o_best_raid_pointField;
        }
        set {
            this.o_best_raid_pointField = value;
        }
    }
    
    public int o_best_raid_sec {
        get {
            return this.o_best_raid_secField;
        }
        set {
            this.o_best_raid_secField = value;
        }
    }
    
    public int o_p_coin_m {
        get {
            return this.o_p_coin_mField;
        }
        set {
            this.o_p_coin_mField = value;
        }
    }
    
    public int o_p_coin_r {
        get {
            return this.o_p_coin_rField;
        }
        set {
            this.o_p_coin_rField = value;
        }
    }
    
    public int o_passed_sec_m {
        get {
            return this.o_passed_sec_mField;
        }
        set {
            this.o_passed_sec_mField = value;
        }
    }
    
    public int o_passed_sec_r {
        get {
            return this.o_passed_sec_rField;
        }
        set {
            this.o_passed_sec_rField = value;
        }
    }
    
    public int o_cur_gemstone {
        get {
            return this.o_cur_gemstoneField;
        }
        set {
            this.o_cur_gemstoneField = value;
        }
    }

    public int o_result
    {
        get
        {
            return this.o_resultField;
        }
        set
        {
            this.o_resultField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class period_event
{
    
    private long event_noField;
    
    private string titleField;
    
    private string bodyField;
    
    private sbyte use_periodField;
    
    private byte event_typeField;
    
    private System.DateTime start_timeField;
    
    private System.DateTime end_timeField;
    
    private int event_value_1Field;
    
    private int event_value_2Field;
    
    private int event_value_3Field;
    
    private byte ex_optionField;
    
    public long event_no
    {
        get {
            return this.event_noField;
        }
        set {
            this.event_noField = value;
        }
    }
    
    public string title
    {
        get {
            return this.titleField;
        }
        set {
            this.titleField = value;
        }
    }
    
    public string body
    {
        get {
            return this.bodyField;
        }
        set {
            this.bodyField = value;
        }
    }
    
    public sbyte use_period
    {
        get {
            return this.use_periodField;
        }
        set {
            this.use_periodField = value;
        }
    }
    
    public byte event_type
    {
        get {
            return this.event_typeField;
        }
        set {
            this.event_typeField = value;
        }
    }
    
    public System.DateTime start_time
    {
        get {
            return this.start_timeField;
        }
        set {
            this.start_timeField = value;
        }
    }
    
    public System.DateTime end_time
    {
        get {
            return this.end_timeField;
        }
        set {
            this.end_timeField = value;
        }
    }
    
    public int event_value_1
    {
        get {
            return this.event_value_1Field;
        }
        set {
            this.event_value_1Field = value;
        }
    }
    
    public int event_value_2
    {
        get {
            return this.event_value_2Field;
        }
        set {
            this.event_value_2Field = value;
        }
    }
    
    public int event_value_3
    {
        get {
            return this.event_value_3Field;
        }
        set {
            this.event_value_3Field = value;
        }
    }
    
    public byte ex_option
    {
        get {
            return this.ex_optionField;
        }
        set {
            this.ex_optionField = value;
        }
    }
}


[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class member_buff
{
    
    private byte buff_typeField;
    
    private int buff_valueField;
    
    private int remain_secField;
    
    private byte isTodayChangedField;
    
    public byte buff_type
    {
        get {
            return this.buff_typeField;
        }
        set {
            this.buff_typeField = value;
        }
    }
    
    public int buff_value
    {
        get {
            return this.buff_valueField;
        }
        set {
            this.buff_valueField = value;
        }
    }
    
    public int remain_sec
    {
        get {
            return this.remain_secField;
        }
        set {
            this.remain_secField = value;
        }
    }
    
    public byte isTodayChanged
    {
        get {
            return this.isTodayChangedField;
        }
        set {
            this.isTodayChangedField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class clan_buff
{
    
    private byte buff_typeField;
    
    private int buff_valueField;
    
    private int remain_secField;
    
    private byte isTodayChangedField;
    
    public byte buff_type
    {
        get {
            return this.buff_typeField;
        }
        set {
            this.buff_typeField = value;
        }
    }
    
    public int buff_value
    {
        get {
            return this.buff_valueField;
        }
        set {
            this.buff_valueField = value;
        }
    }
    
    public int remain_sec
    {
        get {
            return this.remain_secField;
        }
        set {
            this.remain_secField = value;
        }
    }
    
    public byte isTodayChanged
    {
        get {
            return this.isTodayChangedField;
        }
        set {
            this.isTodayChangedField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_game_all_out_war_start
{
    
    private long i_user_noField;
    
    private int i_mission_indexField;
    
    private byte i_group_noField;
    
    private int i_week_noField;
    
    private byte i_use_gemstoneField;
    
    private used_char_info[] i_used_char_listField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_mission_index
    {
        get {
            return this.i_mission_indexField;
        }
        set {
            this.i_mission_indexField = value;
        }
    }
    
    public byte i_group_no
    {
        get {
            return this.i_group_noField;
        }
        set {
            this.i_group_noField = value;
        }
    }
    
    public int i_week_no
    {
        get {
            return this.i_week_noField;
        }
        set {
            this.i_week_noField = value;
        }
    }
    
    public byte i_use_gemstone
    {
        get {
            return this.i_use_gemstoneField;
        }
        set {
            this.i_use_gemstoneField = value;
        }
    }
    
    public used_char_info[] i_used_char_list
    {
        get {
            return this.i_used_char_listField;
        }
        set {
            this.i_used_char_listField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class used_char_info
{
    
    private sbyte slot_idxField;
    
    private long char_noField;
    
    private sbyte char_gradeField;
    
    private int char_indexField;
    
    private byte char_levelField;
    
    private byte enchant_levelField;
    
    private byte enchant_level2Field;
    
    private int char_expField;
    
    private int[] rune_listField;
    
    public sbyte slot_idx
    {
        get {
            return this.slot_idxField;
        }
        set {
            this.slot_idxField = value;
        }
    }
    
    public long char_no
    {
        get {
            return this.char_noField;
        }
        set {
            this.char_noField = value;
        }
    }
    
    public sbyte char_grade
    {
        get {
            return this.char_gradeField;
        }
        set {
            this.char_gradeField = value;
        }
    }
    
    public int char_index
    {
        get {
            return this.char_indexField;
        }
        set {
            this.char_indexField = value;
        }
    }
    
    public byte char_level
    {
        get {
            return this.char_levelField;
        }
        set {
            this.char_levelField = value;
        }
    }
    
    public byte enchant_level
    {
        get {
            return this.enchant_levelField;
        }
        set {
            this.enchant_levelField = value;
        }
    }
    
    public byte enchant_level2
    {
        get {
            return this.enchant_level2Field;
        }
        set {
            this.enchant_level2Field = value;
        }
    }
    
    public int char_exp
    {
        get {
            return this.char_expField;
        }
        set {
            this.char_expField = value;
        }
    }
    
    public int[] rune_list
    {
        get {
            return this.rune_listField;
        }
        set {
            this.rune_listField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_game_all_out_war_refresh_char_d
{
    
    private int o_cur_gemstoneField;
    
    private int o_resultField;
    
    public int o_cur_gemstone
    {
        get {
            return this.o_cur_gemstoneField;
        }
        set {
            this.o_cur_gemstoneField = value;
        }
    }
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class used_char_all_out_war_info
{
    
    private long char_noField;
    
    private short used_countField;
    
    public long char_no
    {
        get {
            return this.char_noField;
        }
        set {
            this.char_noField = value;
        }
    }
    
    public short used_count
    {
        get {
            return this.used_countField;
        }
        set {
            this.used_countField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_game_all_out_war_refresh_char_d
{
    
    private long i_user_noField;
    
    private used_char_all_out_war_info[] i_char_listField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public used_char_all_out_war_info[] i_char_list
    {
        get {
            return this.i_char_listField;
        }
        set {
            this.i_char_listField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class my_stage_score
{
    
    private int stage_noField;
    
    private int scoreField;
    
    public int stage_no
    {
        get {
            return this.stage_noField;
        }
        set {
            this.stage_noField = value;
        }
    }
    
    public int score
    {
        get {
            return this.scoreField;
        }
        set {
            this.scoreField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_game_all_out_war_info_r
{
    
    private int o_prev_all_out_war_weekField;
    
    private int o_cur_week_noField;
    
    private int o_remain_secField;
    
    private RankInfo o_my_total_rankingField;
    
    private my_stage_score[] o_my_stage_scoreField;
    
    private int o_resultField;
    
    public int o_prev_all_out_war_week
    {
        get {
            return this.o_prev_all_out_war_weekField;
        }
        set {
            this.o_prev_all_out_war_weekField = value;
        }
    }
    
    public int o_cur_week_no
    {
        get {
            return this.o_cur_week_noField;
        }
        set {
            this.o_cur_week_noField = value;
        }
    }
    
    public int o_remain_sec
    {
        get {
            return this.o_remain_secField;
        }
        set {
            this.o_remain_secField = value;
        }
    }
    
    public RankInfo o_my_total_ranking
    {
        get {
            return this.o_my_total_rankingField;
        }
        set {
            this.o_my_total_rankingField = value;
        }
    }
    
    public my_stage_score[] o_my_stage_score
    {
        get {
            return this.o_my_stage_scoreField;
        }
        set {
            this.o_my_stage_scoreField = value;
        }
    }
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_game_all_out_war_info_r
{
    
    private long i_user_noField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class stage_ranking_info
{
    
    private int stage_noField;
    
    private string nick_nameField;
    
    private int scoreField;
    
    public int stage_no
    {
        get {
            return this.stage_noField;
        }
        set {
            this.stage_noField = value;
        }
    }
    
    public string nick_name
    {
        get {
            return this.nick_nameField;
        }
        set {
            this.nick_nameField = value;
        }
    }
    
    public int score
    {
        get {
            return this.scoreField;
        }
        set {
            this.scoreField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_game_all_out_war_ranking_info_r
{
    
    private RankInfo o_prev_best_rankingField;
    
    private RankInfo[] o_total_rankingField;
    
    private stage_ranking_info[] o_stage_rankingField;
    
    private int o_resultField;
    
    public RankInfo o_prev_best_ranking
    {
        get {
            return this.o_prev_best_rankingField;
        }
        set {
            this.o_prev_best_rankingField = value;
        }
    }
    
    public RankInfo[] o_total_ranking
    {
        get {
            return this.o_total_rankingField;
        }
        set {
            this.o_total_rankingField = value;
        }
    }
    
    public stage_ranking_info[] o_stage_ranking
    {
        get {
            return this.o_stage_rankingField;
        }
        set {
            this.o_stage_rankingField = value;
        }
    }
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_game_all_out_war_ranking_info_r
{
    
    private long i_user_noField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_equip_item_e
{
    
    private int o_resultField;
    
    private int o_cur_weapon_stoneField;
    
    private int o_cur_armor_stoneField;
    
    private int o_cur_acc_stoneField;
    
    private short o_cur_item_cntField;
    
    private short o_max_item_slotField;
    
    private int o_success_gradeField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_cur_weapon_stone
    {
        get {
            return this.o_cur_weapon_stoneField;
        }
        set {
            this.o_cur_weapon_stoneField = value;
        }
    }
    
    public int o_cur_armor_stone
    {
        get {
            return this.o_cur_armor_stoneField;
        }
        set {
            this.o_cur_armor_stoneField = value;
        }
    }
    
    public int o_cur_acc_stone
    {
        get {
            return this.o_cur_acc_stoneField;
        }
        set {
            this.o_cur_acc_stoneField = value;
        }
    }
    
    public short o_cur_item_cnt
    {
        get {
            return this.o_cur_item_cntField;
        }
        set {
            this.o_cur_item_cntField = value;
        }
    }
    
    public short o_max_item_slot
    {
        get {
            return this.o_max_item_slotField;
        }
        set {
            this.o_max_item_slotField = value;
        }
    }
    
    public int o_success_grade
    {
        get {
            return this.o_success_gradeField;
        }
        set {
            this.o_success_gradeField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class equip_item_extraction_elem
{
    
    private long item_noField;
    
    private int item_indexField;
    
    public long item_no
    {
        get {
            return this.item_noField;
        }
        set {
            this.item_noField = value;
        }
    }
    
    public int item_index
    {
        get {
            return this.item_indexField;
        }
        set {
            this.item_indexField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_equip_item_e
{
    
    private long i_user_noField;
    
    private equip_item_extraction_elem[] i_equip_item_listField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public equip_item_extraction_elem[] i_equip_item_list
    {
        get {
            return this.i_equip_item_listField;
        }
        set {
            this.i_equip_item_listField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_item_bag_u
{
    
    private int o_resultField;
    
    private short o_cur_item_cntField;
    
    private short o_max_item_slotField;
    
    private int o_gemstoneField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public short o_cur_item_cnt
    {
        get {
            return this.o_cur_item_cntField;
        }
        set {
            this.o_cur_item_cntField = value;
        }
    }
    
    public short o_max_item_slot
    {
        get {
            return this.o_max_item_slotField;
        }
        set {
            this.o_max_item_slotField = value;
        }
    }
    
    public int o_gemstone
    {
        get {
            return this.o_gemstoneField;
        }
        set {
            this.o_gemstoneField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_item_bag_u
{
    
    private long i_user_noField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_item_slot_d
{
    
    private int o_resultField;
    
    private short o_cur_item_cntField;
    
    private short o_max_item_slotField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public short o_cur_item_cnt
    {
        get {
            return this.o_cur_item_cntField;
        }
        set {
            this.o_cur_item_cntField = value;
        }
    }
    
    public short o_max_item_slot
    {
        get {
            return this.o_max_item_slotField;
        }
        set {
            this.o_max_item_slotField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_item_slot_d
{
    
    private long i_user_noField;
    
    private long i_char_noField;
    
    private sbyte i_slotField;
    
    private long i_item_noField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_char_no
    {
        get {
            return this.i_char_noField;
        }
        set {
            this.i_char_noField = value;
        }
    }
    
    public sbyte i_slot
    {
        get {
            return this.i_slotField;
        }
        set {
            this.i_slotField = value;
        }
    }
    
    public long i_item_no
    {
        get {
            return this.i_item_noField;
        }
        set {
            this.i_item_noField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_item_slot_cu
{
    
    private int o_resultField;
    
    private short o_cur_item_cntField;
    
    private short o_max_item_slotField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public short o_cur_item_cnt
    {
        get {
            return this.o_cur_item_cntField;
        }
        set {
            this.o_cur_item_cntField = value;
        }
    }
    
    public short o_max_item_slot
    {
        get {
            return this.o_max_item_slotField;
        }
        set {
            this.o_max_item_slotField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_item_slot_cu
{
    
    private long i_user_noField;
    
    private long i_char_noField;
    
    private sbyte i_slotField;
    
    private long i_old_item_noField;
    
    private long i_new_item_noField;
    
    private int i_old_item_indexField;
    
    private int i_new_item_indexField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_char_no
    {
        get {
            return this.i_char_noField;
        }
        set {
            this.i_char_noField = value;
        }
    }
    
    public sbyte i_slot
    {
        get {
            return this.i_slotField;
        }
        set {
            this.i_slotField = value;
        }
    }
    
    public long i_old_item_no
    {
        get {
            return this.i_old_item_noField;
        }
        set {
            this.i_old_item_noField = value;
        }
    }
    
    public long i_new_item_no
    {
        get {
            return this.i_new_item_noField;
        }
        set {
            this.i_new_item_noField = value;
        }
    }
    
    public int i_old_item_index
    {
        get {
            return this.i_old_item_indexField;
        }
        set {
            this.i_old_item_indexField = value;
        }
    }
    
    public int i_new_item_index
    {
        get {
            return this.i_new_item_indexField;
        }
        set {
            this.i_new_item_indexField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_equip_item_u
{
    
    private int o_resultField;
    
    private long o_moneyField;
    
    private int o_gemstoneField;
    
    private sbyte o_enchant_resultField;
    
    private long o_item_noField;
    
    private sbyte o_new_enchant_levelField;
    
    private short o_enchant_pointField;
    
    private int o_cur_weapon_stoneField;
    
    private int o_cur_armor_stoneField;
    
    private int o_cur_acc_stoneField;
    
    private sbyte o_use_shard_indexField;
    
    private int o_cur_shard_valueField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public long o_money
    {
        get {
            return this.o_moneyField;
        }
        set {
            this.o_moneyField = value;
        }
    }
    
    public int o_gemstone
    {
        get {
            return this.o_gemstoneField;
        }
        set {
            this.o_gemstoneField = value;
        }
    }
    
    public sbyte o_enchant_result
    {
        get {
            return this.o_enchant_resultField;
        }
        set {
            this.o_enchant_resultField = value;
        }
    }
    
    public long o_item_no
    {
        get {
            return this.o_item_noField;
        }
        set {
            this.o_item_noField = value;
        }
    }
    
    public sbyte o_new_enchant_level
    {
        get {
            return this.o_new_enchant_levelField;
        }
        set {
            this.o_new_enchant_levelField = value;
        }
    }
    
    public short o_enchant_point
    {
        get {
            return this.o_enchant_pointField;
        }
        set {
            this.o_enchant_pointField = value;
        }
    }
    
    public int o_cur_weapon_stone
    {
        get {
            return this.o_cur_weapon_stoneField;
        }
        set {
            this.o_cur_weapon_stoneField = value;
        }
    }
    
    public int o_cur_armor_stone
    {
        get {
            return this.o_cur_armor_stoneField;
        }
        set {
            this.o_cur_armor_stoneField = value;
        }
    }
    
    public int o_cur_acc_stone
    {
        get {
            return this.o_cur_acc_stoneField;
        }
        set {
            this.o_cur_acc_stoneField = value;
        }
    }
    
    public sbyte o_use_shard_index
    {
        get {
            return this.o_use_shard_indexField;
        }
        set {
            this.o_use_shard_indexField = value;
        }
    }
    
    public int o_cur_shard_value
    {
        get {
            return this.o_cur_shard_valueField;
        }
        set {
            this.o_cur_shard_valueField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_equip_item_u
{
    
    private long i_user_noField;
    
    private long i_item_noField;
    
    private sbyte i_cur_enchant_levelField;
    
    private short i_enchant_pointField;
    
    private int i_item_indexField;
    
    private sbyte i_enchant_typeField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_item_no
    {
        get {
            return this.i_item_noField;
        }
        set {
            this.i_item_noField = value;
        }
    }
    
    public sbyte i_cur_enchant_level
    {
        get {
            return this.i_cur_enchant_levelField;
        }
        set {
            this.i_cur_enchant_levelField = value;
        }
    }
    
    public short i_enchant_point
    {
        get {
            return this.i_enchant_pointField;
        }
        set {
            this.i_enchant_pointField = value;
        }
    }
    
    public int i_item_index
    {
        get {
            return this.i_item_indexField;
        }
        set {
            this.i_item_indexField = value;
        }
    }
    
    public sbyte i_enchant_type
    {
        get {
            return this.i_enchant_typeField;
        }
        set {
            this.i_enchant_typeField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class o_character_item_d
{
    
    private int o_resultField;
    
    private long o_cur_moneyField;
    
    private short o_cur_item_cntField;
    
    private short o_max_item_slotField;
    
    public int o_result
    {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public long o_cur_money
    {
        get {
            return this.o_cur_moneyField;
        }
        set {
            this.o_cur_moneyField = value;
        }
    }
    
    public short o_cur_item_cnt
    {
        get {
            return this.o_cur_item_cntField;
        }
        set {
            this.o_cur_item_cntField = value;
        }
    }
    
    public short o_max_item_slot
    {
        get {
            return this.o_max_item_slotField;
        }
        set {
            this.o_max_item_slotField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class item_delete_info
{
    
    private long item_noField;
    
    private int item_indexField;
    
    public long item_no
    {
        get {
            return this.item_noField;
        }
        set {
            this.item_noField = value;
        }
    }
    
    public int item_index
    {
        get {
            return this.item_indexField;
        }
        set {
            this.item_indexField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.game-server.example:7069")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class i_character_item_d
{
    
    private long i_user_noField;
    
    private item_delete_info[] i_item_listField;
    
    public long i_user_no
    {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public item_delete_info[] i_item_list
    {
        get {
            return this.i_item_listField;
        }
        set {
            this.i_item_listField = value;
        }
    }
}

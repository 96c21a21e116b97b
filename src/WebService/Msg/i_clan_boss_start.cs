using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_boss_start {
    private long i_user_noField;
    private int i_boss_noField;
    private int i_mission_indexField;
    private sbyte i_helper_cntField;
    private long i_helper_user_no_1Field;
    private long i_helper_user_no_2Field;
    private int[] i_used_buff_listField;
    private byte i_group_noField;
    private used_char_info[] i_used_char_listField;
    private int i_user_levelField;
    private int i_user_expField;
    private string xhashField;
    
    public i_clan_boss_start() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_boss_no { get { return this.i_boss_noField; } set { this.i_boss_noField = value; } }
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public sbyte i_helper_cnt { get { return this.i_helper_cntField; } set { this.i_helper_cntField = value; } }
    public long i_helper_user_no_1 { get { return this.i_helper_user_no_1Field; } set { this.i_helper_user_no_1Field = value; } }
    public long i_helper_user_no_2 { get { return this.i_helper_user_no_2Field; } set { this.i_helper_user_no_2Field = value; } }
    public int[] i_used_buff_list { get { return this.i_used_buff_listField; } set { this.i_used_buff_listField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public int i_user_level { get { return this.i_user_levelField; } set { this.i_user_levelField = value; } }
    public int i_user_exp { get { return this.i_user_expField; } set { this.i_user_expField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
}

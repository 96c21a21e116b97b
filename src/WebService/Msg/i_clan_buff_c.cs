using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_buff_c {
    private long i_user_noField;
    private byte i_gradeField;
    private int i_clan_noField;
    private int i_selected_gradeField;
    private int i_clan_buff_indexField;
    private byte i_clan_buff_countField;
    private int i_use_gemField;
    
    public i_clan_buff_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_grade { get { return this.i_gradeField; } set { this.i_gradeField = value; } }
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public int i_selected_grade { get { return this.i_selected_gradeField; } set { this.i_selected_gradeField = value; } }
    public int i_clan_buff_index { get { return this.i_clan_buff_indexField; } set { this.i_clan_buff_indexField = value; } }
    public byte i_clan_buff_count { get { return this.i_clan_buff_countField; } set { this.i_clan_buff_countField = value; } }
    public int i_use_gem { get { return this.i_use_gemField; } set { this.i_use_gemField = value; } }
}

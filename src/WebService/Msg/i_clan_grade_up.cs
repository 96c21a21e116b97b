using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_grade_up {
    private long i_user_noField;
    private byte i_cur_gradeField;
    private byte i_selected_gradeField;
    private int i_clan_noField;
    private int i_use_gemField;
    
    public i_clan_grade_up() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_cur_grade { get { return this.i_cur_gradeField; } set { this.i_cur_gradeField = value; } }
    public byte i_selected_grade { get { return this.i_selected_gradeField; } set { this.i_selected_gradeField = value; } }
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public int i_use_gem { get { return this.i_use_gemField; } set { this.i_use_gemField = value; } }
}

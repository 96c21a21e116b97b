using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_minor_arena_round_start_u {
    private long i_user_noField;
    private long i_arena_noField;
    private used_char_info[] i_used_char_listField;
    private sbyte i_keep_winField;
    private int i_target_rmdField;
    private int i_user_rmdField;
    private string xhashField;
    private long i_target_user_noField;
    private short i_target_user_levelField;
    
    public i_minor_arena_round_start_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_arena_no { get { return this.i_arena_noField; } set { this.i_arena_noField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public sbyte i_keep_win { get { return this.i_keep_winField; } set { this.i_keep_winField = value; } }
    public int i_target_rmd { get { return this.i_target_rmdField; } set { this.i_target_rmdField = value; } }
    public int i_user_rmd { get { return this.i_user_rmdField; } set { this.i_user_rmdField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
    public short i_target_user_level { get { return this.i_target_user_levelField; } set { this.i_target_user_levelField = value; } }
}

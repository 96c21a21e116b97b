using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_minor_arena_round_end_u {
    private long i_user_noField;
    private long i_arena_noField;
    private byte i_win_flagField;
    private int i_rank_pointField;
    private int i_honor_pointField;
    private string i_pub_dataField;
    private string xhashField;
    private long i_target_user_noField;
    
    public i_minor_arena_round_end_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_arena_no { get { return this.i_arena_noField; } set { this.i_arena_noField = value; } }
    public byte i_win_flag { get { return this.i_win_flagField; } set { this.i_win_flagField = value; } }
    public int i_rank_point { get { return this.i_rank_pointField; } set { this.i_rank_pointField = value; } }
    public int i_honor_point { get { return this.i_honor_pointField; } set { this.i_honor_pointField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
}

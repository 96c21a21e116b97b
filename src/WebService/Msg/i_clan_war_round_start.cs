using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_war_round_start {
    private string xhashField;
    private long i_user_noField;
    private int i_cur_seasonField;
    private int i_clan_war_dayField;
    private long i_target_user_noField;
    private used_char_info[] i_used_char_listField;
    private string i_pub_dataField;
    private byte i_random_choiceField;
    
    public i_clan_war_round_start() {
    }
    
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_cur_season { get { return this.i_cur_seasonField; } set { this.i_cur_seasonField = value; } }
    public int i_clan_war_day { get { return this.i_clan_war_dayField; } set { this.i_clan_war_dayField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
    public used_char_info[] i_used_char_list { get { return this.i_used_char_listField; } set { this.i_used_char_listField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
    public byte i_random_choice { get { return this.i_random_choiceField; } set { this.i_random_choiceField = value; } }
}

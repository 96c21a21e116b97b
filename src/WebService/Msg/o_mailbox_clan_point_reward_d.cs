using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_clan_point_reward_d {
    private int o_resultField;
    private ulong o_cur_clan_pointField;
    private uint o_cur_loyalty_pointField;
    
    public o_mailbox_clan_point_reward_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public ulong o_cur_clan_point { get { return this.o_cur_clan_pointField; } set { this.o_cur_clan_pointField = value; } }
    public uint o_cur_loyalty_point { get { return this.o_cur_loyalty_pointField; } set { this.o_cur_loyalty_pointField = value; } }
}

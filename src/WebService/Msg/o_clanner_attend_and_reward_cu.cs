using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clanner_attend_and_reward_cu {
    private int o_resultField;
    private int o_attend_countField;
    private ulong o_after_clan_scoreField;
    private ulong o_cur_scoreField;
    private int o_can_rewardField;
    
    public o_clanner_attend_and_reward_cu() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_attend_count { get { return this.o_attend_countField; } set { this.o_attend_countField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public int o_can_reward { get { return this.o_can_rewardField; } set { this.o_can_rewardField = value; } }
}

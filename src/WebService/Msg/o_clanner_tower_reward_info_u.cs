using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clanner_tower_reward_info_u {
    private int o_resultField;
    private mission_reward_info o_mission_rewardField;
    private clanner_tower_reward_info_u_db_info o_dbField;
    
    public o_clanner_tower_reward_info_u() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public mission_reward_info o_mission_reward { get { return this.o_mission_rewardField; } set { this.o_mission_rewardField = value; } }
    public clanner_tower_reward_info_u_db_info o_db { get { return this.o_dbField; } set { this.o_dbField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_round_reward_v19 {
    private int o_resultField;
    private mission_reward_info o_mission_rewardField;
    private game_round_reward_v19_db_info o_dbField;
    
    public o_game_round_reward_v19() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public mission_reward_info o_mission_reward { get { return this.o_mission_rewardField; } set { this.o_mission_rewardField = value; } }
    public game_round_reward_v19_db_info o_db { get { return this.o_dbField; } set { this.o_dbField = value; } }
}

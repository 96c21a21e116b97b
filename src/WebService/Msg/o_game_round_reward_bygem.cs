using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_round_reward_bygem {
    private int o_resultField;
    private int reward_indexField;
    private game_round_reward_bygem_db_info o_dbField;
    
    public o_game_round_reward_bygem() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int reward_index { get { return this.reward_indexField; } set { this.reward_indexField = value; } }
    public game_round_reward_bygem_db_info o_db { get { return this.o_dbField; } set { this.o_dbField = value; } }
}

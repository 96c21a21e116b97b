using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_round_reward_v25 {
    private int i_mission_indexField;
    private long i_user_noField;
    private string xhashField;
    private int i_cleared_stageField;
    private long i_game_noField;
    
    public i_game_round_reward_v25() {
    }
    
    public int i_mission_index { get { return this.i_mission_indexField; } set { this.i_mission_indexField = value; } }
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public int i_cleared_stage { get { return this.i_cleared_stageField; } set { this.i_cleared_stageField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
}

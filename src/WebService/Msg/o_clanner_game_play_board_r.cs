using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clanner_game_play_board_r {
    private int o_resultField;
    private clanner_game_play_board[] clanner_game_play_boardsField;
    
    public o_clanner_game_play_board_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public clanner_game_play_board[] clanner_game_play_boards { get { return this.clanner_game_play_boardsField; } set { this.clanner_game_play_boardsField = value; } }
}

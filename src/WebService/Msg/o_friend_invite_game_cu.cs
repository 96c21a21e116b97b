using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_friend_invite_game_cu {
    private int o_resultField;
    private int o_cur_invite_cntField;
    
    public o_friend_invite_game_cu() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_invite_cnt { get { return this.o_cur_invite_cntField; } set { this.o_cur_invite_cntField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_game_real_raid_get_match_server_ip {
    private int o_resultField;
    private string ipField;
    private ushort portField;
    
    public o_game_real_raid_get_match_server_ip() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public string ip { get { return this.ipField; } set { this.ipField = value; } }
    public ushort port { get { return this.portField; } set { this.portField = value; } }
}

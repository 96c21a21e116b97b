using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class invite_game_info {
    private string platform_user_idField;
    private int invite_countField;
    private int platform_typeField;
    
    public invite_game_info() {
    }
    
    public string platform_user_id { get { return this.platform_user_idField; } set { this.platform_user_idField = value; } }
    public int invite_count { get { return this.invite_countField; } set { this.invite_countField = value; } }
    public int platform_type { get { return this.platform_typeField; } set { this.platform_typeField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class search_nickname_result {
    private long user_noField;
    private string nick_nameField;
    private int user_levelField;
    
    public search_nickname_result() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public string nick_name { get { return this.nick_nameField; } set { this.nick_nameField = value; } }
    public int user_level { get { return this.user_levelField; } set { this.user_levelField = value; } }
}

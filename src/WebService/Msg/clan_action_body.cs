using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clan_action_body {
    private int aField;
    private string cField;
    private string bField;
    private string dField;
    private string eField;
    
    public clan_action_body() {
    }
    
    public int a { get { return this.aField; } set { this.aField = value; } }
    public string c { get { return this.cField; } set { this.cField = value; } }
    public string b { get { return this.bField; } set { this.bField = value; } }
    public string d { get { return this.dField; } set { this.dField = value; } }
    public string e { get { return this.eField; } set { this.eField = value; } }
}

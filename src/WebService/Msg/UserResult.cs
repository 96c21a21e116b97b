using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class UserResult {
    private int typeField;
    private int valueField;
    private int value_bField;
    private int indexField;
    
    public UserResult() {
    }
    
    public int type { get { return this.typeField; } set { this.typeField = value; } }
    public int value { get { return this.valueField; } set { this.valueField = value; } }
    public int value_b { get { return this.value_bField; } set { this.value_bField = value; } }
    public int index { get { return this.indexField; } set { this.indexField = value; } }
}

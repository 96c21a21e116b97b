using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class castle_hist_info {
    private int castle_noField;
    private int roundField;
    
    public castle_hist_info() {
    }
    
    public int castle_no { get { return this.castle_noField; } set { this.castle_noField = value; } }
    public int round { get { return this.roundField; } set { this.roundField = value; } }
}

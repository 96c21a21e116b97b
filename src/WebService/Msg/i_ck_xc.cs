using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_ck_xc {
    private long unField;
    private string hField;
    
    public i_ck_xc() {
    }
    
    public long un { get { return this.unField; } set { this.unField = value; } }
    public string h { get { return this.hField; } set { this.hField = value; } }
}

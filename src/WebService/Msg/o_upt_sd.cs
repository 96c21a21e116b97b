using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_upt_sd {
    private string o_xc_seedField;
    
    public o_upt_sd() {
    }
    
    public string o_xc_seed { get { return this.o_xc_seedField; } set { this.o_xc_seedField = value; } }
}

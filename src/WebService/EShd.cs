using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069"), 
System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.gameserver.example:7069", IsNullable=false)]
[System.SerializableAttribute()]
public class EShd : System.Web.Services.Protocols.SoapHeader {
    
    public EShd() {
    }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_ultimate_crush {
    
    private long i_user_noField;
    
    private ultimate_crush_elem[] crushListField;
    
    public i_ultimate_crush() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public ultimate_crush_elem[] crushList {
        get {
            return this.crushListField;
        }
        set {
            this.crushListField = value;
        }
    }
}

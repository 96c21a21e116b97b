using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class user_level_extention_info {
    
    private int extention_indexField;
    
    private int countField;
    
    public user_level_extention_info() {
    }
    
    public int extention_index {
        get {
            return this.extention_indexField;
        }
        set {
            this.extention_indexField = value;
        }
    }
    
    public int count {
        get {
            return this.countField;
        }
        set {
            this.countField = value;
        }
    }
}

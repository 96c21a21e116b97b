using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_soul_stone_extraction {
    
    private long i_user_noField;
    
    private extraction_elem[] extractionListField;
    
    public i_soul_stone_extraction() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public extraction_elem[] extractionList {
        get {
            return this.extractionListField;
        }
        set {
            this.extractionListField = value;
        }
    }
}

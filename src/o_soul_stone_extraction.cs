using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_soul_stone_extraction {
    
    private int o_resultField;
    
    private int o_current_soul_stoneField;
    
    private int o_success_gradeField;
    
    public o_soul_stone_extraction() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_current_soul_stone {
        get {
            return this.o_current_soul_stoneField;
        }
        set {
            this.o_current_soul_stoneField = value;
        }
    }
    
    public int o_success_grade {
        get {
            return this.o_success_gradeField;
        }
        set {
            this.o_success_gradeField = value;
        }
    }
}

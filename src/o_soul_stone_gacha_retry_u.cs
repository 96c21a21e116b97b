using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_soul_stone_gacha_retry_u {
    
    private int o_resultField;
    
    private int o_current_gemstoneField;
    
    private long o_char_noField;
    
    private int o_char_indexField;
    
    public o_soul_stone_gacha_retry_u() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_current_gemstone {
        get {
            return this.o_current_gemstoneField;
        }
        set {
            this.o_current_gemstoneField = value;
        }
    }
    
    public long o_char_no {
        get {
            return this.o_char_noField;
        }
        set {
            this.o_char_noField = value;
        }
    }
    
    public int o_char_index {
        get {
            return this.o_char_indexField;
        }
        set {
            this.o_char_indexField = value;
        }
    }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_user_level_extention_reset {
    
    private long i_user_noField;
    
    private short i_user_levelField;
    
    private int i_use_gemstoneField;
    
    public i_user_level_extention_reset() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public short i_user_level {
        get {
            return this.i_user_levelField;
        }
        set {
            this.i_user_levelField = value;
        }
    }
    
    public int i_use_gemstone {
        get {
            return this.i_use_gemstoneField;
        }
        set {
            this.i_use_gemstoneField = value;
        }
    }
}

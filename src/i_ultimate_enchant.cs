using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_ultimate_enchant {
    
    private long i_user_noField;
    
    private long i_char_noField;
    
    private int i_char_indexField;
    
    private byte i_is_enchantField;
    
    private byte i_enchant_levelField;
    
    private byte i_enchant_typeField;
    
    private string i_ultimate_dataField;
    
    public i_ultimate_enchant() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_char_no {
        get {
            return this.i_char_noField;
        }
        set {
            this.i_char_noField = value;
        }
    }
    
    public int i_char_index {
        get {
            return this.i_char_indexField;
        }
        set {
            this.i_char_indexField = value;
        }
    }
    
    public byte i_is_enchant {
        get {
            return this.i_is_enchantField;
        }
        set {
            this.i_is_enchantField = value;
        }
    }
    
    public byte i_enchant_level {
        get {
            return this.i_enchant_levelField;
        }
        set {
            this.i_enchant_levelField = value;
        }
    }
    
    public byte i_enchant_type {
        get {
            return this.i_enchant_typeField;
        }
        set {
            this.i_enchant_typeField = value;
        }
    }
    
    public string i_ultimate_data {
        get {
            return this.i_ultimate_dataField;
        }
        set {
            this.i_ultimate_dataField = value;
        }
    }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ultimate_enchant {
    
    private int o_resultField;
    
    private byte o_enchant_levelField;
    
    private string o_ultimate_dataField;
    
    private int o_current_karmaField;
    
    private int o_current_elem_ice_pointField;
    
    private int o_current_elem_electric_pointField;
    
    private int o_current_elem_earth_pointField;
    
    private int o_current_elem_fire_pointField;
    
    private long o_current_moneyField;
    
    public o_ultimate_enchant() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public byte o_enchant_level {
        get {
            return this.o_enchant_levelField;
        }
        set {
            this.o_enchant_levelField = value;
        }
    }
    
    public string o_ultimate_data {
        get {
            return this.o_ultimate_dataField;
        }
        set {
            this.o_ultimate_dataField = value;
        }
    }
    
    public int o_current_karma {
        get {
            return this.o_current_karmaField;
        }
        set {
            this.o_current_karmaField = value;
        }
    }
    
    public int o_current_elem_ice_point {
        get {
            return this.o_current_elem_ice_pointField;
        }
        set {
            this.o_current_elem_ice_pointField = value;
        }
    }
    
    public int o_current_elem_electric_point {
        get {
            return this.o_current_elem_electric_pointField;
        }
        set {
            this.o_current_elem_electric_pointField = value;
        }
    }
    
    public int o_current_elem_earth_point {
        get {
            return this.o_current_elem_earth_pointField;
        }
        set {
            this.o_current_elem_earth_pointField = value;
        }
    }
    
    public int o_current_elem_fire_point {
        get {
            return this.o_current_elem_fire_pointField;
        }
        set {
            this.o_current_elem_fire_pointField = value;
        }
    }
    
    public long o_current_money {
        get {
            return this.o_current_moneyField;
        }
        set {
            this.o_current_moneyField = value;
        }
    }
}

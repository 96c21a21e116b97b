using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ultimate_crush {
    
    private int o_resultField;
    
    private int o_current_karmaField;
    
    private int o_current_soul_stampField;
    
    private int o_current_elem_fire_pointField;
    
    private int o_current_elem_ice_pointField;
    
    private int o_current_elem_electric_pointField;
    
    private int o_current_elem_earth_pointField;
    
    public o_ultimate_crush() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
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
    
    public int o_current_soul_stamp {
        get {
            return this.o_current_soul_stampField;
        }
        set {
            this.o_current_soul_stampField = value;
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
}

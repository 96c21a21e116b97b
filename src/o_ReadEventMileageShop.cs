using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ReadEventMileageShop {
    
    private bool is_activeField;
    
    private long remain_secField;
    
    private long evnet_noField;
    
    public o_ReadEventMileageShop() {
    }
    
    public bool is_active {
        get {
            return this.is_activeField;
        }
        set {
            this.is_activeField = value;
        }
    }
    
    public long remain_sec {
        get {
            return this.remain_secField;
        }
        set {
            this.remain_secField = value;
        }
    }
    
    public long evnet_no {
        get {
            return this.evnet_noField;
        }
        set {
            this.evnet_noField = value;
        }
    }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ReadEventPeriodShop {
    
    private bool is_activeField;
    
    private long remain_secField;
    
    private int max_purchase_count_of_productField;
    
    private long evnet_noField;
    
    public o_ReadEventPeriodShop() {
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
    
    public int max_purchase_count_of_product {
        get {
            return this.max_purchase_count_of_productField;
        }
        set {
            this.max_purchase_count_of_productField = value;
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

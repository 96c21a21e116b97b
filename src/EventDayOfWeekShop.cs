using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"),
System.Diagnostics.DebuggerStepThroughAttribute(),
System.ComponentModel.DesignerCategoryAttribute("code"),
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class EventDayOfWeekShop {
    
    private string titleField;
    
    private string bodyField;
    
    private string shopTypeField;
    
    private bool isActiveField;
    
    public EventDayOfWeekShop() {
    }
    
    public string title {
        get {
            return this.titleField;
        }
        set {
            this.titleField = value;
        }
    }
    
    public string body {
        get {
            return this.bodyField;
        }
        set {
            this.bodyField = value;
        }
    }
    
    public string shopType {
        get {
            return this.shopTypeField;
        }
        set {
            this.shopTypeField = value;
        }
    }
    
    public bool isActive {
        get {
            return this.isActiveField;
        }
        set {
            this.isActiveField = value;
        }
    }
}

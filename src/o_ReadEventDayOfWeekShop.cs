using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ReadEventDayOfWeekShop {
    
    private EventDayOfWeekShop[] eventsField;
    
    public o_ReadEventDayOfWeekShop() {
    }
    
    public EventDayOfWeekShop[] events {
        get {
            return this.eventsField;
        }
        set {
            this.eventsField = value;
        }
    }
}

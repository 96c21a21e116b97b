using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ReadAttendEventInfo {
    
    private AttendRewardManager.AttendEventElem o_attend_eventField;

    public o_ReadAttendEventInfo() {
    }

    /// <summary>The attendance event's table (DD): title, text and a reward per day.</summary>
    public AttendRewardManager.AttendEventElem o_attend_event { get { return this.o_attend_eventField; } set { this.o_attend_eventField = value; } }
    
}

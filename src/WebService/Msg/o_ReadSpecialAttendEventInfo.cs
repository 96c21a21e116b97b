using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_ReadSpecialAttendEventInfo {
    
    private AttendRewardManager.AttendEventElem o_special_attend_eventField;
    private AttendRewardManager.AttendEventElem o_new_user_attend_eventField;

    public o_ReadSpecialAttendEventInfo() {
    }

    /// <summary>The special attendance event's table (RA).</summary>
    public AttendRewardManager.AttendEventElem o_special_attend_event { get { return this.o_special_attend_eventField; } set { this.o_special_attend_eventField = value; } }
    /// <summary>The new users' attendance event's table (RN).</summary>
    public AttendRewardManager.AttendEventElem o_new_user_attend_event { get { return this.o_new_user_attend_eventField; } set { this.o_new_user_attend_eventField = value; } }
    
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_user_device_r {
    private int o_resultField;
    private sbyte o_push_alarmField;
    private sbyte o_sms_alarmField;
    private string o_device_tokenField;
    private string o_ad_idField;
    
    public o_user_device_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public sbyte o_push_alarm { get { return this.o_push_alarmField; } set { this.o_push_alarmField = value; } }
    public sbyte o_sms_alarm { get { return this.o_sms_alarmField; } set { this.o_sms_alarmField = value; } }
    public string o_device_token { get { return this.o_device_tokenField; } set { this.o_device_tokenField = value; } }
    public string o_ad_id { get { return this.o_ad_idField; } set { this.o_ad_idField = value; } }
}

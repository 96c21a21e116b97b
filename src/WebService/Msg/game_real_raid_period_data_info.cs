using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class game_real_raid_period_data_info {
    private int indexField;
    private int fromHourField;
    private int fromMinuteField;
    private int endHourField;
    private int endMinuteField;
    
    public game_real_raid_period_data_info() {
    }
    
    public int index { get { return this.indexField; } set { this.indexField = value; } }
    public int fromHour { get { return this.fromHourField; } set { this.fromHourField = value; } }
    public int fromMinute { get { return this.fromMinuteField; } set { this.fromMinuteField = value; } }
    public int endHour { get { return this.endHourField; } set { this.endHourField = value; } }
    public int endMinute { get { return this.endMinuteField; } set { this.endMinuteField = value; } }
}

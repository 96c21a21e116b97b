using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class ReadEventDungeonInfo_eventDungeonInfo_info {
    private long event_keyField;
    private long remain_secField;
    private int max_play_countField;
    private int[] mission_IndexField;
    private System.DateTime startTimeField;
    private int play_countField;
    private int[] week_daysField;
    private int evnet_typeField;
    
    public ReadEventDungeonInfo_eventDungeonInfo_info() {
    }
    
    public long event_key { get { return this.event_keyField; } set { this.event_keyField = value; } }
    public long remain_sec { get { return this.remain_secField; } set { this.remain_secField = value; } }
    public int max_play_count { get { return this.max_play_countField; } set { this.max_play_countField = value; } }
    public int[] mission_Index { get { return this.mission_IndexField; } set { this.mission_IndexField = value; } }
    public System.DateTime startTime { get { return this.startTimeField; } set { this.startTimeField = value; } }
    public int play_count { get { return this.play_countField; } set { this.play_countField = value; } }
    public int[] week_days { get { return this.week_daysField; } set { this.week_daysField = value; } }
    public int evnet_type { get { return this.evnet_typeField; } set { this.evnet_typeField = value; } }
}

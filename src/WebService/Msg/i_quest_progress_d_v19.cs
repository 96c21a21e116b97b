using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_quest_progress_d_v19 {
    private long i_user_noField;
    private int i_quest_indexField;
    private byte i_reason_sortField;
    private System.DateTime i_start_timeField;
    private string i_quest_typeField;
    private string i_platform_user_idField;
    
    public i_quest_progress_d_v19() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_quest_index { get { return this.i_quest_indexField; } set { this.i_quest_indexField = value; } }
    public byte i_reason_sort { get { return this.i_reason_sortField; } set { this.i_reason_sortField = value; } }
    public System.DateTime i_start_time { get { return this.i_start_timeField; } set { this.i_start_timeField = value; } }
    public string i_quest_type { get { return this.i_quest_typeField; } set { this.i_quest_typeField = value; } }
    public string i_platform_user_id { get { return this.i_platform_user_idField; } set { this.i_platform_user_idField = value; } }
}

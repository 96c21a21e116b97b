using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class member_login_v25_rewarded_info {
    private int reward_valueField;
    private string reward_typeField;
    private int reward_value2Field;
    private System.DateTime upt_timeField;
    private int reward_value3Field;
    private double remain_secField;
    
    public member_login_v25_rewarded_info() {
    }
    
    public int reward_value { get { return this.reward_valueField; } set { this.reward_valueField = value; } }
    public string reward_type { get { return this.reward_typeField; } set { this.reward_typeField = value; } }
    public int reward_value2 { get { return this.reward_value2Field; } set { this.reward_value2Field = value; } }
    public System.DateTime upt_time { get { return this.upt_timeField; } set { this.upt_timeField = value; } }
    public int reward_value3 { get { return this.reward_value3Field; } set { this.reward_value3Field = value; } }
    public double remain_sec { get { return this.remain_secField; } set { this.remain_secField = value; } }
}

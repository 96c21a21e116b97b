using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_user_level_point_reset_d {
    private int o_resultField;
    private int o_cur_blue_pointField;
    private int o_cur_green_pointField;
    private int o_cur_red_pointField;
    
    public o_mailbox_user_level_point_reset_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_blue_point { get { return this.o_cur_blue_pointField; } set { this.o_cur_blue_pointField = value; } }
    public int o_cur_green_point { get { return this.o_cur_green_pointField; } set { this.o_cur_green_pointField = value; } }
    public int o_cur_red_point { get { return this.o_cur_red_pointField; } set { this.o_cur_red_pointField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_exppocket_d {
    private int o_resultField;
    private int o_periodField;
    private int o_total_countField;
    private int o_pocket_indexField;
    
    public o_mailbox_exppocket_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_period { get { return this.o_periodField; } set { this.o_periodField = value; } }
    public int o_total_count { get { return this.o_total_countField; } set { this.o_total_countField = value; } }
    public int o_pocket_index { get { return this.o_pocket_indexField; } set { this.o_pocket_indexField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_boss_helper_record_r {
    private int o_resultField;
    private help_record[] help_recordsField;
    
    public o_boss_helper_record_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public help_record[] help_records { get { return this.help_recordsField; } set { this.help_recordsField = value; } }
}

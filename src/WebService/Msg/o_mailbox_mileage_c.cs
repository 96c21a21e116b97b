using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_mileage_c {
    private int o_resultField;
    private int o_total_mileageField;
    private int o_cur_mileageField;
    
    public o_mailbox_mileage_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_total_mileage { get { return this.o_total_mileageField; } set { this.o_total_mileageField = value; } }
    public int o_cur_mileage { get { return this.o_cur_mileageField; } set { this.o_cur_mileageField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_mailbox_maxcount_increase_c {
    private int o_resultField;
    private int o_free_gemstoneField;
    private int o_real_gemstoneField;
    private int o_used_free_gemstoneField;
    private int o_used_real_gemstoneField;
    
    public o_mailbox_maxcount_increase_c() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_free_gemstone { get { return this.o_free_gemstoneField; } set { this.o_free_gemstoneField = value; } }
    public int o_real_gemstone { get { return this.o_real_gemstoneField; } set { this.o_real_gemstoneField = value; } }
    public int o_used_free_gemstone { get { return this.o_used_free_gemstoneField; } set { this.o_used_free_gemstoneField = value; } }
    public int o_used_real_gemstone { get { return this.o_used_real_gemstoneField; } set { this.o_used_real_gemstoneField = value; } }
}

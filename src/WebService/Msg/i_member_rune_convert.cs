using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_member_rune_convert {
    private long i_user_noField;
    private int i_src_rune_indexField;
    private int i_use_moneyField;
    private int i_use_gemstoneField;
    private int i_phaseField;
    
    public i_member_rune_convert() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_src_rune_index { get { return this.i_src_rune_indexField; } set { this.i_src_rune_indexField = value; } }
    public int i_use_money { get { return this.i_use_moneyField; } set { this.i_use_moneyField = value; } }
    public int i_use_gemstone { get { return this.i_use_gemstoneField; } set { this.i_use_gemstoneField = value; } }
    public int i_phase { get { return this.i_phaseField; } set { this.i_phaseField = value; } }
}

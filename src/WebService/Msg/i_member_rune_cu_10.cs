using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_member_rune_cu_10 {
    private long i_user_noField;
    private int gacha_groupField;
    private byte is_dimension_shopField;
    
    public i_member_rune_cu_10() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int gacha_group { get { return this.gacha_groupField; } set { this.gacha_groupField = value; } }
    public byte is_dimension_shop { get { return this.is_dimension_shopField; } set { this.is_dimension_shopField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class character_info_v18 {
    private long char_noField;
    private int char_indexField;
    private int char_levelField;
    private int char_expField;
    private byte enchant_levelField;
    private int enchant_expField;
    private byte enchant_level2Field;
    private int used_all_out_war_week_noField;
    private int used_all_out_war_countField;
    private int is_used_all_out_warField;
    private string ultimate_dataField;
    private int prohibitSellingField;
    
    public character_info_v18() {
    }
    
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public int char_level { get { return this.char_levelField; } set { this.char_levelField = value; } }
    public int char_exp { get { return this.char_expField; } set { this.char_expField = value; } }
    public byte enchant_level { get { return this.enchant_levelField; } set { this.enchant_levelField = value; } }
    public int enchant_exp { get { return this.enchant_expField; } set { this.enchant_expField = value; } }
    public byte enchant_level2 { get { return this.enchant_level2Field; } set { this.enchant_level2Field = value; } }
    public int used_all_out_war_week_no { get { return this.used_all_out_war_week_noField; } set { this.used_all_out_war_week_noField = value; } }
    public int used_all_out_war_count { get { return this.used_all_out_war_countField; } set { this.used_all_out_war_countField = value; } }
    public int is_used_all_out_war { get { return this.is_used_all_out_warField; } set { this.is_used_all_out_warField = value; } }
    public string ultimate_data { get { return this.ultimate_dataField; } set { this.ultimate_dataField = value; } }
    public int prohibitSelling { get { return this.prohibitSellingField; } set { this.prohibitSellingField = value; } }
}

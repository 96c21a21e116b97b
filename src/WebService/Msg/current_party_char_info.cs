using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class current_party_char_info {
    private int char_indexField;
    private int rune_0Field;
    private int rune_1Field;
    private int rune_2Field;
    private int rune_3Field;
    private int rune_4Field;
    private int rune_5Field;
    private int rune_6Field;
    private int rune_7Field;
    private int rune_8Field;
    private int rune_9Field;
    private int rune_10Field;
    private int rune_11Field;
    private string ultimate_dataField;
    private long char_noField;
    private int char_levelField;
    private int enchant_levelField;
    private byte enchant_level2Field;
    private int slot_noField;
    private int group_noField;
    
    public current_party_char_info() {
    }
    
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public int rune_0 { get { return this.rune_0Field; } set { this.rune_0Field = value; } }
    public int rune_1 { get { return this.rune_1Field; } set { this.rune_1Field = value; } }
    public int rune_2 { get { return this.rune_2Field; } set { this.rune_2Field = value; } }
    public int rune_3 { get { return this.rune_3Field; } set { this.rune_3Field = value; } }
    public int rune_4 { get { return this.rune_4Field; } set { this.rune_4Field = value; } }
    public int rune_5 { get { return this.rune_5Field; } set { this.rune_5Field = value; } }
    public int rune_6 { get { return this.rune_6Field; } set { this.rune_6Field = value; } }
    public int rune_7 { get { return this.rune_7Field; } set { this.rune_7Field = value; } }
    public int rune_8 { get { return this.rune_8Field; } set { this.rune_8Field = value; } }
    public int rune_9 { get { return this.rune_9Field; } set { this.rune_9Field = value; } }
    public int rune_10 { get { return this.rune_10Field; } set { this.rune_10Field = value; } }
    public int rune_11 { get { return this.rune_11Field; } set { this.rune_11Field = value; } }
    public string ultimate_data { get { return this.ultimate_dataField; } set { this.ultimate_dataField = value; } }
    public long char_no { get { return this.char_noField; } set { this.char_noField = value; } }
    public int char_level { get { return this.char_levelField; } set { this.char_levelField = value; } }
    public int enchant_level { get { return this.enchant_levelField; } set { this.enchant_levelField = value; } }
    public byte enchant_level2 { get { return this.enchant_level2Field; } set { this.enchant_level2Field = value; } }
    public int slot_no { get { return this.slot_noField; } set { this.slot_noField = value; } }
    public int group_no { get { return this.group_noField; } set { this.group_noField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_rune_c {
    private long i_user_noField;
    private long i_char_noField;
    private byte i_rune_slotField;
    private int i_rune_indexField;
    private byte i_char_gradeField;
    private int i_char_indexField;
    private byte i_char_levelField;
    private byte i_enchant_levelField;
    private byte i_rune_gradeField;
    
    public i_character_rune_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_char_no { get { return this.i_char_noField; } set { this.i_char_noField = value; } }
    public byte i_rune_slot { get { return this.i_rune_slotField; } set { this.i_rune_slotField = value; } }
    public int i_rune_index { get { return this.i_rune_indexField; } set { this.i_rune_indexField = value; } }
    public byte i_char_grade { get { return this.i_char_gradeField; } set { this.i_char_gradeField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public byte i_char_level { get { return this.i_char_levelField; } set { this.i_char_levelField = value; } }
    public byte i_enchant_level { get { return this.i_enchant_levelField; } set { this.i_enchant_levelField = value; } }
    public byte i_rune_grade { get { return this.i_rune_gradeField; } set { this.i_rune_gradeField = value; } }
}

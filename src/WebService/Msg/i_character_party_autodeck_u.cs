using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_character_party_autodeck_u {
    private long i_user_noField;
    private byte i_group_noField;
    private int i_del_slot_no_1Field;
    private long i_del_char_no_1Field;
    private int i_del_slot_no_2Field;
    private long i_del_char_no_2Field;
    private int i_del_slot_no_3Field;
    private long i_del_char_no_3Field;
    private int i_set_slot_no_1Field;
    private long i_set_char_no_1Field;
    private int i_set_slot_no_2Field;
    private long i_set_char_no_2Field;
    private int i_set_slot_no_3Field;
    private long i_set_char_no_3Field;
    private int i_del_char_cntField;
    private int i_set_char_cntField;
    
    public i_character_party_autodeck_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_group_no { get { return this.i_group_noField; } set { this.i_group_noField = value; } }
    public int i_del_slot_no_1 { get { return this.i_del_slot_no_1Field; } set { this.i_del_slot_no_1Field = value; } }
    public long i_del_char_no_1 { get { return this.i_del_char_no_1Field; } set { this.i_del_char_no_1Field = value; } }
    public int i_del_slot_no_2 { get { return this.i_del_slot_no_2Field; } set { this.i_del_slot_no_2Field = value; } }
    public long i_del_char_no_2 { get { return this.i_del_char_no_2Field; } set { this.i_del_char_no_2Field = value; } }
    public int i_del_slot_no_3 { get { return this.i_del_slot_no_3Field; } set { this.i_del_slot_no_3Field = value; } }
    public long i_del_char_no_3 { get { return this.i_del_char_no_3Field; } set { this.i_del_char_no_3Field = value; } }
    public int i_set_slot_no_1 { get { return this.i_set_slot_no_1Field; } set { this.i_set_slot_no_1Field = value; } }
    public long i_set_char_no_1 { get { return this.i_set_char_no_1Field; } set { this.i_set_char_no_1Field = value; } }
    public int i_set_slot_no_2 { get { return this.i_set_slot_no_2Field; } set { this.i_set_slot_no_2Field = value; } }
    public long i_set_char_no_2 { get { return this.i_set_char_no_2Field; } set { this.i_set_char_no_2Field = value; } }
    public int i_set_slot_no_3 { get { return this.i_set_slot_no_3Field; } set { this.i_set_slot_no_3Field = value; } }
    public long i_set_char_no_3 { get { return this.i_set_char_no_3Field; } set { this.i_set_char_no_3Field = value; } }
    public int i_del_char_cnt { get { return this.i_del_char_cntField; } set { this.i_del_char_cntField = value; } }
    public int i_set_char_cnt { get { return this.i_set_char_cntField; } set { this.i_set_char_cntField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class skill_max_damage {
    private long i_char_noField;
    private int i_skill_indexField;
    private int i_char_gradeField;
    private int i_char_indexField;
    private sbyte i_enchant_levelField;
    private sbyte i_char_levelField;
    private int i_max_damageField;
    
    public skill_max_damage() {
    }
    
    public long i_char_no { get { return this.i_char_noField; } set { this.i_char_noField = value; } }
    public int i_skill_index { get { return this.i_skill_indexField; } set { this.i_skill_indexField = value; } }
    public int i_char_grade { get { return this.i_char_gradeField; } set { this.i_char_gradeField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public sbyte i_enchant_level { get { return this.i_enchant_levelField; } set { this.i_enchant_levelField = value; } }
    public sbyte i_char_level { get { return this.i_char_levelField; } set { this.i_char_levelField = value; } }
    public int i_max_damage { get { return this.i_max_damageField; } set { this.i_max_damageField = value; } }
}

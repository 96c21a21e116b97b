using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_real_raid_round_start {
    private long i_user_noField;
    private byte i_MasterField;
    private int i_raid_indexField;
    private short i_use_gemField;
    private long i_use_hero_char_no_1Field;
    private long i_use_hero_char_no_2Field;
    private long i_use_hero_char_no_3Field;
    private int i_use_hero_index_1Field;
    private int i_use_hero_index_2Field;
    private int i_use_hero_index_3Field;
    
    public i_game_real_raid_round_start() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_Master { get { return this.i_MasterField; } set { this.i_MasterField = value; } }
    public int i_raid_index { get { return this.i_raid_indexField; } set { this.i_raid_indexField = value; } }
    public short i_use_gem { get { return this.i_use_gemField; } set { this.i_use_gemField = value; } }
    public long i_use_hero_char_no_1 { get { return this.i_use_hero_char_no_1Field; } set { this.i_use_hero_char_no_1Field = value; } }
    public long i_use_hero_char_no_2 { get { return this.i_use_hero_char_no_2Field; } set { this.i_use_hero_char_no_2Field = value; } }
    public long i_use_hero_char_no_3 { get { return this.i_use_hero_char_no_3Field; } set { this.i_use_hero_char_no_3Field = value; } }
    public int i_use_hero_index_1 { get { return this.i_use_hero_index_1Field; } set { this.i_use_hero_index_1Field = value; } }
    public int i_use_hero_index_2 { get { return this.i_use_hero_index_2Field; } set { this.i_use_hero_index_2Field = value; } }
    public int i_use_hero_index_3 { get { return this.i_use_hero_index_3Field; } set { this.i_use_hero_index_3Field = value; } }
}

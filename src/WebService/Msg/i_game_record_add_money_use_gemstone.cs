using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_record_add_money_use_gemstone {
    private long i_user_noField;
    private int i_gem_stone_subField;
    
    public i_game_record_add_money_use_gemstone() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_gem_stone_sub { get { return this.i_gem_stone_subField; } set { this.i_gem_stone_subField = value; } }
}

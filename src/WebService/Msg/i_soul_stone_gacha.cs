using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_soul_stone_gacha {
    private long i_user_noField;
    private byte i_stepField;
    private selectHero_elem[] selectHeroListField;
    
    public i_soul_stone_gacha() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_step { get { return this.i_stepField; } set { this.i_stepField = value; } }
    public selectHero_elem[] selectHeroList { get { return this.selectHeroListField; } set { this.selectHeroListField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_hall_of_hero_vote_u {
    private long i_user_noField;
    private byte i_hall_typeField;
    private long i_target_user_noField;
    private string i_target_optField;
    
    public i_hall_of_hero_vote_u() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte i_hall_type { get { return this.i_hall_typeField; } set { this.i_hall_typeField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
    public string i_target_opt { get { return this.i_target_optField; } set { this.i_target_optField = value; } }
}

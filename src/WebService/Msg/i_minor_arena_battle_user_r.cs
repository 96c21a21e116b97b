using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_minor_arena_battle_user_r {
    private long i_user_noField;
    private long i_arena_noField;
    private byte currency_typeField;
    private string xhashField;
    
    public i_minor_arena_battle_user_r() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_arena_no { get { return this.i_arena_noField; } set { this.i_arena_noField = value; } }
    public byte currency_type { get { return this.currency_typeField; } set { this.currency_typeField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
}

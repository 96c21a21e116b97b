using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_clan_shop_arrange_c {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;
    
    public i_clan_shop_arrange_c() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_clan_no { get { return this.i_clan_noField; } set { this.i_clan_noField = value; } }
    public string i_shop_type { get { return this.i_shop_typeField; } set { this.i_shop_typeField = value; } }
    public int i_shop_index { get { return this.i_shop_indexField; } set { this.i_shop_indexField = value; } }
}

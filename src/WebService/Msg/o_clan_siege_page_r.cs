using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_siege_page_r {
    private int o_resultField;
    private siege_page_info[] o_siege_page_listField;
    
    public o_clan_siege_page_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public siege_page_info[] o_siege_page_list { get { return this.o_siege_page_listField; } set { this.o_siege_page_listField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_arena_top_rank_r {
    private int o_resultField;
    private arena_top_rank[] o_infosField;
    
    public o_arena_top_rank_r() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public arena_top_rank[] o_infos { get { return this.o_infosField; } set { this.o_infosField = value; } }
}

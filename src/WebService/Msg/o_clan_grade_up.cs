using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_clan_grade_up {
    private int o_resultField;
    private ulong o_cur_scoreField;
    private uint o_cur_gem_if_use_gemField;
    
    public o_clan_grade_up() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public uint o_cur_gem_if_use_gem { get { return this.o_cur_gem_if_use_gemField; } set { this.o_cur_gem_if_use_gemField = value; } }
}

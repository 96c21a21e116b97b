using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_quest_aphrodite_progress_d {
    private int o_resultField;
    private int o_quest_indexField;
    private int o_coinField;
    private long o_passed_secField;
    
    public o_quest_aphrodite_progress_d() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_quest_index { get { return this.o_quest_indexField; } set { this.o_quest_indexField = value; } }
    public int o_coin { get { return this.o_coinField; } set { this.o_coinField = value; } }
    public long o_passed_sec { get { return this.o_passed_secField; } set { this.o_passed_secField = value; } }
}

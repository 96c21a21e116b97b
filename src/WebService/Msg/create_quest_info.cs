using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class create_quest_info {
    private int i_quest_indexField;
    private string i_quest_infoField;
    private string i_quest_typeField;
    
    public create_quest_info() {
    }
    
    public int i_quest_index { get { return this.i_quest_indexField; } set { this.i_quest_indexField = value; } }
    public string i_quest_info { get { return this.i_quest_infoField; } set { this.i_quest_infoField = value; } }
    public string i_quest_type { get { return this.i_quest_typeField; } set { this.i_quest_typeField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class selectHero_elem {
    private int char_indexField;
    private byte char_gradeField;
    
    public selectHero_elem() {
    }
    
    public int char_index { get { return this.char_indexField; } set { this.char_indexField = value; } }
    public byte char_grade { get { return this.char_gradeField; } set { this.char_gradeField = value; } }
}

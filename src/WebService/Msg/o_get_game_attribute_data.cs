using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_get_game_attribute_data {
    private int o_resultField;
    private byte o_day_of_weekField;
    
    public o_get_game_attribute_data() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public byte o_day_of_week { get { return this.o_day_of_weekField; } set { this.o_day_of_weekField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_premium_luckybox_end {
    private long i_user_noField;
    private int i_luckybox_indexField;
    private int i_luckybox_posField;
    
    public i_premium_luckybox_end() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public int i_luckybox_index { get { return this.i_luckybox_indexField; } set { this.i_luckybox_indexField = value; } }
    public int i_luckybox_pos { get { return this.i_luckybox_posField; } set { this.i_luckybox_posField = value; } }
}

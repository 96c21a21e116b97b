using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class clanner_boss_player {
    private long user_noField;
    private int try_cntField;
    private int damage_amountField;
    private int rewardField;
    private int last_damageField;
    private ushort rankingField;
    
    public clanner_boss_player() {
    }
    
    public long user_no { get { return this.user_noField; } set { this.user_noField = value; } }
    public int try_cnt { get { return this.try_cntField; } set { this.try_cntField = value; } }
    public int damage_amount { get { return this.damage_amountField; } set { this.damage_amountField = value; } }
    public int reward { get { return this.rewardField; } set { this.rewardField = value; } }
    public int last_damage { get { return this.last_damageField; } set { this.last_damageField = value; } }
    public ushort ranking { get { return this.rankingField; } set { this.rankingField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class hero_option_value {
    private long i_char_noField;
    private int i_order_noField;
    private string i_log_typeField;
    private int i_char_indexField;
    private sbyte i_char_levelField;
    private sbyte i_char_enchant_levelField;
    private int i_hpField;
    private int i_attackpowerField;
    private int i_attackdefensivepowerField;
    private int i_magicpowerField;
    private int i_magicdefensivepowerField;
    private int i_movespeedField;
    private int i_attackspeedField;
    private int i_hp_recoveryPerDamageField;
    private int i_hp_damagereflectionField;
    private int i_criticalField;
    private int i_criticalamprateField;
    private int i_skillcooltimeField;
    private int i_typeskillcastField;
    private int i_fireresistrateField;
    private int i_iceresistrateField;
    private int i_electricresistrateField;
    private int i_earthresistrateField;
    private int i_allresistrateField;
    private int i_firetypeskillblockField;
    private int i_icetypeskillblockField;
    private int i_electrictypeskillblockField;
    private int i_earthtypeskillblockField;
    private int i_alltypeskillblockField;
    private int i_critical_realField;
    private int i_real_damage_accField;
    private int i_real_hp_minField;
    private int i_real_heal_accField;
    private int i_immu_cntField;
    
    public hero_option_value() {
    }
    
    public long i_char_no { get { return this.i_char_noField; } set { this.i_char_noField = value; } }
    public int i_order_no { get { return this.i_order_noField; } set { this.i_order_noField = value; } }
    public string i_log_type { get { return this.i_log_typeField; } set { this.i_log_typeField = value; } }
    public int i_char_index { get { return this.i_char_indexField; } set { this.i_char_indexField = value; } }
    public sbyte i_char_level { get { return this.i_char_levelField; } set { this.i_char_levelField = value; } }
    public sbyte i_char_enchant_level { get { return this.i_char_enchant_levelField; } set { this.i_char_enchant_levelField = value; } }
    public int i_hp { get { return this.i_hpField; } set { this.i_hpField = value; } }
    public int i_attackpower { get { return this.i_attackpowerField; } set { this.i_attackpowerField = value; } }
    public int i_attackdefensivepower { get { return this.i_attackdefensivepowerField; } set { this.i_attackdefensivepowerField = value; } }
    public int i_magicpower { get { return this.i_magicpowerField; } set { this.i_magicpowerField = value; } }
    public int i_magicdefensivepower { get { return this.i_magicdefensivepowerField; } set { this.i_magicdefensivepowerField = value; } }
    public int i_movespeed { get { return this.i_movespeedField; } set { this.i_movespeedField = value; } }
    public int i_attackspeed { get { return this.i_attackspeedField; } set { this.i_attackspeedField = value; } }
    public int i_hp_recoveryPerDamage { get { return this.i_hp_recoveryPerDamageField; } set { this.i_hp_recoveryPerDamageField = value; } }
    public int i_hp_damagereflection { get { return this.i_hp_damagereflectionField; } set { this.i_hp_damagereflectionField = value; } }
    public int i_critical { get { return this.i_criticalField; } set { this.i_criticalField = value; } }
    public int i_criticalamprate { get { return this.i_criticalamprateField; } set { this.i_criticalamprateField = value; } }
    public int i_skillcooltime { get { return this.i_skillcooltimeField; } set { this.i_skillcooltimeField = value; } }
    public int i_typeskillcast { get { return this.i_typeskillcastField; } set { this.i_typeskillcastField = value; } }
    public int i_fireresistrate { get { return this.i_fireresistrateField; } set { this.i_fireresistrateField = value; } }
    public int i_iceresistrate { get { return this.i_iceresistrateField; } set { this.i_iceresistrateField = value; } }
    public int i_electricresistrate { get { return this.i_electricresistrateField; } set { this.i_electricresistrateField = value; } }
    public int i_earthresistrate { get { return this.i_earthresistrateField; } set { this.i_earthresistrateField = value; } }
    public int i_allresistrate { get { return this.i_allresistrateField; } set { this.i_allresistrateField = value; } }
    public int i_firetypeskillblock { get { return this.i_firetypeskillblockField; } set { this.i_firetypeskillblockField = value; } }
    public int i_icetypeskillblock { get { return this.i_icetypeskillblockField; } set { this.i_icetypeskillblockField = value; } }
    public int i_electrictypeskillblock { get { return this.i_electrictypeskillblockField; } set { this.i_electrictypeskillblockField = value; } }
    public int i_earthtypeskillblock { get { return this.i_earthtypeskillblockField; } set { this.i_earthtypeskillblockField = value; } }
    public int i_alltypeskillblock { get { return this.i_alltypeskillblockField; } set { this.i_alltypeskillblockField = value; } }
    public int i_critical_real { get { return this.i_critical_realField; } set { this.i_critical_realField = value; } }
    public int i_real_damage_acc { get { return this.i_real_damage_accField; } set { this.i_real_damage_accField = value; } }
    public int i_real_hp_min { get { return this.i_real_hp_minField; } set { this.i_real_hp_minField = value; } }
    public int i_real_heal_acc { get { return this.i_real_heal_accField; } set { this.i_real_heal_accField = value; } }
    public int i_immu_cnt { get { return this.i_immu_cntField; } set { this.i_immu_cntField = value; } }
}

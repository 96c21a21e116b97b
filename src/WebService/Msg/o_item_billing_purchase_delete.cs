using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class o_item_billing_purchase_delete {
    private int o_resultField;
    private int o_cur_mileageField;
    private int o_total_mileageField;
    private int o_cash_countField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_mail_no_addedField;
    private ulong o_before_clan_scoreField;
    private string o_cash_addField;
    
    public o_item_billing_purchase_delete() {
    }
    
    public int o_result { get { return this.o_resultField; } set { this.o_resultField = value; } }
    public int o_cur_mileage { get { return this.o_cur_mileageField; } set { this.o_cur_mileageField = value; } }
    public int o_total_mileage { get { return this.o_total_mileageField; } set { this.o_total_mileageField = value; } }
    public int o_cash_count { get { return this.o_cash_countField; } set { this.o_cash_countField = value; } }
    public int o_is_changed_score { get { return this.o_is_changed_scoreField; } set { this.o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return this.o_after_clan_scoreField; } set { this.o_after_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return this.o_cur_loyaltyField; } set { this.o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return this.o_cur_scoreField; } set { this.o_cur_scoreField = value; } }
    public int o_mail_no_added { get { return this.o_mail_no_addedField; } set { this.o_mail_no_addedField = value; } }
    public ulong o_before_clan_score { get { return this.o_before_clan_scoreField; } set { this.o_before_clan_scoreField = value; } }
    public string o_cash_add { get { return this.o_cash_addField; } set { this.o_cash_addField = value; } }
}

using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_game_real_raid_round_end {
    private long i_user_noField;
    private long i_game_noField;
    private byte i_win_flagField;
    private int i_raid_add_pointField;
    private int i_play_real_secField;
    private int i_base_reward_type_1Field;
    private int i_base_reward_index_1Field;
    private int i_base_reward_amount_1Field;
    private int i_base_reward_type_2Field;
    private int i_base_reward_index_2Field;
    private int i_base_reward_amount_2Field;
    private int i_rank_rewardField;
    private int i_rank_reward_typeField;
    private int i_rank_reward_indexField;
    private int i_rank_reward_amountField;
    private string i_pub_dataField;
    
    public i_game_real_raid_round_end() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public long i_game_no { get { return this.i_game_noField; } set { this.i_game_noField = value; } }
    public byte i_win_flag { get { return this.i_win_flagField; } set { this.i_win_flagField = value; } }
    public int i_raid_add_point { get { return this.i_raid_add_pointField; } set { this.i_raid_add_pointField = value; } }
    public int i_play_real_sec { get { return this.i_play_real_secField; } set { this.i_play_real_secField = value; } }
    public int i_base_reward_type_1 { get { return this.i_base_reward_type_1Field; } set { this.i_base_reward_type_1Field = value; } }
    public int i_base_reward_index_1 { get { return this.i_base_reward_index_1Field; } set { this.i_base_reward_index_1Field = value; } }
    public int i_base_reward_amount_1 { get { return this.i_base_reward_amount_1Field; } set { this.i_base_reward_amount_1Field = value; } }
    public int i_base_reward_type_2 { get { return this.i_base_reward_type_2Field; } set { this.i_base_reward_type_2Field = value; } }
    public int i_base_reward_index_2 { get { return this.i_base_reward_index_2Field; } set { this.i_base_reward_index_2Field = value; } }
    public int i_base_reward_amount_2 { get { return this.i_base_reward_amount_2Field; } set { this.i_base_reward_amount_2Field = value; } }
    public int i_rank_reward { get { return this.i_rank_rewardField; } set { this.i_rank_rewardField = value; } }
    public int i_rank_reward_type { get { return this.i_rank_reward_typeField; } set { this.i_rank_reward_typeField = value; } }
    public int i_rank_reward_index { get { return this.i_rank_reward_indexField; } set { this.i_rank_reward_indexField = value; } }
    public int i_rank_reward_amount { get { return this.i_rank_reward_amountField; } set { this.i_rank_reward_amountField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
}

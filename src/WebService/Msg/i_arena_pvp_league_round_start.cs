using System.Diagnostics;
using System.Xml.Serialization;
using System;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020"), 
System.Diagnostics.DebuggerStepThroughAttribute(), 
System.ComponentModel.DesignerCategoryAttribute("code"), 
System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
[System.SerializableAttribute()]
public class i_arena_pvp_league_round_start {
    private long i_user_noField;
    private byte use_gemstoneField;
    private string xhashField;
    private long i_target_user_noField;
    private short i_target_user_levelField;
    private int i_target_user_rank_weekField;
    private int i_target_user_rank_pointField;
    private int i_rank_week_when_match_startField;
    private int i_rank_point_when_match_startField;
    private string i_pub_dataField;
    
    public i_arena_pvp_league_round_start() {
    }
    
    public long i_user_no { get { return this.i_user_noField; } set { this.i_user_noField = value; } }
    public byte use_gemstone { get { return this.use_gemstoneField; } set { this.use_gemstoneField = value; } }
    public string xhash { get { return this.xhashField; } set { this.xhashField = value; } }
    public long i_target_user_no { get { return this.i_target_user_noField; } set { this.i_target_user_noField = value; } }
    public short i_target_user_level { get { return this.i_target_user_levelField; } set { this.i_target_user_levelField = value; } }
    public int i_target_user_rank_week { get { return this.i_target_user_rank_weekField; } set { this.i_target_user_rank_weekField = value; } }
    public int i_target_user_rank_point { get { return this.i_target_user_rank_pointField; } set { this.i_target_user_rank_pointField = value; } }
    public int i_rank_week_when_match_start { get { return this.i_rank_week_when_match_startField; } set { this.i_rank_week_when_match_startField = value; } }
    public int i_rank_point_when_match_start { get { return this.i_rank_point_when_match_startField; } set { this.i_rank_point_when_match_startField = value; } }
    public string i_pub_data { get { return this.i_pub_dataField; } set { this.i_pub_dataField = value; } }
}

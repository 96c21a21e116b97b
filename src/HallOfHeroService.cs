#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.studio.example:7069")]
public class o_hall_of_hero_top_info_r {
    
    private int o_resultField;
    
    private hall_of_hero_top_info[] o_top_infosField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public hall_of_hero_top_info[] o_top_infos {
        get {
            return this.o_top_infosField;
        }
        set {
            this.o_top_infosField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.studio.example:7069")]
public class i_hall_of_hero_top_info_r {
    
    private long i_user_noField;
    
    private int i_month_noField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_month_no {
        get {
            return this.i_month_noField;
        }
        set {
            this.i_month_noField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.studio.example:7069")]
public class HallOfHeroPrevRankInfo {
    
    private long user_noField;
    
    private long rankField;
    
    public long user_no {
        get {
            return this.user_noField;
        }
        set {
            this.user_noField = value;
        }
    }
    
    public long rank {
        get {
            return this.rankField;
        }
        set {
            this.rankField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.studio.example:7069")]
public class o_hall_of_hero_info_r {
    
    private HallOfHeroPrevRankInfo[] o_prev_rank_infosField;
    
    private voted_user_info[] o_voted_usersField;
    
    private byte o_remain_coin_stageField;
    
    private byte o_remain_coin_all_out_warField;
    
    private byte o_remain_coin_battleField;
    
    private byte o_remain_coin_pvpField;
    
    private byte o_remain_coin_waveField;
    
    private int o_remain_secField;
    
    private int o_month_noField;
    
    private int o_my_vote_countField;
    
    private int o_resultField;
    
    public HallOfHeroPrevRankInfo[] o_prev_rank_infos {
        get {
            return this.o_prev_rank_infosField;
        }
        set {
            this.o_prev_rank_infosField = value;
        }
    }
    
    public voted_user_info[] o_voted_users {
        get {
            return this.o_voted_usersField;
        }
        set {
            this.o_voted_usersField = value;
        }
    }
    
    public byte o_remain_coin_stage {
        get {
            return this.o_remain_coin_stageField;
        }
        set {
            this.o_remain_coin_stageField = value;
        }
    }
    
    public byte o_remain_coin_all_out_war {
        get {
            return this.o_remain_coin_all_out_warField;
        }
        set {
            this.o_remain_coin_all_out_warField = value;
        }
    }
    
    public byte o_remain_coin_battle {
        get {
            return this.o_remain_coin_battleField;
        }
        set {
            this.o_remain_coin_battleField = value;
        }
    }
    
    public byte o_remain_coin_pvp {
        get {
            return this.o_remain_coin_pvpField;
        }
        set {
            this.o_remain_coin_pvpField = value;
        }
    }
    
    public byte o_remain_coin_wave {
        get {
            return this.o_remain_coin_waveField;
        }
        set {
            this.o_remain_coin_waveField = value;
        }
    }
    
    public int o_remain_sec {
        get {
            return this.o_remain_secField;
        }
        set {
            this.o_remain_secField = value;
        }
    }
    
    public int o_month_no {
        get {
            return this.o_month_noField;
        }
        set {
            this.o_month_noField = value;
        }
    }
    
    public int o_my_vote_count {
        get {
            return this.o_my_vote_countField;
        }
        set {
            this.o_my_vote_countField = value;
        }
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.studio.example:7069")]
public class i_hall_of_hero_info_r {
    
    private long i_user_noField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
}

#pragma warning restore 1591

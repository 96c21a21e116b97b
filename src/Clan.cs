using LitJson;
using System.Web;

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ClanSoap", Namespace="http://dev.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public partial class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
    
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback P_CLANNER_LOGINOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_ACCEPTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_REJECTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BUFF_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BUFF_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_NAME_CHECKOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_NAME_CHANGEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_CREATEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_DESTROYOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_GRADE_UPOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_LEAVEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SEARCHOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_RECOMMEND_SEARCHOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_CHANGE_MASTEROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_SUBMASTER_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_KICKOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_READ_ALLOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_MESSAGE_UPDATEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_REWARDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BOSS_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BOSS_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BOSS_SKIPOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_INFO_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_PLAYERS_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_RESETOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_BOSS_HELPER_RECORD_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_BOSS_HELPER_RECORD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback READ_CLAN_ACTION_LOGOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_ARRANGE_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_ARRANGE_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_COUNT_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_BUFF_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_NICKNAME_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_PESTER_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SHOP_PESTER_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_PAGE_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_DECLARATIONOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_INFO_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_REWARDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SIEGE_WINNER_REWARDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_PLAY_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_BOARD_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_HISTORY_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_ROUND_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_ROUND_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_WAR_DAY_REWARD_UOperationCompleted;


    /// <remarks/>
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;

    /// <remarks/>
    public event P_CLANNER_LOGINCompletedEventHandler P_CLANNER_LOGINCompleted;

    /// <remarks/>
    public event P_CLAN_APPLICATION_ACCEPTCompletedEventHandler P_CLAN_APPLICATION_ACCEPTCompleted;

    /// <remarks/>
    public event P_CLAN_APPLICATION_READCompletedEventHandler P_CLAN_APPLICATION_READCompleted;

    /// <remarks/>
    public event P_CLAN_APPLICATION_REJECTCompletedEventHandler P_CLAN_APPLICATION_REJECTCompleted;

    /// <remarks/>
    public event P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventHandler P_CLAN_APPLICATION_SUBMIT_CANCELCompleted;

    /// <remarks/>
    public event P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventHandler P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted;

    /// <remarks/>
    public event P_CLAN_BUFF_CCompletedEventHandler P_CLAN_BUFF_CCompleted;

    /// <remarks/>
    public event P_CLAN_BUFF_RCompletedEventHandler P_CLAN_BUFF_RCompleted;

    /// <remarks/>
    public event P_CLAN_NAME_CHECKCompletedEventHandler P_CLAN_NAME_CHECKCompleted;

    /// <remarks/>
    public event P_CLAN_NAME_CHANGECompletedEventHandler P_CLAN_NAME_CHANGECompleted;

    /// <remarks/>
    public event P_CLAN_CREATECompletedEventHandler P_CLAN_CREATECompleted;

    /// <remarks/>
    public event P_CLAN_DESTROYCompletedEventHandler P_CLAN_DESTROYCompleted;

    /// <remarks/>
    public event P_CLAN_GRADE_UPCompletedEventHandler P_CLAN_GRADE_UPCompleted;

    /// <remarks/>
    public event P_CLAN_LEAVECompletedEventHandler P_CLAN_LEAVECompleted;

    /// <remarks/>
    public event P_CLAN_READCompletedEventHandler P_CLAN_READCompleted;

    /// <remarks/>
    public event P_CLAN_SEARCHCompletedEventHandler P_CLAN_SEARCHCompleted;

    /// <remarks/>
    public event P_CLAN_RECOMMEND_SEARCHCompletedEventHandler P_CLAN_RECOMMEND_SEARCHCompleted;

    /// <remarks/>
    public event P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventHandler P_CLANNER_ATTEND_AND_REWARD_CUCompleted;

    /// <remarks/>
    public event P_CLANNER_CHANGE_MASTERCompletedEventHandler P_CLANNER_CHANGE_MASTERCompleted;

    /// <remarks/>
    public event P_CLANNER_CHANGE_MASTER_DIVECompletedEventHandler P_CLANNER_CHANGE_MASTER_DIVECompleted;

    /// <remarks/>
    public event P_CLANNER_SUBMASTER_UCompletedEventHandler P_CLANNER_SUBMASTER_UCompleted;

    /// <remarks/>
    public event P_CLANNER_KICKCompletedEventHandler P_CLANNER_KICKCompleted;

    /// <remarks/>
    public event P_CLANNER_READ_ALLCompletedEventHandler P_CLANNER_READ_ALLCompleted;

    /// <remarks/>
    public event P_CLANNER_MESSAGE_UPDATECompletedEventHandler P_CLANNER_MESSAGE_UPDATECompleted;

    /// <remarks/>
    public event P_CLANNER_INFO_UCompletedEventHandler P_CLANNER_INFO_UCompleted;

    /// <remarks/>
    public event P_CLAN_INFO_UCompletedEventHandler P_CLAN_INFO_UCompleted;

    /// <remarks/>
    public event P_CLANNER_GAME_PLAY_BOARD_RCompletedEventHandler P_CLANNER_GAME_PLAY_BOARD_RCompleted;

    /// <remarks/>
    public event P_CLAN_TOWER_STARTCompletedEventHandler P_CLAN_TOWER_STARTCompleted;

    /// <remarks/>
    public event P_CLAN_TOWER_ENDCompletedEventHandler P_CLAN_TOWER_ENDCompleted;

    /// <remarks/>
    public event P_CLAN_TOWER_REWARDCompletedEventHandler P_CLAN_TOWER_REWARDCompleted;

    /// <remarks/>
    public event P_CLANNER_TOWER_REWARD_INFO_UCompletedEventHandler P_CLANNER_TOWER_REWARD_INFO_UCompleted;

    /// <remarks/>
    public event P_CLAN_MISSION_CLEAR_INFO_RCompletedEventHandler P_CLAN_MISSION_CLEAR_INFO_RCompleted;

    /// <remarks/>
    public event P_CLAN_BOSS_STARTCompletedEventHandler P_CLAN_BOSS_STARTCompleted;

    /// <remarks/>
    public event P_CLAN_BOSS_ENDCompletedEventHandler P_CLAN_BOSS_ENDCompleted;

    /// <remarks/>
    public event P_CLAN_BOSS_SKIPCompletedEventHandler P_CLAN_BOSS_SKIPCompleted;

    /// <remarks/>
    public event P_CLANNER_BOSS_REWARD_INFO_UCompletedEventHandler P_CLANNER_BOSS_REWARD_INFO_UCompleted;

    /// <remarks/>
    public event P_CLANNER_BOSS_INFO_RCompletedEventHandler P_CLANNER_BOSS_INFO_RCompleted;

    /// <remarks/>
    public event P_CLANNER_BOSS_PLAYERS_RCompletedEventHandler P_CLANNER_BOSS_PLAYERS_RCompleted;

    /// <remarks/>
    public event P_CLANNER_BOSS_RESETCompletedEventHandler P_CLANNER_BOSS_RESETCompleted;

    /// <remarks/>
    public event P_BOSS_HELPER_RECORD_RCompletedEventHandler P_BOSS_HELPER_RECORD_RCompleted;

    /// <remarks/>
    public event P_BOSS_HELPER_RECORD_DCompletedEventHandler P_BOSS_HELPER_RECORD_DCompleted;

    /// <remarks/>
    public event READ_CLAN_ACTION_LOGCompletedEventHandler READ_CLAN_ACTION_LOGCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_ARRANGE_RCompletedEventHandler P_CLAN_SHOP_ARRANGE_RCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_ARRANGE_CCompletedEventHandler P_CLAN_SHOP_ARRANGE_CCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_BUY_DETAIL_UCompletedEventHandler P_CLAN_SHOP_BUY_DETAIL_UCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_BUY_COUNT_UCompletedEventHandler P_CLAN_SHOP_BUY_COUNT_UCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventHandler P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_BUY_BUFF_CCompletedEventHandler P_CLAN_SHOP_BUY_BUFF_CCompleted;

    /// <remarks/>
    public event P_CLANNER_NICKNAME_UCompletedEventHandler P_CLANNER_NICKNAME_UCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_PESTER_RCompletedEventHandler P_CLAN_SHOP_PESTER_RCompleted;

    /// <remarks/>
    public event P_CLAN_SHOP_PESTER_UCompletedEventHandler P_CLAN_SHOP_PESTER_UCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_PAGE_RCompletedEventHandler P_CLAN_SIEGE_PAGE_RCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_DECLARATIONCompletedEventHandler P_CLAN_SIEGE_DECLARATIONCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_INFO_RCompletedEventHandler P_CLAN_SIEGE_INFO_RCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_INFO_UCompletedEventHandler P_CLAN_SIEGE_INFO_UCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_STARTCompletedEventHandler P_CLAN_SIEGE_STARTCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_ENDCompletedEventHandler P_CLAN_SIEGE_ENDCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_REWARDCompletedEventHandler P_CLAN_SIEGE_REWARDCompleted;

    /// <remarks/>
    public event P_CLAN_SIEGE_WINNER_REWARDCompletedEventHandler P_CLAN_SIEGE_WINNER_REWARDCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_RCompletedEventHandler P_CLAN_WAR_RCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_PLAY_RCompletedEventHandler P_CLAN_WAR_PLAY_RCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_BOARD_RCompletedEventHandler P_CLAN_WAR_BOARD_RCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_HISTORY_RCompletedEventHandler P_CLAN_WAR_HISTORY_RCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_ROUND_STARTCompletedEventHandler P_CLAN_WAR_ROUND_STARTCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_ROUND_ENDCompletedEventHandler P_CLAN_WAR_ROUND_ENDCompleted;

    /// <remarks/>
    public event P_CLAN_WAR_DAY_REWARD_UCompletedEventHandler P_CLAN_WAR_DAY_REWARD_UCompleted;
    /// <remarks/>
    public Clan() {
        this.Url = "http://qa-game.example:7095/Service/v24/Clan.asmx";
    }
}

#pragma warning disable 1591

    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GameSoap", Namespace="http://dev.game-studio.example:7069")]
    public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private EShd eShdValueField;
        
        private System.Threading.SendOrPostCallback SP_CALL_RAW_GAMEOperationCompleted;
        
        private Shd shdValueField;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_READOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_DELETEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_U_V22OperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_SWAP_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_GROUP_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_DOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PARTY_AUTODECK_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_CREATE_BUYOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_CREATE_BUY_10OperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_MY_SCORE_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_TOP_SCORE_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ROUND_REWARD_BYGEMOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_LEVELEXP_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_TRANSCENDENCE_UDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ENCHANT_UDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_EVOLUTION_CDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_MISSION_CLEAR_INFO_READOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ILLUST_CHECK_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_WAVE_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_WAVE_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_WAVE_ROUND_START_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_WAVE_ROUND_END_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_WAVE_ROUND_END_v20OperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_TOWER_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_TOWER_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_TOWER_ROUND_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_PLAY_BOARD_R_V21OperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback GAME_EVENT_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_PIG_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_PIG_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_PIG_ROUND_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_EVENT_DUNGEON_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_EVENT_DUNGEON_REWARD_BYGEMOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_EVENT_DUNGEON_COMPLETE_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HERO_OPTION_VALUE_LOGOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_TUTORIAL_ROUND_START_LOGOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_TUTORIAL_ROUND_END_LOGOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_RECORD_RANK_RESET_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_RECORD_RANKING_REWARD_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_POPUP_EVENT_LOG_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_DEBUG_RESET_POINTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GET_GAME_ATTRIBUTE_DATAOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventDungeonInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventPeriodShopOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventMileageShopOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventDayOfWeekShopOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_LEVEL_EXTENTION_USEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_LEVEL_EXTENTION_RESETOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_SOUL_STONE_EOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_SOUL_STONE_GOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ULTIMATE_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ULTIMATE_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_NICK_NAME_CHECKOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_PROHIBIT_SELLINGOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_PREMIUM_LUCKYBOX_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_PREMIUM_LUCKYBOX_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadNoticeMessageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CASTLE_DUNGEON_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CASTLE_DUNGEON_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CASTLE_DUNGEON_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MAIN_PARTY_CHAR_INFOS_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadTableSoulStoneHeroListOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_MISSION_SKIPOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_EXPPOCKET_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_DOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_SLOT_CUOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_SLOT_DOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_BAG_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_ITEM_EOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_RANKING_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_REFRESH_CHAR_DOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_STARTOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_ENDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_ALL_OUT_WAR_REWARDOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_TRANING_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_TRANING_UNLOCKOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_TRANING_ENTRANCEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_CHARACTER_TRANING_COMPLETEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_TOP_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_RANK_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_VOTE_AND_IMG_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_VOTE_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_PARTY_INFO_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_HALL_OF_HERO_PARTY_INFO_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_SERVER_TIMEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_GAME_TOWER_RESETOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MEMBER_ITEM_EVOLUTION_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MEMBER_ITEM_PROHIBIT_SELLINGOperationCompleted;
        
        public Game() {
            this.Url = "http://qa.game-service.example:7095/Service/v25/Game.asmx";
        }
        
        public event SP_CALL_RAW_GAMECompletedEventHandler SP_CALL_RAW_GAMECompleted;
        
        public event P_CHARACTER_READCompletedEventHandler P_CHARACTER_READCompleted;
        
        public event P_CHARACTER_DELETECompletedEventHandler P_CHARACTER_DELETECompleted;
        
        public event P_CHARACTER_PARTY_RCompletedEventHandler P_CHARACTER_PARTY_RCompleted;
        
        public event P_CHARACTER_PARTY_U_V22CompletedEventHandler P_CHARACTER_PARTY_U_V22Completed;
        
        public event P_CHARACTER_PARTY_SWAP_UCompletedEventHandler P_CHARACTER_PARTY_SWAP_UCompleted;
        
        public event P_CHARACTER_PARTY_GROUP_UCompletedEventHandler P_CHARACTER_PARTY_GROUP_UCompleted;
        
        public event P_CHARACTER_PARTY_DCompletedEventHandler P_CHARACTER_PARTY_DCompleted;
        
        public event P_CHARACTER_PARTY_AUTODECK_UCompletedEventHandler P_CHARACTER_PARTY_AUTODECK_UCompleted;
        
        public event P_CHARACTER_CREATE_BUYCompletedEventHandler P_CHARACTER_CREATE_BUYCompleted;
        
        public event P_CHARACTER_CREATE_BUY_10CompletedEventHandler P_CHARACTER_CREATE_BUY_10Completed;
        
        public event P_GAME_ROUND_MY_SCORE_RCompletedEventHandler P_GAME_ROUND_MY_SCORE_RCompleted;
        
        public event P_GAME_ROUND_TOP_SCORE_RCompletedEventHandler P_GAME_ROUND_TOP_SCORE_RCompleted;
        
        public event P_GAME_ROUND_STARTCompletedEventHandler P_GAME_ROUND_STARTCompleted;
        
        public event P_GAME_ROUND_REVIVAL_BYGEMCompletedEventHandler P_GAME_ROUND_REVIVAL_BYGEMCompleted;
        
        public event P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventHandler P_GAME_ROUND_REVIVAL_BYGEM_v25Completed;
        
        public event P_GAME_ROUND_ENDCompletedEventHandler P_GAME_ROUND_ENDCompleted;
        
        public event P_GAME_ROUND_REWARDCompletedEventHandler P_GAME_ROUND_REWARDCompleted;
        
        public event P_GAME_ROUND_REWARD_BYGEMCompletedEventHandler P_GAME_ROUND_REWARD_BYGEMCompleted;
    }

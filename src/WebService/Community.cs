using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="CommunitySoap", Namespace="http://dev.gameserver.example:7069")]
public class Community : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    public Community() {
        this.Url = "http://qa.gameserver.example:7095/Service/v24/Community.asmx";
    }
    
    public EShd EShdValue {
        get {
            return this.eShdValueField;
        }
        set {
            this.eShdValueField = value;
        }
    }
    
    public Shd ShdValue {
        get {
            return this.shdValueField;
        }
        set {
            this.shdValueField = value;
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] SP_CALL_RAW([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inputBinary, string methodName) {
        object[] results = this.Invoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName});
        return ((byte[])(results[0]));
    }
    
    public System.IAsyncResult BeginSP_CALL_RAW(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName}, callback, asyncState);
    }
    
    public byte[] EndSP_CALL_RAW(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((byte[])(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CURRENT_PARTY_CHAR_INFOS_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_current_party_char_infos_r P_CURRENT_PARTY_CHAR_INFOS_R(i_current_party_char_infos_r input) {
        object[] results = this.Invoke("P_CURRENT_PARTY_CHAR_INFOS_R", new object[] {
                    input});
        return ((o_current_party_char_infos_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CURRENT_PARTY_CHAR_INFOS_R(i_current_party_char_infos_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CURRENT_PARTY_CHAR_INFOS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_current_party_char_infos_r EndP_CURRENT_PARTY_CHAR_INFOS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_current_party_char_infos_r)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_BATTLE_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_battle_end P_FRIEND_BATTLE_END(i_friend_battle_end input) {
        object[] results = this.Invoke("P_FRIEND_BATTLE_END", new object[] {
                    input});
        return ((o_friend_battle_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_BATTLE_END(i_friend_battle_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_BATTLE_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_battle_end EndP_FRIEND_BATTLE_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_battle_end)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_BATTLE_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_battle_start_v25 P_FRIEND_BATTLE_START(i_friend_battle_start input) {
        object[] results = this.Invoke("P_FRIEND_BATTLE_START", new object[] {
                    input});
        return ((o_friend_battle_start_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_BATTLE_START(i_friend_battle_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_BATTLE_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_battle_start_v25 EndP_FRIEND_BATTLE_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_battle_start_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_DELETE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_delete P_FRIEND_DELETE(i_friend_delete input) {
        object[] results = this.Invoke("P_FRIEND_DELETE", new object[] {
                    input});
        return ((o_friend_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_DELETE(i_friend_delete input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_delete EndP_FRIEND_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_delete)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_HELP_REWARD_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_help_reward_u P_FRIEND_HELP_REWARD_U(i_friend_help_reward_u input) {
        object[] results = this.Invoke("P_FRIEND_HELP_REWARD_U", new object[] {
                    input});
        return ((o_friend_help_reward_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_HELP_REWARD_U(i_friend_help_reward_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_HELP_REWARD_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_help_reward_u EndP_FRIEND_HELP_REWARD_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_help_reward_u)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_INVITE_GAME_CU", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_invite_game_cu P_FRIEND_INVITE_GAME_CU(i_friend_invite_game_cu input) {
        object[] results = this.Invoke("P_FRIEND_INVITE_GAME_CU", new object[] {
                    input});
        return ((o_friend_invite_game_cu)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_INVITE_GAME_CU(i_friend_invite_game_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_INVITE_GAME_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_invite_game_cu EndP_FRIEND_INVITE_GAME_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_invite_game_cu)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_INVITE_GAME_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_invite_game_r P_FRIEND_INVITE_GAME_R(i_friend_invite_game_r input) {
        object[] results = this.Invoke("P_FRIEND_INVITE_GAME_R", new object[] {
                    input});
        return ((o_friend_invite_game_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_INVITE_GAME_R(i_friend_invite_game_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_INVITE_GAME_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_invite_game_r EndP_FRIEND_INVITE_GAME_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_invite_game_r)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_read_v25 P_FRIEND_READ(i_friend_read input) {
        object[] results = this.Invoke("P_FRIEND_READ", new object[] {
                    input});
        return ((o_friend_read_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_READ(i_friend_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_read_v25 EndP_FRIEND_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_read_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_READ_PLATFORM_v24", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_read_platform P_FRIEND_READ_PLATFORM_v24(i_friend_read_platform_v24 input) {
        object[] results = this.Invoke("P_FRIEND_READ_PLATFORM_v24", new object[] {
                    input});
        return ((o_friend_read_platform)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_READ_PLATFORM_v24(i_friend_read_platform_v24 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_READ_PLATFORM_v24", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_read_platform EndP_FRIEND_READ_PLATFORM_v24(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_read_platform)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_REQUEST_ADD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_add P_FRIEND_REQUEST_ADD(i_friend_request_add input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_ADD", new object[] {
                    input});
        return ((o_friend_request_add)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_ADD(i_friend_request_add input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_ADD", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_add EndP_FRIEND_REQUEST_ADD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_add)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_REQUEST_DELETE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_delete P_FRIEND_REQUEST_DELETE(i_friend_request_delete input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_DELETE", new object[] {
                    input});
        return ((o_friend_request_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_DELETE(i_friend_request_delete input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_delete EndP_FRIEND_REQUEST_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_delete)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_REQUEST_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_read P_FRIEND_REQUEST_READ(i_friend_request_read input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_READ", new object[] {
                    input});
        return ((o_friend_request_read)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_READ(i_friend_request_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_read EndP_FRIEND_REQUEST_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_read)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_SEARCH_NICKNAME", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_search_nickname P_FRIEND_SEARCH_NICKNAME(i_friend_search_nickname input) {
        object[] results = this.Invoke("P_FRIEND_SEARCH_NICKNAME", new object[] {
                    input});
        return ((o_friend_search_nickname)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SEARCH_NICKNAME(i_friend_search_nickname input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SEARCH_NICKNAME", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_search_nickname EndP_FRIEND_SEARCH_NICKNAME(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_search_nickname)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_SENDED_REQUEST_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_sended_request_d P_FRIEND_SENDED_REQUEST_D(i_friend_sended_request_d input) {
        object[] results = this.Invoke("P_FRIEND_SENDED_REQUEST_D", new object[] {
                    input});
        return ((o_friend_sended_request_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SENDED_REQUEST_D(i_friend_sended_request_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SENDED_REQUEST_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_sended_request_d EndP_FRIEND_SENDED_REQUEST_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_sended_request_d)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_SENDED_REQUEST_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_sended_request_read_v25 P_FRIEND_SENDED_REQUEST_READ(i_friend_sended_request_read input) {
        object[] results = this.Invoke("P_FRIEND_SENDED_REQUEST_READ", new object[] {
                    input});
        return ((o_friend_sended_request_read_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SENDED_REQUEST_READ(i_friend_sended_request_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SENDED_REQUEST_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_sended_request_read_v25 EndP_FRIEND_SENDED_REQUEST_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_sended_request_read_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_TAG_CU", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_tag_cu_v25 P_FRIEND_TAG_CU(i_friend_tag_cu input) {
        object[] results = this.Invoke("P_FRIEND_TAG_CU", new object[] {
                    input});
        return ((o_friend_tag_cu_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_TAG_CU(i_friend_tag_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_TAG_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_tag_cu_v25 EndP_FRIEND_TAG_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_tag_cu_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_FRIEND_TAG_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_tag_r_v25 P_FRIEND_TAG_R(i_friend_tag_r input) {
        object[] results = this.Invoke("P_FRIEND_TAG_R", new object[] {
                    input});
        return ((o_friend_tag_r_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_TAG_R(i_friend_tag_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_TAG_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_tag_r_v25 EndP_FRIEND_TAG_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_tag_r_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_READ_RECOMMEND_USER", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_read_recommend_user P_READ_RECOMMEND_USER(i_read_recommend_user input) {
        object[] results = this.Invoke("P_READ_RECOMMEND_USER", new object[] {
                    input});
        return ((o_read_recommend_user)(results[0]));
    }
    
    public System.IAsyncResult BeginP_READ_RECOMMEND_USER(i_read_recommend_user input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_READ_RECOMMEND_USER", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_read_recommend_user EndP_READ_RECOMMEND_USER(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_read_recommend_user)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_CREATE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_create P_USER_CREATE(i_user_create input) {
        object[] results = this.Invoke("P_USER_CREATE", new object[] {
                    input});
        return ((o_user_create)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_CREATE(i_user_create input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_CREATE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_create EndP_USER_CREATE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_create)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_LOGIN", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_login P_USER_LOGIN(i_user_login input) {
        object[] results = this.Invoke("P_USER_LOGIN", new object[] {
                    input});
        return ((o_user_login)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_LOGIN(i_user_login input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_LOGIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_login EndP_USER_LOGIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_login)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_METADATA_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_metadata_u P_USER_METADATA_U(i_user_metadata_u input) {
        object[] results = this.Invoke("P_USER_METADATA_U", new object[] {
                    input});
        return ((o_user_metadata_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_METADATA_U(i_user_metadata_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_METADATA_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_metadata_u EndP_USER_METADATA_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_metadata_u)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_UPDATE_NICKNAME", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_update_nickname P_USER_UPDATE_NICKNAME(i_user_update_nickname1 input) {
        object[] results = this.Invoke("P_USER_UPDATE_NICKNAME", new object[] {
                    input});
        return ((o_user_update_nickname)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_UPDATE_NICKNAME(i_user_update_nickname1 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_UPDATE_NICKNAME", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_update_nickname EndP_USER_UPDATE_NICKNAME(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_update_nickname)(results[0]));
    }
}

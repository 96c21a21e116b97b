using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="AuthSoap", Namespace="http://dev.gameserver.example:7069")]
public class Auth : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    public Auth() {
        this.Url = "http://qa.gameserver.example:7095/Service/v24/Auth.asmx";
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
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/PUB_KEY", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string PUB_KEY() {
        object[] results = this.Invoke("PUB_KEY", new object[0]);
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginPUB_KEY(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PUB_KEY", new object[0], callback, asyncState);
    }
    
    public string EndPUB_KEY(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_LOGIN", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_login_v20 P_USER_LOGIN(i_user_login_v14 input) {
        object[] results = this.Invoke("P_USER_LOGIN", new object[] {
                    input});
        return ((o_user_login_v20)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_LOGIN(i_user_login_v14 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_LOGIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_login_v20 EndP_USER_LOGIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_login_v20)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MEMBER_LOGIN", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_login_v25 P_MEMBER_LOGIN(i_member_login_v16 input) {
        object[] results = this.Invoke("P_MEMBER_LOGIN", new object[] {
                    input});
        return ((o_member_login_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_LOGIN(i_member_login_v16 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_LOGIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_login_v25 EndP_MEMBER_LOGIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_login_v25)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_OVERWRITE_VERIFY", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_overwrite_verify P_USER_OVERWRITE_VERIFY(i_user_overwrite_verify input) {
        object[] results = this.Invoke("P_USER_OVERWRITE_VERIFY", new object[] {
                    input});
        return ((o_user_overwrite_verify)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_OVERWRITE_VERIFY(i_user_overwrite_verify input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_OVERWRITE_VERIFY", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_overwrite_verify EndP_USER_OVERWRITE_VERIFY(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_overwrite_verify)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_OVERWRITE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_overwrite P_USER_OVERWRITE(i_user_overwrite input) {
        object[] results = this.Invoke("P_USER_OVERWRITE", new object[] {
                    input});
        return ((o_user_overwrite)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_OVERWRITE(i_user_overwrite input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_OVERWRITE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_overwrite EndP_USER_OVERWRITE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_overwrite)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_UNREGISTER", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_unregister P_USER_UNREGISTER(i_user_unregister input) {
        object[] results = this.Invoke("P_USER_UNREGISTER", new object[] {
                    input});
        return ((o_user_unregister)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_UNREGISTER(i_user_unregister input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_UNREGISTER", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_unregister EndP_USER_UNREGISTER(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_unregister)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/HDetect", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_h_detect_log_c HDetect(i_h_detect_log_c input) {
        object[] results = this.Invoke("HDetect", new object[] {
                    input});
        return ((o_h_detect_log_c)(results[0]));
    }
    
    public System.IAsyncResult BeginHDetect(i_h_detect_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HDetect", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_h_detect_log_c EndHDetect(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_h_detect_log_c)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/XcUpt", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_upt_sd XcUpt(i_upt_sd input) {
        object[] results = this.Invoke("XcUpt", new object[] {
                    input});
        return ((o_upt_sd)(results[0]));
    }
    
    public System.IAsyncResult BeginXcUpt(i_upt_sd input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("XcUpt", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_upt_sd EndXcUpt(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_upt_sd)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/XcVal2", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ck_xc2 XcVal2(i_ck_xc input) {
        object[] results = this.Invoke("XcVal2", new object[] {
                    input});
        return ((o_ck_xc2)(results[0]));
    }
    
    public System.IAsyncResult BeginXcVal2(i_ck_xc input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("XcVal2", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_ck_xc2 EndXcVal2(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ck_xc2)(results[0]));
    }
}

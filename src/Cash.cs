#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="CashSoap", Namespace="http://dev.gamestudio.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class Cash : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted;
    
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_INSERTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_DELETEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted;
    
    private System.Threading.SendOrPostCallback ShowUserOrderListFromKakaoOperationCompleted;
    
    public Cash() {
        this.Url = "http://qa-hod-ios.publisher.example:7095/Service/v22/Cash.asmx";
    }
    
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
    
    public event P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventHandler P_ITEM_BILLING_PURCHASE_SUMMARY_RCompleted;
    
    public event P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventHandler P_ITEM_BILLING_PURCHASE_DELETE_IOSCompleted;
    
    public event P_ITEM_BILLING_PURCHASE_INSERTCompletedEventHandler P_ITEM_BILLING_PURCHASE_INSERTCompleted;
    
    public event P_ITEM_BILLING_PURCHASE_DELETECompletedEventHandler P_ITEM_BILLING_PURCHASE_DELETECompleted;
    
    public event P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventHandler P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompleted;
    
    public event P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventHandler P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompleted;
    
    public event P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventHandler P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompleted;
    
    public event P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventHandler P_ITEM_BILLING_PURCHASE_BY_GEMCompleted;
    
    public event ShowUserOrderListFromKakaoCompletedEventHandler ShowUserOrderListFromKakaoCompleted;
    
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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
    
    public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName) {
        this.SP_CALL_RAWAsync(inputBinary, methodName, null);
    }
    
    public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName, object userState) {
        if ((this.SP_CALL_RAWOperationCompleted == null)) {
            this.SP_CALL_RAWOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSP_CALL_RAWOperationCompleted);
        }
        this.InvokeAsync("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName}, this.SP_CALL_RAWOperationCompleted, userState);
    }
    
    private void OnSP_CALL_RAWOperationCompleted(object arg) {
        if ((this.SP_CALL_RAWCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SP_CALL_RAWCompleted(this, new SP_CALL_RAWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_SUMMARY_R", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_summary_r P_ITEM_BILLING_PURCHASE_SUMMARY_R(i_item_billing_purchase_summary_r input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_SUMMARY_R", new object[] {
                    input});
        return ((o_item_billing_purchase_summary_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_SUMMARY_R(i_item_billing_purchase_summary_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_SUMMARY_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_summary_r EndP_ITEM_BILLING_PURCHASE_SUMMARY_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_summary_r)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_SUMMARY_RAsync(i_item_billing_purchase_summary_r input) {
        this.P_ITEM_BILLING_PURCHASE_SUMMARY_RAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_SUMMARY_RAsync(i_item_billing_purchase_summary_r input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_SUMMARY_R", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_SUMMARY_ROperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_SUMMARY_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_SUMMARY_RCompleted(this, new P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_DELETE_IOS", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_item_billing_purchase_delete_ios P_ITEM_BILLING_PURCHASE_DELETE_IOS(i_item_billing_purchase_delete_ios_c input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_DELETE_IOS", new object[] {
                    input});
        return ((o_item_billing_purchase_delete_ios)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_DELETE_IOS(i_item_billing_purchase_delete_ios_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_DELETE_IOS", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_delete_ios EndP_ITEM_BILLING_PURCHASE_DELETE_IOS(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_delete_ios)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_IOSAsync(i_item_billing_purchase_delete_ios_c input) {
        this.P_ITEM_BILLING_PURCHASE_DELETE_IOSAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_IOSAsync(i_item_billing_purchase_delete_ios_c input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_DELETE_IOS", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_DELETE_IOSOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_IOSCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_DELETE_IOSCompleted(this, new P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_INSERT", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_item_billing_purchase_insert P_ITEM_BILLING_PURCHASE_INSERT(i_item_billing_purchase_insert_c input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_INSERT", new object[] {
                    input});
        return ((o_item_billing_purchase_insert)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_INSERT(i_item_billing_purchase_insert_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_INSERT", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_insert EndP_ITEM_BILLING_PURCHASE_INSERT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_insert)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_INSERTAsync(i_item_billing_purchase_insert_c input) {
        this.P_ITEM_BILLING_PURCHASE_INSERTAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_INSERTAsync(i_item_billing_purchase_insert_c input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_INSERTOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_INSERTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_INSERTOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_INSERT", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_INSERTOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_INSERTOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_INSERTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_INSERTCompleted(this, new P_ITEM_BILLING_PURCHASE_INSERTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_DELETE", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_item_billing_purchase_delete P_ITEM_BILLING_PURCHASE_DELETE(i_item_billing_purchase_delete_c input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_DELETE", new object[] {
                    input});
        return ((o_item_billing_purchase_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_DELETE(i_item_billing_purchase_delete_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_delete EndP_ITEM_BILLING_PURCHASE_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_delete)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETEAsync(i_item_billing_purchase_delete_c input) {
        this.P_ITEM_BILLING_PURCHASE_DELETEAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETEAsync(i_item_billing_purchase_delete_c input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETEOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_DELETEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_DELETEOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_DELETE", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_DELETEOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_DELETEOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_DELETECompleted(this, new P_ITEM_BILLING_PURCHASE_DELETECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_DELETE_KAKAO", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_item_billing_purchase_delete_kakao P_ITEM_BILLING_PURCHASE_DELETE_KAKAO(i_item_billing_purchase_delete_c_kakao input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_DELETE_KAKAO", new object[] {
                    input});
        return ((o_item_billing_purchase_delete_kakao)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_DELETE_KAKAO(i_item_billing_purchase_delete_c_kakao input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_DELETE_KAKAO", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_delete_kakao EndP_ITEM_BILLING_PURCHASE_DELETE_KAKAO(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_delete_kakao)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_KAKAOAsync(i_item_billing_purchase_delete_c_kakao input) {
        this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_KAKAOAsync(i_item_billing_purchase_delete_c_kakao input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_DELETE_KAKAO", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_DELETE_KAKAOOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompleted(this, new P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_INSERT_TSTORE", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_insert P_ITEM_BILLING_PURCHASE_INSERT_TSTORE(i_item_billing_purchase_insert input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_INSERT_TSTORE", new object[] {
                    input});
        return ((o_item_billing_purchase_insert)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_INSERT_TSTORE(i_item_billing_purchase_insert input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_INSERT_TSTORE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_insert EndP_ITEM_BILLING_PURCHASE_INSERT_TSTORE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_insert)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_INSERT_TSTOREAsync(i_item_billing_purchase_insert input) {
        this.P_ITEM_BILLING_PURCHASE_INSERT_TSTOREAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_INSERT_TSTOREAsync(i_item_billing_purchase_insert input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_INSERT_TSTORE", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_INSERT_TSTOREOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompleted(this, new P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_DELETE_TSTORE", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_delete P_ITEM_BILLING_PURCHASE_DELETE_TSTORE(i_item_billing_purchase_delete_tstore input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_DELETE_TSTORE", new object[] {
                    input});
        return ((o_item_billing_purchase_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_DELETE_TSTORE(i_item_billing_purchase_delete_tstore input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_DELETE_TSTORE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_delete EndP_ITEM_BILLING_PURCHASE_DELETE_TSTORE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_delete)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_TSTOREAsync(i_item_billing_purchase_delete_tstore input) {
        this.P_ITEM_BILLING_PURCHASE_DELETE_TSTOREAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_DELETE_TSTOREAsync(i_item_billing_purchase_delete_tstore input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_DELETE_TSTORE", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_DELETE_TSTOREOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompleted(this, new P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_ITEM_BILLING_PURCHASE_BY_GEM", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_by_gem P_ITEM_BILLING_PURCHASE_BY_GEM(i_item_billing_purchase_by_gem input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_BY_GEM", new object[] {
                    input});
        return ((o_item_billing_purchase_by_gem)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_BY_GEM(i_item_billing_purchase_by_gem input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_BY_GEM", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_by_gem EndP_ITEM_BILLING_PURCHASE_BY_GEM(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_by_gem)(results[0]));
    }
    
    public void P_ITEM_BILLING_PURCHASE_BY_GEMAsync(i_item_billing_purchase_by_gem input) {
        this.P_ITEM_BILLING_PURCHASE_BY_GEMAsync(input, null);
    }
    
    public void P_ITEM_BILLING_PURCHASE_BY_GEMAsync(i_item_billing_purchase_by_gem input, object userState) {
        if ((this.P_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted == null)) {
            this.P_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted);
        }
        this.InvokeAsync("P_ITEM_BILLING_PURCHASE_BY_GEM", new object[] {
                    input}, this.P_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted, userState);
    }
    
    private void OnP_ITEM_BILLING_PURCHASE_BY_GEMOperationCompleted(object arg) {
        if ((this.P_ITEM_BILLING_PURCHASE_BY_GEMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_ITEM_BILLING_PURCHASE_BY_GEMCompleted(this, new P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ShowUserOrderListFromKakao", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_showUserOrderList ShowUserOrderListFromKakao(i_showUserOrderList input) {
        object[] results = this.Invoke("ShowUserOrderListFromKakao", new object[] {
                    input});
        return ((o_showUserOrderList)(results[0]));
    }
    
    public System.IAsyncResult BeginShowUserOrderListFromKakao(i_showUserOrderList input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ShowUserOrderListFromKakao", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_showUserOrderList EndShowUserOrderListFromKakao(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_showUserOrderList)(results[0]));
    }
    
    public void ShowUserOrderListFromKakaoAsync(i_showUserOrderList input) {
        this.ShowUserOrderListFromKakaoAsync(input, null);
    }
    
    public void ShowUserOrderListFromKakaoAsync(i_showUserOrderList input, object userState) {
        if ((this.ShowUserOrderListFromKakaoOperationCompleted == null)) {
            this.ShowUserOrderListFromKakaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShowUserOrderListFromKakaoOperationCompleted);
        }
        this.InvokeAsync("ShowUserOrderListFromKakao", new object[] {
                    input}, this.ShowUserOrderListFromKakaoOperationCompleted, userState);
    }
    
    private void OnShowUserOrderListFromKakaoOperationCompleted(object arg) {
        if ((this.ShowUserOrderListFromKakaoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ShowUserOrderListFromKakaoCompleted(this, new ShowUserOrderListFromKakaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

#pragma warning restore 1591

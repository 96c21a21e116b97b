using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services.Description;
using System.CodeDom.Compiler;
using System.Xml.Schema;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="QuestSoap", Namespace="http://dev.service.example:7069")]
public class Quest : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
    
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback P_QUEST_PROGRESS_U_10OperationCompleted;
    
    private System.Threading.SendOrPostCallback P_QUEST_PROGRESS_C_5OperationCompleted;
    
    private System.Threading.SendOrPostCallback P_QUEST_PROGRESS_ROperationCompleted;

    private System.Threading.SendOrPostCallback P_QUEST_PROGRESS_DOperationCompleted;

    private System.Threading.SendOrPostCallback P_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_QUEST_COMPLETE_ROperationCompleted;

    private System.Threading.SendOrPostCallback P_QUEST_APHRODITE_PROGRESS_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_QUEST_APHRODITE_CONIN_ROperationCompleted;

    public Quest() {
        this.Url = "http://qa-game.example:7095/Service/v22/Quest.asmx";
    }
    
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;

    public event P_QUEST_PROGRESS_U_10CompletedEventHandler P_QUEST_PROGRESS_U_10Completed;
    
    public event P_QUEST_PROGRESS_C_5CompletedEventHandler P_QUEST_PROGRESS_C_5Completed;
    
    public event P_QUEST_PROGRESS_RCompletedEventHandler P_QUEST_PROGRESS_RCompleted;

    public event P_QUEST_PROGRESS_DCompletedEventHandler P_QUEST_PROGRESS_DCompleted;

    public event P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventHandler P_QUEST_CHAR_ILLUST_PROGRESS_DCompleted;
    
    public event P_QUEST_COMPLETE_RCompletedEventHandler P_QUEST_COMPLETE_RCompleted;

    public event P_QUEST_APHRODITE_PROGRESS_DCompletedEventHandler P_QUEST_APHRODITE_PROGRESS_DCompleted;
    
    public event P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventHandler P_QUEST_APHRODITE_EXPIRE_TIME_CCompleted;
    
    public event P_QUEST_APHRODITE_CONIN_RCompletedEventHandler P_QUEST_APHRODITE_CONIN_RCompleted;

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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_PROGRESS_U_10", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_u_10 P_QUEST_PROGRESS_U_10(i_quest_progress_u_10 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_U_10", new object[] {
                    input});
        return ((o_quest_progress_u_10)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_U_10(i_quest_progress_u_10 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_U_10", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_u_10 EndP_QUEST_PROGRESS_U_10(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_u_10)(results[0]));
    }
    
    public void P_QUEST_PROGRESS_U_10Async(i_quest_progress_u_10 input) {
        this.P_QUEST_PROGRESS_U_10Async(input, null);
    }
    
    public void P_QUEST_PROGRESS_U_10Async(i_quest_progress_u_10 input, object userState) {
        if ((this.P_QUEST_PROGRESS_U_10OperationCompleted == null)) {
            this.P_QUEST_PROGRESS_U_10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_PROGRESS_U_10OperationCompleted);
        }
        this.InvokeAsync("P_QUEST_PROGRESS_U_10", new object[] {
                    input}, this.P_QUEST_PROGRESS_U_10OperationCompleted, userState);
    }
    
    private void OnP_QUEST_PROGRESS_U_10OperationCompleted(object arg) {
        if ((this.P_QUEST_PROGRESS_U_10Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_PROGRESS_U_10Completed(this, new P_QUEST_PROGRESS_U_10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_PROGRESS_C_5", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_c_5 P_QUEST_PROGRESS_C_5(i_quest_progress_c_5 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_C_5", new object[] {
                    input});
        return ((o_quest_progress_c_5)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_C_5(i_quest_progress_c_5 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_C_5", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_c_5 EndP_QUEST_PROGRESS_C_5(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_c_5)(results[0]));
    }
    
    public void P_QUEST_PROGRESS_C_5Async(i_quest_progress_c_5 input) {
        this.P_QUEST_PROGRESS_C_5Async(input, null);
    }
    
    public void P_QUEST_PROGRESS_C_5Async(i_quest_progress_c_5 input, object userState) {
        if ((this.P_QUEST_PROGRESS_C_5OperationCompleted == null)) {
            this.P_QUEST_PROGRESS_C_5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_PROGRESS_C_5OperationCompleted);
        }
        this.InvokeAsync("P_QUEST_PROGRESS_C_5", new object[] {
                    input}, this.P_QUEST_PROGRESS_C_5OperationCompleted, userState);
    }
    
    private void OnP_QUEST_PROGRESS_C_5OperationCompleted(object arg) {
        if ((this.P_QUEST_PROGRESS_C_5Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_PROGRESS_C_5Completed(this, new P_QUEST_PROGRESS_C_5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_PROGRESS_R", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_quest_progress_r P_QUEST_PROGRESS_R(i_quest_progress_r input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_R", new object[] {
                    input});
        return ((o_quest_progress_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_R(i_quest_progress_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_r EndP_QUEST_PROGRESS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_r)(results[0]));
    }
    
    public void P_QUEST_PROGRESS_RAsync(i_quest_progress_r input) {
        this.P_QUEST_PROGRESS_RAsync(input, null);
    }
    
    public void P_QUEST_PROGRESS_RAsync(i_quest_progress_r input, object userState) {
        if ((this.P_QUEST_PROGRESS_ROperationCompleted == null)) {
            this.P_QUEST_PROGRESS_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_PROGRESS_ROperationCompleted);
        }
        this.InvokeAsync("P_QUEST_PROGRESS_R", new object[] {
                    input}, this.P_QUEST_PROGRESS_ROperationCompleted, userState);
    }
    
    private void OnP_QUEST_PROGRESS_ROperationCompleted(object arg) {
        if ((this.P_QUEST_PROGRESS_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_PROGRESS_RCompleted(this, new P_QUEST_PROGRESS_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_PROGRESS_D", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_d P_QUEST_PROGRESS_D(i_quest_progress_d_v19 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_D", new object[] {
                    input});
        return ((o_quest_progress_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_D(i_quest_progress_d_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_d EndP_QUEST_PROGRESS_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_d)(results[0]));
    }
    
    public void P_QUEST_PROGRESS_DAsync(i_quest_progress_d_v19 input) {
        this.P_QUEST_PROGRESS_DAsync(input, null);
    }
    
    public void P_QUEST_PROGRESS_DAsync(i_quest_progress_d_v19 input, object userState) {
        if ((this.P_QUEST_PROGRESS_DOperationCompleted == null)) {
            this.P_QUEST_PROGRESS_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_PROGRESS_DOperationCompleted);
        }
        this.InvokeAsync("P_QUEST_PROGRESS_D", new object[] {
                    input}, this.P_QUEST_PROGRESS_DOperationCompleted, userState);
    }
    
    private void OnP_QUEST_PROGRESS_DOperationCompleted(object arg) {
        if ((this.P_QUEST_PROGRESS_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_PROGRESS_DCompleted(this, new P_QUEST_PROGRESS_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_CHAR_ILLUST_PROGRESS_D", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_quest_char_illust_progress_d P_QUEST_CHAR_ILLUST_PROGRESS_D(i_quest_char_illust_progress_d input) {
        object[] results = this.Invoke("P_QUEST_CHAR_ILLUST_PROGRESS_D", new object[] {
                    input});
        return ((o_quest_char_illust_progress_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_CHAR_ILLUST_PROGRESS_D(i_quest_char_illust_progress_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_CHAR_ILLUST_PROGRESS_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_char_illust_progress_d EndP_QUEST_CHAR_ILLUST_PROGRESS_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_char_illust_progress_d)(results[0]));
    }
    
    public void P_QUEST_CHAR_ILLUST_PROGRESS_DAsync(i_quest_char_illust_progress_d input) {
        this.P_QUEST_CHAR_ILLUST_PROGRESS_DAsync(input, null);
    }
    
    public void P_QUEST_CHAR_ILLUST_PROGRESS_DAsync(i_quest_char_illust_progress_d input, object userState) {
        if ((this.P_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted == null)) {
            this.P_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted);
        }
        this.InvokeAsync("P_QUEST_CHAR_ILLUST_PROGRESS_D", new object[] {
                    input}, this.P_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted, userState);
    }
    
    private void OnP_QUEST_CHAR_ILLUST_PROGRESS_DOperationCompleted(object arg) {
        if ((this.P_QUEST_CHAR_ILLUST_PROGRESS_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_CHAR_ILLUST_PROGRESS_DCompleted(this, new P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_COMPLETE_R", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_quest_complete_r P_QUEST_COMPLETE_R(i_quest_complete_r input) {
        object[] results = this.Invoke("P_QUEST_COMPLETE_R", new object[] {
                    input});
        return ((o_quest_complete_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_COMPLETE_R(i_quest_complete_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_COMPLETE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_complete_r EndP_QUEST_COMPLETE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_complete_r)(results[0]));
    }
    
    public void P_QUEST_COMPLETE_RAsync(i_quest_complete_r input) {
        this.P_QUEST_COMPLETE_RAsync(input, null);
    }
    
    public void P_QUEST_COMPLETE_RAsync(i_quest_complete_r input, object userState) {
        if ((this.P_QUEST_COMPLETE_ROperationCompleted == null)) {
            this.P_QUEST_COMPLETE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_COMPLETE_ROperationCompleted);
        }
        this.InvokeAsync("P_QUEST_COMPLETE_R", new object[] {
                    input}, this.P_QUEST_COMPLETE_ROperationCompleted, userState);
    }
    
    private void OnP_QUEST_COMPLETE_ROperationCompleted(object arg) {
        if ((this.P_QUEST_COMPLETE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_COMPLETE_RCompleted(this, new P_QUEST_COMPLETE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_APHRODITE_PROGRESS_D", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_aphrodite_progress_d P_QUEST_APHRODITE_PROGRESS_D(i_quest_aphrodite_progress_d input) {
        object[] results = this.Invoke("P_QUEST_APHRODITE_PROGRESS_D", new object[] {
                    input});
        return ((o_quest_aphrodite_progress_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_APHRODITE_PROGRESS_D(i_quest_aphrodite_progress_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_APHRODITE_PROGRESS_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_aphrodite_progress_d EndP_QUEST_APHRODITE_PROGRESS_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_aphrodite_progress_d)(results[0]));
    }
    
    public void P_QUEST_APHRODITE_PROGRESS_DAsync(i_quest_aphrodite_progress_d input) {
        this.P_QUEST_APHRODITE_PROGRESS_DAsync(input, null);
    }
    
    public void P_QUEST_APHRODITE_PROGRESS_DAsync(i_quest_aphrodite_progress_d input, object userState) {
        if ((this.P_QUEST_APHRODITE_PROGRESS_DOperationCompleted == null)) {
            this.P_QUEST_APHRODITE_PROGRESS_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_APHRODITE_PROGRESS_DOperationCompleted);
        }
        this.InvokeAsync("P_QUEST_APHRODITE_PROGRESS_D", new object[] {
                    input}, this.P_QUEST_APHRODITE_PROGRESS_DOperationCompleted, userState);
    }
    
    private void OnP_QUEST_APHRODITE_PROGRESS_DOperationCompleted(object arg) {
        if ((this.P_QUEST_APHRODITE_PROGRESS_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_APHRODITE_PROGRESS_DCompleted(this, new P_QUEST_APHRODITE_PROGRESS_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_APHRODITE_EXPIRE_TIME_C", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_aphrodite_expire_time_c P_QUEST_APHRODITE_EXPIRE_TIME_C(i_quest_aphrodite_expire_time_c input) {
        object[] results = this.Invoke("P_QUEST_APHRODITE_EXPIRE_TIME_C", new object[] {
                    input});
        return ((o_quest_aphrodite_expire_time_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_APHRODITE_EXPIRE_TIME_C(i_quest_aphrodite_expire_time_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_APHRODITE_EXPIRE_TIME_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_aphrodite_expire_time_c EndP_QUEST_APHRODITE_EXPIRE_TIME_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_aphrodite_expire_time_c)(results[0]));
    }
    
    public void P_QUEST_APHRODITE_EXPIRE_TIME_CAsync(i_quest_aphrodite_expire_time_c input) {
        this.P_QUEST_APHRODITE_EXPIRE_TIME_CAsync(input, null);
    }
    
    public void P_QUEST_APHRODITE_EXPIRE_TIME_CAsync(i_quest_aphrodite_expire_time_c input, object userState) {
        if ((this.P_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted == null)) {
            this.P_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted);
        }
        this.InvokeAsync("P_QUEST_APHRODITE_EXPIRE_TIME_C", new object[] {
                    input}, this.P_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted, userState);
    }
    
    private void OnP_QUEST_APHRODITE_EXPIRE_TIME_COperationCompleted(object arg) {
        if ((this.P_QUEST_APHRODITE_EXPIRE_TIME_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_APHRODITE_EXPIRE_TIME_CCompleted(this, new P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.service.example:7069/P_QUEST_APHRODITE_CONIN_R", RequestNamespace="http://dev.service.example:7069", ResponseNamespace="http://dev.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_play_board_r_by_teyp P_QUEST_APHRODITE_CONIN_R(i_game_play_board_r_by_teyp input) {
        object[] results = this.Invoke("P_QUEST_APHRODITE_CONIN_R", new object[] {
                    input});
        return ((o_game_play_board_r_by_teyp)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_APHRODITE_CONIN_R(i_game_play_board_r_by_teyp input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_APHRODITE_CONIN_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_play_board_r_by_teyp EndP_QUEST_APHRODITE_CONIN_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_play_board_r_by_teyp)(results[0]));
    }
    
    public void P_QUEST_APHRODITE_CONIN_RAsync(i_game_play_board_r_by_teyp input) {
        this.P_QUEST_APHRODITE_CONIN_RAsync(input, null);
    }
    
    public void P_QUEST_APHRODITE_CONIN_RAsync(i_game_play_board_r_by_teyp input, object userState) {
        if ((this.P_QUEST_APHRODITE_CONIN_ROperationCompleted == null)) {
            this.P_QUEST_APHRODITE_CONIN_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_QUEST_APHRODITE_CONIN_ROperationCompleted);
        }
        this.InvokeAsync("P_QUEST_APHRODITE_CONIN_R", new object[] {
                    input}, this.P_QUEST_APHRODITE_CONIN_ROperationCompleted, userState);
    }
    
    private void OnP_QUEST_APHRODITE_CONIN_ROperationCompleted(object arg) {
        if ((this.P_QUEST_APHRODITE_CONIN_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_QUEST_APHRODITE_CONIN_RCompleted(this, new P_QUEST_APHRODITE_CONIN_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="DeviceSoap", Namespace="http://dev.gameserver.example:7069")]
public class Device : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    public Device() {
        this.Url = "http://qa.gameserver.example:7095/Service/v24/Device.asmx";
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
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_DEVICE_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_r P_USER_DEVICE_R(i_user_device_r input) {
        object[] results = this.Invoke("P_USER_DEVICE_R", new object[] {
                    input});
        return ((o_user_device_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_R(i_user_device_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_r EndP_USER_DEVICE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_r)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_DEVICE_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_c P_USER_DEVICE_C(i_user_device_c input) {
        object[] results = this.Invoke("P_USER_DEVICE_C", new object[] {
                    input});
        return ((o_user_device_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_C(i_user_device_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_c EndP_USER_DEVICE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_c)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_USER_DEVICE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_u P_USER_DEVICE_U(i_user_device_u input) {
        object[] results = this.Invoke("P_USER_DEVICE_U", new object[] {
                    input});
        return ((o_user_device_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_U(i_user_device_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_u EndP_USER_DEVICE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_u)(results[0]));
    }
}

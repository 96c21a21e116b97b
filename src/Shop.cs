using System;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ShopSoap", Namespace="http://dev.gamestudio.example:7069")]
public class Shop : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;

    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback ReadShopTableOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadMailShopTableOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadCashShopTableOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadCashShopTableIOSOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadCashShopTableKakaoOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadCashShopTableTStoreOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadPackageInfoOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadShopTableWholeOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_GACHA_CUOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_GACHA_CU_10OperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CHARACTER_RUNE_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CHARACTER_RUNE_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CHARACTER_RUNE_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CHARACTER_RUNE_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CHARACTER_RUNE_ALL_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_COMPOSEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_EVOLUTIONOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_CONVERTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_RUNE_DOperationCompleted;

    private System.Threading.SendOrPostCallback P_MEMBER_BUFF_COperationCompleted;

    private System.Threading.SendOrPostCallback P_MEMBER_BUFF_ROperationCompleted;

    private System.Threading.SendOrPostCallback P_GAME_RECORD_SOUL_STAMP_UOperationCompleted;

    private System.Threading.SendOrPostCallback P_CHARACTER_CREATE_FREE_COperationCompleted;

    private System.Threading.SendOrPostCallback P_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted;

    private System.Threading.SendOrPostCallback P_MEMBER_EXPPOCKET_COperationCompleted;

    private System.Threading.SendOrPostCallback P_MEMBER_ITEM_GACHA_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_ITEM_GACHA_C_10OperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_MILEAGE_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_PERIOD_SHOP_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_ITEM_SHARD_GACHA_COperationCompleted;

    private System.Threading.SendOrPostCallback P_MEMBER_ENCHANT_STONE_BUYOperationCompleted;
    
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
    
    public event ReadShopTableCompletedEventHandler ReadShopTableCompleted;
    
    public event ReadMailShopTableCompletedEventHandler ReadMailShopTableCompleted;
    
    public event ReadCashShopTableCompletedEventHandler ReadCashShopTableCompleted;
    
    public event ReadCashShopTableIOSCompletedEventHandler ReadCashShopTableIOSCompleted;
    
    public event ReadCashShopTableKakaoCompletedEventHandler ReadCashShopTableKakaoCompleted;

    public event ReadCashShopTableTStoreCompletedEventHandler ReadCashShopTableTStoreCompleted;

    public event ReadPackageInfoCompletedEventHandler ReadPackageInfoCompleted;
    
    public event ReadShopTableWholeCompletedEventHandler ReadShopTableWholeCompleted;
    
    public event P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventHandler P_GAME_RECORD_MAXCHAR_SLOT_UCompleted;
    
    public event P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventHandler P_GAME_RECORD_PLAYCOIN_MAX_UCompleted;
    
    public event P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventHandler P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompleted;
    
    public event P_MEMBER_RUNE_RCompletedEventHandler P_MEMBER_RUNE_RCompleted;
    
    public event P_MEMBER_RUNE_GACHA_CUCompletedEventHandler P_MEMBER_RUNE_GACHA_CUCompleted;
    
    public event P_MEMBER_RUNE_GACHA_CU_10CompletedEventHandler P_MEMBER_RUNE_GACHA_CU_10Completed;
    
    public event P_CHARACTER_RUNE_RCompletedEventHandler P_CHARACTER_RUNE_RCompleted;
    
    public event P_CHARACTER_RUNE_CCompletedEventHandler P_CHARACTER_RUNE_CCompleted;
    
    public event P_CHARACTER_RUNE_UCompletedEventHandler P_CHARACTER_RUNE_UCompleted;
    
    public event P_CHARACTER_RUNE_DCompletedEventHandler P_CHARACTER_RUNE_DCompleted;
    
    public event P_CHARACTER_RUNE_ALL_DCompletedEventHandler P_CHARACTER_RUNE_ALL_DCompleted;
    
    public event P_MEMBER_RUNE_COMPOSECompletedEventHandler P_MEMBER_RUNE_COMPOSECompleted;
    
    public event P_MEMBER_RUNE_EVOLUTIONCompletedEventHandler P_MEMBER_RUNE_EVOLUTIONCompleted;
    
    public event P_MEMBER_RUNE_CONVERTCompletedEventHandler P_MEMBER_RUNE_CONVERTCompleted;

    public event P_MEMBER_RUNE_DCompletedEventHandler P_MEMBER_RUNE_DCompleted;

    public event P_MEMBER_BUFF_CCompletedEventHandler P_MEMBER_BUFF_CCompleted;

    public event P_MEMBER_BUFF_RCompletedEventHandler P_MEMBER_BUFF_RCompleted;

    public event P_GAME_RECORD_SOUL_STAMP_UCompletedEventHandler P_GAME_RECORD_SOUL_STAMP_UCompleted;

    public event P_CHARACTER_CREATE_FREE_CCompletedEventHandler P_CHARACTER_CREATE_FREE_CCompleted;

    public event P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventHandler P_MAILBOX_MAXCOUNT_INCREASE_CCompleted;

    public event P_MEMBER_EXPPOCKET_CCompletedEventHandler P_MEMBER_EXPPOCKET_CCompleted;

    public event P_MEMBER_ITEM_GACHA_CCompletedEventHandler P_MEMBER_ITEM_GACHA_CCompleted;
    
    public event P_MEMBER_ITEM_GACHA_C_10CompletedEventHandler P_MEMBER_ITEM_GACHA_C_10Completed;
    
    public event P_MAILBOX_MILEAGE_CCompletedEventHandler P_MAILBOX_MILEAGE_CCompleted;
    
    public event P_MAILBOX_PERIOD_SHOP_CCompletedEventHandler P_MAILBOX_PERIOD_SHOP_CCompleted;
    
    public event P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventHandler P_MEMBER_ITEM_SHARD_GACHA_CCompleted;

    public event P_MEMBER_ENCHANT_STONE_BUYCompletedEventHandler P_MEMBER_ENCHANT_STONE_BUYCompleted;
    
    public Shop() {
        this.Url = "http://qa-hod-ios.gameservice.example:7095/Service/v22/Shop.asmx";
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
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadShopTable", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public ShopInfo[] ReadShopTable(string TypeName) {
        object[] results = this.Invoke("ReadShopTable", new object[] {
                    TypeName});
        return ((ShopInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadShopTable(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadShopTable", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public ShopInfo[] EndReadShopTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ShopInfo[])(results[0]));
    }
    
    public void ReadShopTableAsync(string TypeName) {
        this.ReadShopTableAsync(TypeName, null);
    }
    
    public void ReadShopTableAsync(string TypeName, object userState) {
        if ((this.ReadShopTableOperationCompleted == null)) {
            this.ReadShopTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadShopTableOperationCompleted);
        }
        this.InvokeAsync("ReadShopTable", new object[] {
                    TypeName}, this.ReadShopTableOperationCompleted, userState);
    }
    
    private void OnReadShopTableOperationCompleted(object arg) {
        if ((this.ReadShopTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadShopTableCompleted(this, new ReadShopTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadMailShopTable", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public MailBoxShopInfo[] ReadMailShopTable(string TypeName) {
        object[] results = this.Invoke("ReadMailShopTable", new object[] {
                    TypeName});
        return ((MailBoxShopInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadMailShopTable(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadMailShopTable", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public MailBoxShopInfo[] EndReadMailShopTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((MailBoxShopInfo[])(results[0]));
    }
    
    public void ReadMailShopTableAsync(string TypeName) {
        this.ReadMailShopTableAsync(TypeName, null);
    }
    
    public void ReadMailShopTableAsync(string TypeName, object userState) {
        if ((this.ReadMailShopTableOperationCompleted == null)) {
            this.ReadMailShopTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadMailShopTableOperationCompleted);
        }
        this.InvokeAsync("ReadMailShopTable", new object[] {
                    TypeName}, this.ReadMailShopTableOperationCompleted, userState);
    }
    
    private void OnReadMailShopTableOperationCompleted(object arg) {
        if ((this.ReadMailShopTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadMailShopTableCompleted(this, new ReadMailShopTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadCashShopTable", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public CashShopInfo[] ReadCashShopTable(string TypeName) {
        object[] results = this.Invoke("ReadCashShopTable", new object[] {
                    TypeName});
        return ((CashShopInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadCashShopTable(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadCashShopTable", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public CashShopInfo[] EndReadCashShopTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CashShopInfo[])(results[0]));
    }
    
    public void ReadCashShopTableAsync(string TypeName) {
        this.ReadCashShopTableAsync(TypeName, null);
    }
    
    public void ReadCashShopTableAsync(string TypeName, object userState) {
        if ((this.ReadCashShopTableOperationCompleted == null)) {
            this.ReadCashShopTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCashShopTableOperationCompleted);
        }
        this.InvokeAsync("ReadCashShopTable", new object[] {
                    TypeName}, this.ReadCashShopTableOperationCompleted, userState);
    }
    
    private void OnReadCashShopTableOperationCompleted(object arg) {
        if ((this.ReadCashShopTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadCashShopTableCompleted(this, new ReadCashShopTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadCashShopTableIOS", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public CashShopInfoIOS[] ReadCashShopTableIOS(string TypeName) {
        object[] results = this.Invoke("ReadCashShopTableIOS", new object[] {
                    TypeName});
        return ((CashShopInfoIOS[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadCashShopTableIOS(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadCashShopTableIOS", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public CashShopInfoIOS[] EndReadCashShopTableIOS(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CashShopInfoIOS[])(results[0]));
    }
    
    public void ReadCashShopTableIOSAsync(string TypeName) {
        this.ReadCashShopTableIOSAsync(TypeName, null);
    }
    
    public void ReadCashShopTableIOSAsync(string TypeName, object userState) {
        if ((this.ReadCashShopTableIOSOperationCompleted == null)) {
            this.ReadCashShopTableIOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCashShopTableIOSOperationCompleted);
        }
        this.InvokeAsync("ReadCashShopTableIOS", new object[] {
                    TypeName}, this.ReadCashShopTableIOSOperationCompleted, userState);
    }
    
    private void OnReadCashShopTableIOSOperationCompleted(object arg) {
        if ((this.ReadCashShopTableIOSCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadCashShopTableIOSCompleted(this, new ReadCashShopTableIOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadCashShopTableKakao", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public CashShopInfoKakao[] ReadCashShopTableKakao(string TypeName) {
        object[] results = this.Invoke("ReadCashShopTableKakao", new object[] {
                    TypeName});
        return ((CashShopInfoKakao[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadCashShopTableKakao(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadCashShopTableKakao", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public CashShopInfoKakao[] EndReadCashShopTableKakao(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CashShopInfoKakao[])(results[0]));
    }
    
    public void ReadCashShopTableKakaoAsync(string TypeName) {
        this.ReadCashShopTableKakaoAsync(TypeName, null);
    }
    
    public void ReadCashShopTableKakaoAsync(string TypeName, object userState) {
        if ((this.ReadCashShopTableKakaoOperationCompleted == null)) {
            this.ReadCashShopTableKakaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCashShopTableKakaoOperationCompleted);
        }
        this.InvokeAsync("ReadCashShopTableKakao", new object[] {
                    TypeName}, this.ReadCashShopTableKakaoOperationCompleted, userState);
    }
    
    private void OnReadCashShopTableKakaoOperationCompleted(object arg) {
        if ((this.ReadCashShopTableKakaoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadCashShopTableKakaoCompleted(this, new ReadCashShopTableKakaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadCashShopTableTStore", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public CashShopInfoTStore[] ReadCashShopTableTStore(string TypeName) {
        object[] results = this.Invoke("ReadCashShopTableTStore", new object[] {
                    TypeName});
        return ((CashShopInfoTStore[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadCashShopTableTStore(string TypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadCashShopTableTStore", new object[] {
                    TypeName}, callback, asyncState);
    }
    
    public CashShopInfoTStore[] EndReadCashShopTableTStore(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CashShopInfoTStore[])(results[0]));
    }
    
    public void ReadCashShopTableTStoreAsync(string TypeName) {
        this.ReadCashShopTableTStoreAsync(TypeName, null);
    }
    
    public void ReadCashShopTableTStoreAsync(string TypeName, object userState) {
        if ((this.ReadCashShopTableTStoreOperationCompleted == null)) {
            this.ReadCashShopTableTStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCashShopTableTStoreOperationCompleted);
        }
        this.InvokeAsync("ReadCashShopTableTStore", new object[] {
                    TypeName}, this.ReadCashShopTableTStoreOperationCompleted, userState);
    }
    
    private void OnReadCashShopTableTStoreOperationCompleted(object arg) {
        if ((this.ReadCashShopTableTStoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadCashShopTableTStoreCompleted(this, new ReadCashShopTableTStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadPackageInfo", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    [return: System.Xml.Serialization.XmlArrayAttribute("Table_Package_Item", IsNullable=true)]
    public PackageItem[] ReadPackageInfo(int dummy) {
        object[] results = this.Invoke("ReadPackageInfo", new object[] {
                    dummy});
        return ((PackageItem[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadPackageInfo(int dummy, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadPackageInfo", new object[] {
                    dummy}, callback, asyncState);
    }
    
    public PackageItem[] EndReadPackageInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PackageItem[])(results[0]));
    }
    
    public void ReadPackageInfoAsync(int dummy) {
        this.ReadPackageInfoAsync(dummy, null);
    }
    
    public void ReadPackageInfoAsync(int dummy, object userState) {
        if ((this.ReadPackageInfoOperationCompleted == null)) {
            this.ReadPackageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPackageInfoOperationCompleted);
        }
        this.InvokeAsync("ReadPackageInfo", new object[] {
                    dummy}, this.ReadPackageInfoOperationCompleted, userState);
    }
    
    private void OnReadPackageInfoOperationCompleted(object arg) {
        if ((this.ReadPackageInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadPackageInfoCompleted(this, new ReadPackageInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/ReadShopTableWhole", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlArrayAttribute("RPG-ShopInfo", IsNullable=true)]
    [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public Tab[] ReadShopTableWhole() {
        object[] results = this.Invoke("ReadShopTableWhole", new object[0]);
        return ((Tab[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadShopTableWhole(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadShopTableWhole", new object[0], callback, asyncState);
    }
    
    public Tab[] EndReadShopTableWhole(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((Tab[])(results[0]));
    }
    
    public void ReadShopTableWholeAsync() {
        this.ReadShopTableWholeAsync(null);
    }
    
    public void ReadShopTableWholeAsync(object userState) {
        if ((this.ReadShopTableWholeOperationCompleted == null)) {
            this.ReadShopTableWholeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadShopTableWholeOperationCompleted);
        }
        this.InvokeAsync("ReadShopTableWhole", new object[0], this.ReadShopTableWholeOperationCompleted, userState);
    }
    
    private void OnReadShopTableWholeOperationCompleted(object arg) {
        if ((this.ReadShopTableWholeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadShopTableWholeCompleted(this, new ReadShopTableWholeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_GAME_RECORD_MAXCHAR_SLOT_U", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_maxchar_slot_u P_GAME_RECORD_MAXCHAR_SLOT_U(i_game_record_maxchar_slot_u input) {
        object[] results = this.Invoke("P_GAME_RECORD_MAXCHAR_SLOT_U", new object[] {
                    input});
        return ((o_game_record_maxchar_slot_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_MAXCHAR_SLOT_U(i_game_record_maxchar_slot_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_MAXCHAR_SLOT_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_record_maxchar_slot_u EndP_GAME_RECORD_MAXCHAR_SLOT_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_maxchar_slot_u)(results[0]));
    }
    
    public void P_GAME_RECORD_MAXCHAR_SLOT_UAsync(i_game_record_maxchar_slot_u input) {
        this.P_GAME_RECORD_MAXCHAR_SLOT_UAsync(input, null);
    }
    
    public void P_GAME_RECORD_MAXCHAR_SLOT_UAsync(i_game_record_maxchar_slot_u input, object userState) {
        if ((this.P_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted == null)) {
            this.P_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_MAXCHAR_SLOT_U", new object[] {
                    input}, this.P_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted, userState);
    }
    
    private void OnP_GAME_RECORD_MAXCHAR_SLOT_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_MAXCHAR_SLOT_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_MAXCHAR_SLOT_UCompleted(this, new P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_GAME_RECORD_PLAYCOIN_MAX_U", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_playcoin_max_u_v19 P_GAME_RECORD_PLAYCOIN_MAX_U(i_game_record_playcoin_max_u input) {
        object[] results = this.Invoke("P_GAME_RECORD_PLAYCOIN_MAX_U", new object[] {
                    input});
        return ((o_game_record_playcoin_max_u_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_PLAYCOIN_MAX_U(i_game_record_playcoin_max_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_PLAYCOIN_MAX_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_record_playcoin_max_u_v19 EndP_GAME_RECORD_PLAYCOIN_MAX_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_playcoin_max_u_v19)(results[0]));
    }
    
    public void P_GAME_RECORD_PLAYCOIN_MAX_UAsync(i_game_record_playcoin_max_u input) {
        this.P_GAME_RECORD_PLAYCOIN_MAX_UAsync(input, null);
    }
    
    public void P_GAME_RECORD_PLAYCOIN_MAX_UAsync(i_game_record_playcoin_max_u input, object userState) {
        if ((this.P_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted == null)) {
            this.P_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_PLAYCOIN_MAX_U", new object[] {
                    input}, this.P_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted, userState);
    }
    
    private void OnP_GAME_RECORD_PLAYCOIN_MAX_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_PLAYCOIN_MAX_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_PLAYCOIN_MAX_UCompleted(this, new P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_add_money_use_gemstone P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE(i_game_record_add_money_use_gemstone input) {
        object[] results = this.Invoke("P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE", new object[] {
                    input});
        return ((o_game_record_add_money_use_gemstone)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_ADD_MONEY_USE_GEMSTONE(i_game_record_add_money_use_gemstone input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_record_add_money_use_gemstone EndP_GAME_RECORD_ADD_MONEY_USE_GEMSTONE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_add_money_use_gemstone)(results[0]));
    }
    
    public void P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEAsync(i_game_record_add_money_use_gemstone input) {
        this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEAsync(input, null);
    }
    
    public void P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEAsync(i_game_record_add_money_use_gemstone input, object userState) {
        if ((this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted == null)) {
            this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE", new object[] {
                    input}, this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted, userState);
    }
    
    private void OnP_GAME_RECORD_ADD_MONEY_USE_GEMSTONEOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompleted(this, new P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_R", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_r P_MEMBER_RUNE_R(i_member_rune_r input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_R", new object[] {
                    input});
        return ((o_member_rune_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_R(i_member_rune_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_r EndP_MEMBER_RUNE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_r)(results[0]));
    }
    
    public void P_MEMBER_RUNE_RAsync(i_member_rune_r input) {
        this.P_MEMBER_RUNE_RAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_RAsync(i_member_rune_r input, object userState) {
        if ((this.P_MEMBER_RUNE_ROperationCompleted == null)) {
            this.P_MEMBER_RUNE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_ROperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_R", new object[] {
                    input}, this.P_MEMBER_RUNE_ROperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_ROperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_RCompleted(this, new P_MEMBER_RUNE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_GACHA_CU", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_cu P_MEMBER_RUNE_GACHA_CU(i_member_rune_cu_v19 input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_GACHA_CU", new object[] {
                    input});
        return ((o_member_rune_cu)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_GACHA_CU(i_member_rune_cu_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_GACHA_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_cu EndP_MEMBER_RUNE_GACHA_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_cu)(results[0]));
    }
    
    public void P_MEMBER_RUNE_GACHA_CUAsync(i_member_rune_cu_v19 input) {
        this.P_MEMBER_RUNE_GACHA_CUAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_GACHA_CUAsync(i_member_rune_cu_v19 input, object userState) {
        if ((this.P_MEMBER_RUNE_GACHA_CUOperationCompleted == null)) {
            this.P_MEMBER_RUNE_GACHA_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_GACHA_CUOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_GACHA_CU", new object[] {
                    input}, this.P_MEMBER_RUNE_GACHA_CUOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_GACHA_CUOperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_GACHA_CUCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_GACHA_CUCompleted(this, new P_MEMBER_RUNE_GACHA_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_GACHA_CU_10", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_cu_10 P_MEMBER_RUNE_GACHA_CU_10(i_member_rune_cu_10 input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_GACHA_CU_10", new object[] {
                    input});
        return ((o_member_rune_cu_10)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_GACHA_CU_10(i_member_rune_cu_10 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_GACHA_CU_10", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_cu_10 EndP_MEMBER_RUNE_GACHA_CU_10(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_cu_10)(results[0]));
    }
    
    public void P_MEMBER_RUNE_GACHA_CU_10Async(i_member_rune_cu_10 input) {
        this.P_MEMBER_RUNE_GACHA_CU_10Async(input, null);
    }
    
    public void P_MEMBER_RUNE_GACHA_CU_10Async(i_member_rune_cu_10 input, object userState) {
        if ((this.P_MEMBER_RUNE_GACHA_CU_10OperationCompleted == null)) {
            this.P_MEMBER_RUNE_GACHA_CU_10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_GACHA_CU_10OperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_GACHA_CU_10", new object[] {
                    input}, this.P_MEMBER_RUNE_GACHA_CU_10OperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_GACHA_CU_10OperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_GACHA_CU_10Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_GACHA_CU_10Completed(this, new P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_RUNE_R", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_rune_r P_CHARACTER_RUNE_R(i_character_rune_r input) {
        object[] results = this.Invoke("P_CHARACTER_RUNE_R", new object[] {
                    input});
        return ((o_character_rune_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_RUNE_R(i_character_rune_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RUNE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_rune_r EndP_CHARACTER_RUNE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_rune_r)(results[0]));
    }
    
    public void P_CHARACTER_RUNE_RAsync(i_character_rune_r input) {
        this.P_CHARACTER_RUNE_RAsync(input, null);
    }
    
    public void P_CHARACTER_RUNE_RAsync(i_character_rune_r input, object userState) {
        if ((this.P_CHARACTER_RUNE_ROperationCompleted == null)) {
            this.P_CHARACTER_RUNE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RUNE_ROperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RUNE_R", new object[] {
                    input}, this.P_CHARACTER_RUNE_ROperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_RUNE_ROperationCompleted(object arg) {
        if ((this.P_CHARACTER_RUNE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_RUNE_RCompleted(this, new P_CHARACTER_RUNE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_RUNE_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_rune_c P_CHARACTER_RUNE_C(i_character_rune_c input) {
        object[] results = this.Invoke("P_CHARACTER_RUNE_C", new object[] {
                    input});
        return ((o_character_rune_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_RUNE_C(i_character_rune_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RUNE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_rune_c EndP_CHARACTER_RUNE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_rune_c)(results[0]));
    }
    
    public void P_CHARACTER_RUNE_CAsync(i_character_rune_c input) {
        this.P_CHARACTER_RUNE_CAsync(input, null);
    }
    
    public void P_CHARACTER_RUNE_CAsync(i_character_rune_c input, object userState) {
        if ((this.P_CHARACTER_RUNE_COperationCompleted == null)) {
            this.P_CHARACTER_RUNE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RUNE_COperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RUNE_C", new object[] {
                    input}, this.P_CHARACTER_RUNE_COperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_RUNE_COperationCompleted(object arg) {
        if ((this.P_CHARACTER_RUNE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_RUNE_CCompleted(this, new P_CHARACTER_RUNE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_RUNE_U", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_rune_u P_CHARACTER_RUNE_U(i_character_rune_u input) {
        object[] results = this.Invoke("P_CHARACTER_RUNE_U", new object[] {
                    input});
        return ((o_character_rune_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_RUNE_U(i_character_rune_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RUNE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_rune_u EndP_CHARACTER_RUNE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_rune_u)(results[0]));
    }
    
    public void P_CHARACTER_RUNE_UAsync(i_character_rune_u input) {
        this.P_CHARACTER_RUNE_UAsync(input, null);
    }
    
    public void P_CHARACTER_RUNE_UAsync(i_character_rune_u input, object userState) {
        if ((this.P_CHARACTER_RUNE_UOperationCompleted == null)) {
            this.P_CHARACTER_RUNE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RUNE_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RUNE_U", new object[] {
                    input}, this.P_CHARACTER_RUNE_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_RUNE_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_RUNE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_RUNE_UCompleted(this, new P_CHARACTER_RUNE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_RUNE_D", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_rune_d P_CHARACTER_RUNE_D(i_character_rune_d input) {
        object[] results = this.Invoke("P_CHARACTER_RUNE_D", new object[] {
                    input});
        return ((o_character_rune_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_RUNE_D(i_character_rune_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RUNE_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_rune_d EndP_CHARACTER_RUNE_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_rune_d)(results[0]));
    }
    
    public void P_CHARACTER_RUNE_DAsync(i_character_rune_d input) {
        this.P_CHARACTER_RUNE_DAsync(input, null);
    }
    
    public void P_CHARACTER_RUNE_DAsync(i_character_rune_d input, object userState) {
        if ((this.P_CHARACTER_RUNE_DOperationCompleted == null)) {
            this.P_CHARACTER_RUNE_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RUNE_DOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RUNE_D", new object[] {
                    input}, this.P_CHARACTER_RUNE_DOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_RUNE_DOperationCompleted(object arg) {
        if ((this.P_CHARACTER_RUNE_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_RUNE_DCompleted(this, new P_CHARACTER_RUNE_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_RUNE_ALL_D", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_rune_all_d P_CHARACTER_RUNE_ALL_D(i_character_rune_all_d input) {
        object[] results = this.Invoke("P_CHARACTER_RUNE_ALL_D", new object[] {
                    input});
        return ((o_character_rune_all_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_RUNE_ALL_D(i_character_rune_all_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RUNE_ALL_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_rune_all_d EndP_CHARACTER_RUNE_ALL_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_rune_all_d)(results[0]));
    }
    
    public void P_CHARACTER_RUNE_ALL_DAsync(i_character_rune_all_d input) {
        this.P_CHARACTER_RUNE_ALL_DAsync(input, null);
    }
    
    public void P_CHARACTER_RUNE_ALL_DAsync(i_character_rune_all_d input, object userState) {
        if ((this.P_CHARACTER_RUNE_ALL_DOperationCompleted == null)) {
            this.P_CHARACTER_RUNE_ALL_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RUNE_ALL_DOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RUNE_ALL_D", new object[] {
                    input}, this.P_CHARACTER_RUNE_ALL_DOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_RUNE_ALL_DOperationCompleted(object arg) {
        if ((this.P_CHARACTER_RUNE_ALL_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_RUNE_ALL_DCompleted(this, new P_CHARACTER_RUNE_ALL_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_COMPOSE", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_compose P_MEMBER_RUNE_COMPOSE(i_member_rune_compose input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_COMPOSE", new object[] {
                    input});
        return ((o_member_rune_compose)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_COMPOSE(i_member_rune_compose input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_COMPOSE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_compose EndP_MEMBER_RUNE_COMPOSE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_compose)(results[0]));
    }
    
    public void P_MEMBER_RUNE_COMPOSEAsync(i_member_rune_compose input) {
        this.P_MEMBER_RUNE_COMPOSEAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_COMPOSEAsync(i_member_rune_compose input, object userState) {
        if ((this.P_MEMBER_RUNE_COMPOSEOperationCompleted == null)) {
            this.P_MEMBER_RUNE_COMPOSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_COMPOSEOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_COMPOSE", new object[] {
                    input}, this.P_MEMBER_RUNE_COMPOSEOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_COMPOSEOperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_COMPOSECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_COMPOSECompleted(this, new P_MEMBER_RUNE_COMPOSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_EVOLUTION", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_evolution P_MEMBER_RUNE_EVOLUTION(i_member_rune_evolution input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_EVOLUTION", new object[] {
                    input});
        return ((o_member_rune_evolution)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_EVOLUTION(i_member_rune_evolution input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_EVOLUTION", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_evolution EndP_MEMBER_RUNE_EVOLUTION(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_evolution)(results[0]));
    }
    
    public void P_MEMBER_RUNE_EVOLUTIONAsync(i_member_rune_evolution input) {
        this.P_MEMBER_RUNE_EVOLUTIONAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_EVOLUTIONAsync(i_member_rune_evolution input, object userState) {
        if ((this.P_MEMBER_RUNE_EVOLUTIONOperationCompleted == null)) {
            this.P_MEMBER_RUNE_EVOLUTIONOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_EVOLUTIONOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_EVOLUTION", new object[] {
                    input}, this.P_MEMBER_RUNE_EVOLUTIONOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_EVOLUTIONOperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_EVOLUTIONCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_EVOLUTIONCompleted(this, new P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_CONVERT", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_convert P_MEMBER_RUNE_CONVERT(i_member_rune_convert input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_CONVERT", new object[] {
                    input});
        return ((o_member_rune_convert)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_CONVERT(i_member_rune_convert input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_CONVERT", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_convert EndP_MEMBER_RUNE_CONVERT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_convert)(results[0]));
    }
    
    public void P_MEMBER_RUNE_CONVERTAsync(i_member_rune_convert input) {
        this.P_MEMBER_RUNE_CONVERTAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_CONVERTAsync(i_member_rune_convert input, object userState) {
        if ((this.P_MEMBER_RUNE_CONVERTOperationCompleted == null)) {
            this.P_MEMBER_RUNE_CONVERTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_CONVERTOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_CONVERT", new object[] {
                    input}, this.P_MEMBER_RUNE_CONVERTOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_CONVERTOperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_CONVERTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_CONVERTCompleted(this, new P_MEMBER_RUNE_CONVERTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_RUNE_D", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_rune_d P_MEMBER_RUNE_D(i_member_rune_d input) {
        object[] results = this.Invoke("P_MEMBER_RUNE_D", new object[] {
                    input});
        return ((o_member_rune_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_RUNE_D(i_member_rune_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_RUNE_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_rune_d EndP_MEMBER_RUNE_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_rune_d)(results[0]));
    }
    
    public void P_MEMBER_RUNE_DAsync(i_member_rune_d input) {
        this.P_MEMBER_RUNE_DAsync(input, null);
    }
    
    public void P_MEMBER_RUNE_DAsync(i_member_rune_d input, object userState) {
        if ((this.P_MEMBER_RUNE_DOperationCompleted == null)) {
            this.P_MEMBER_RUNE_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_RUNE_DOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_RUNE_D", new object[] {
                    input}, this.P_MEMBER_RUNE_DOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_RUNE_DOperationCompleted(object arg) {
        if ((this.P_MEMBER_RUNE_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_RUNE_DCompleted(this, new P_MEMBER_RUNE_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_BUFF_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_buff_c P_MEMBER_BUFF_C(i_buff_c input) {
        object[] results = this.Invoke("P_MEMBER_BUFF_C", new object[] {
                    input});
        return ((o_buff_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_BUFF_C(i_buff_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_BUFF_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_buff_c EndP_MEMBER_BUFF_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_buff_c)(results[0]));
    }
    
    public void P_MEMBER_BUFF_CAsync(i_buff_c input) {
        this.P_MEMBER_BUFF_CAsync(input, null);
    }
    
    public void P_MEMBER_BUFF_CAsync(i_buff_c input, object userState) {
        if ((this.P_MEMBER_BUFF_COperationCompleted == null)) {
            this.P_MEMBER_BUFF_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_BUFF_COperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_BUFF_C", new object[] {
                    input}, this.P_MEMBER_BUFF_COperationCompleted, userState);
    }
    
    private void OnP_MEMBER_BUFF_COperationCompleted(object arg) {
        if ((this.P_MEMBER_BUFF_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_BUFF_CCompleted(this, new P_MEMBER_BUFF_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_BUFF_R", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_buff_r P_MEMBER_BUFF_R(i_member_buff_r input) {
        object[] results = this.Invoke("P_MEMBER_BUFF_R", new object[] {
                    input});
        return ((o_member_buff_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_BUFF_R(i_member_buff_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_BUFF_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_buff_r EndP_MEMBER_BUFF_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_buff_r)(results[0]));
    }
    
    public void P_MEMBER_BUFF_RAsync(i_member_buff_r input) {
        this.P_MEMBER_BUFF_RAsync(input, null);
    }
    
    public void P_MEMBER_BUFF_RAsync(i_member_buff_r input, object userState) {
        if ((this.P_MEMBER_BUFF_ROperationCompleted == null)) {
            this.P_MEMBER_BUFF_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_BUFF_ROperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_BUFF_R", new object[] {
                    input}, this.P_MEMBER_BUFF_ROperationCompleted, userState);
    }
    
    private void OnP_MEMBER_BUFF_ROperationCompleted(object arg) {
        if ((this.P_MEMBER_BUFF_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_BUFF_RCompleted(this, new P_MEMBER_BUFF_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_GAME_RECORD_SOUL_STAMP_U", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_soul_stamp_u P_GAME_RECORD_SOUL_STAMP_U(i_game_record_soul_stamp_u input) {
        object[] results = this.Invoke("P_GAME_RECORD_SOUL_STAMP_U", new object[] {
                    input});
        return ((o_game_record_soul_stamp_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_SOUL_STAMP_U(i_game_record_soul_stamp_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_SOUL_STAMP_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_record_soul_stamp_u EndP_GAME_RECORD_SOUL_STAMP_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_soul_stamp_u)(results[0]));
    }
    
    public void P_GAME_RECORD_SOUL_STAMP_UAsync(i_game_record_soul_stamp_u input) {
        this.P_GAME_RECORD_SOUL_STAMP_UAsync(input, null);
    }
    
    public void P_GAME_RECORD_SOUL_STAMP_UAsync(i_game_record_soul_stamp_u input, object userState) {
        if ((this.P_GAME_RECORD_SOUL_STAMP_UOperationCompleted == null)) {
            this.P_GAME_RECORD_SOUL_STAMP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_SOUL_STAMP_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_SOUL_STAMP_U", new object[] {
                    input}, this.P_GAME_RECORD_SOUL_STAMP_UOperationCompleted, userState);
    }
    
    private void OnP_GAME_RECORD_SOUL_STAMP_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_SOUL_STAMP_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_SOUL_STAMP_UCompleted(this, new P_GAME_RECORD_SOUL_STAMP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_CHARACTER_CREATE_FREE_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_create_free_c P_CHARACTER_CREATE_FREE_C(i_character_create_free_c input) {
        object[] results = this.Invoke("P_CHARACTER_CREATE_FREE_C", new object[] {
                    input});
        return ((o_character_create_free_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_CREATE_FREE_C(i_character_create_free_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_CREATE_FREE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_create_free_c EndP_CHARACTER_CREATE_FREE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_create_free_c)(results[0]));
    }
    
    public void P_CHARACTER_CREATE_FREE_CAsync(i_character_create_free_c input) {
        this.P_CHARACTER_CREATE_FREE_CAsync(input, null);
    }
    
    public void P_CHARACTER_CREATE_FREE_CAsync(i_character_create_free_c input, object userState) {
        if ((this.P_CHARACTER_CREATE_FREE_COperationCompleted == null)) {
            this.P_CHARACTER_CREATE_FREE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_CREATE_FREE_COperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_CREATE_FREE_C", new object[] {
                    input}, this.P_CHARACTER_CREATE_FREE_COperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_CREATE_FREE_COperationCompleted(object arg) {
        if ((this.P_CHARACTER_CREATE_FREE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_CREATE_FREE_CCompleted(this, new P_CHARACTER_CREATE_FREE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MAILBOX_MAXCOUNT_INCREASE_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_maxcount_increase_c P_MAILBOX_MAXCOUNT_INCREASE_C(i_mailbox_maxcount_increase_c input) {
        object[] results = this.Invoke("P_MAILBOX_MAXCOUNT_INCREASE_C", new object[] {
                    input});
        return ((o_mailbox_maxcount_increase_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MAILBOX_MAXCOUNT_INCREASE_C(i_mailbox_maxcount_increase_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_MAXCOUNT_INCREASE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_mailbox_maxcount_increase_c EndP_MAILBOX_MAXCOUNT_INCREASE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_maxcount_increase_c)(results[0]));
    }
    
    public void P_MAILBOX_MAXCOUNT_INCREASE_CAsync(i_mailbox_maxcount_increase_c input) {
        this.P_MAILBOX_MAXCOUNT_INCREASE_CAsync(input, null);
    }
    
    public void P_MAILBOX_MAXCOUNT_INCREASE_CAsync(i_mailbox_maxcount_increase_c input, object userState) {
        if ((this.P_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted == null)) {
            this.P_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_MAXCOUNT_INCREASE_C", new object[] {
                    input}, this.P_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_MAXCOUNT_INCREASE_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_MAXCOUNT_INCREASE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_MAXCOUNT_INCREASE_CCompleted(this, new P_MAILBOX_MAXCOUNT_INCREASE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_EXPPOCKET_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_exppocket_c P_MEMBER_EXPPOCKET_C(i_member_exppocket_c input) {
        object[] results = this.Invoke("P_MEMBER_EXPPOCKET_C", new object[] {
                    input});
        return ((o_member_exppocket_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_EXPPOCKET_C(i_member_exppocket_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_EXPPOCKET_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_exppocket_c EndP_MEMBER_EXPPOCKET_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_exppocket_c)(results[0]));
    }
    
    public void P_MEMBER_EXPPOCKET_CAsync(i_member_exppocket_c input) {
        this.P_MEMBER_EXPPOCKET_CAsync(input, null);
    }
    
    public void P_MEMBER_EXPPOCKET_CAsync(i_member_exppocket_c input, object userState) {
        if ((this.P_MEMBER_EXPPOCKET_COperationCompleted == null)) {
            this.P_MEMBER_EXPPOCKET_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_EXPPOCKET_COperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_EXPPOCKET_C", new object[] {
                    input}, this.P_MEMBER_EXPPOCKET_COperationCompleted, userState);
    }
    
    private void OnP_MEMBER_EXPPOCKET_COperationCompleted(object arg) {
        if ((this.P_MEMBER_EXPPOCKET_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_EXPPOCKET_CCompleted(this, new P_MEMBER_EXPPOCKET_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_ITEM_GACHA_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_item_gacha_c P_MEMBER_ITEM_GACHA_C(i_member_item_gacha_c input) {
        object[] results = this.Invoke("P_MEMBER_ITEM_GACHA_C", new object[] {
                    input});
        return ((o_member_item_gacha_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_ITEM_GACHA_C(i_member_item_gacha_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ITEM_GACHA_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_item_gacha_c EndP_MEMBER_ITEM_GACHA_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_item_gacha_c)(results[0]));
    }
    
    public void P_MEMBER_ITEM_GACHA_CAsync(i_member_item_gacha_c input) {
        this.P_MEMBER_ITEM_GACHA_CAsync(input, null);
    }
    
    public void P_MEMBER_ITEM_GACHA_CAsync(i_member_item_gacha_c input, object userState) {
        if ((this.P_MEMBER_ITEM_GACHA_COperationCompleted == null)) {
            this.P_MEMBER_ITEM_GACHA_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ITEM_GACHA_COperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ITEM_GACHA_C", new object[] {
                    input}, this.P_MEMBER_ITEM_GACHA_COperationCompleted, userState);
    }
    
    private void OnP_MEMBER_ITEM_GACHA_COperationCompleted(object arg) {
        if ((this.P_MEMBER_ITEM_GACHA_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ITEM_GACHA_CCompleted(this, new P_MEMBER_ITEM_GACHA_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_ITEM_GACHA_C_10", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_item_gacha_c_10 P_MEMBER_ITEM_GACHA_C_10(i_member_item_gacha_c input) {
        object[] results = this.Invoke("P_MEMBER_ITEM_GACHA_C_10", new object[] {
                    input});
        return ((o_member_item_gacha_c_10)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_ITEM_GACHA_C_10(i_member_item_gacha_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ITEM_GACHA_C_10", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_item_gacha_c_10 EndP_MEMBER_ITEM_GACHA_C_10(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_item_gacha_c_10)(results[0]));
    }
    
    public void P_MEMBER_ITEM_GACHA_C_10Async(i_member_item_gacha_c input) {
        this.P_MEMBER_ITEM_GACHA_C_10Async(input, null);
    }
    
    public void P_MEMBER_ITEM_GACHA_C_10Async(i_member_item_gacha_c input, object userState) {
        if ((this.P_MEMBER_ITEM_GACHA_C_10OperationCompleted == null)) {
            this.P_MEMBER_ITEM_GACHA_C_10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ITEM_GACHA_C_10OperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ITEM_GACHA_C_10", new object[] {
                    input}, this.P_MEMBER_ITEM_GACHA_C_10OperationCompleted, userState);
    }
    
    private void OnP_MEMBER_ITEM_GACHA_C_10OperationCompleted(object arg) {
        if ((this.P_MEMBER_ITEM_GACHA_C_10Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ITEM_GACHA_C_10Completed(this, new P_MEMBER_ITEM_GACHA_C_10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MAILBOX_MILEAGE_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_mileage_c P_MAILBOX_MILEAGE_C(i_mailbox_mileage_c input) {
        object[] results = this.Invoke("P_MAILBOX_MILEAGE_C", new object[] {
                    input});
        return ((o_mailbox_mileage_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MAILBOX_MILEAGE_C(i_mailbox_mileage_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_MILEAGE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_mailbox_mileage_c EndP_MAILBOX_MILEAGE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_mileage_c)(results[0]));
    }
    
    public void P_MAILBOX_MILEAGE_CAsync(i_mailbox_mileage_c input) {
        this.P_MAILBOX_MILEAGE_CAsync(input, null);
    }
    
    public void P_MAILBOX_MILEAGE_CAsync(i_mailbox_mileage_c input, object userState) {
        if ((this.P_MAILBOX_MILEAGE_COperationCompleted == null)) {
            this.P_MAILBOX_MILEAGE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_MILEAGE_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_MILEAGE_C", new object[] {
                    input}, this.P_MAILBOX_MILEAGE_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_MILEAGE_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_MILEAGE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_MILEAGE_CCompleted(this, new P_MAILBOX_MILEAGE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MAILBOX_PERIOD_SHOP_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_period_shop_c P_MAILBOX_PERIOD_SHOP_C(i_mailbox_period_shop_c input) {
        object[] results = this.Invoke("P_MAILBOX_PERIOD_SHOP_C", new object[] {
                    input});
        return ((o_mailbox_period_shop_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MAILBOX_PERIOD_SHOP_C(i_mailbox_period_shop_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_PERIOD_SHOP_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_mailbox_period_shop_c EndP_MAILBOX_PERIOD_SHOP_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_period_shop_c)(results[0]));
    }
    
    public void P_MAILBOX_PERIOD_SHOP_CAsync(i_mailbox_period_shop_c input) {
        this.P_MAILBOX_PERIOD_SHOP_CAsync(input, null);
    }
    
    public void P_MAILBOX_PERIOD_SHOP_CAsync(i_mailbox_period_shop_c input, object userState) {
        if ((this.P_MAILBOX_PERIOD_SHOP_COperationCompleted == null)) {
            this.P_MAILBOX_PERIOD_SHOP_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_PERIOD_SHOP_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_PERIOD_SHOP_C", new object[] {
                    input}, this.P_MAILBOX_PERIOD_SHOP_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_PERIOD_SHOP_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_PERIOD_SHOP_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_PERIOD_SHOP_CCompleted(this, new P_MAILBOX_PERIOD_SHOP_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_ITEM_SHARD_GACHA_C", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_item_shard_gacha_c P_MEMBER_ITEM_SHARD_GACHA_C(i_member_item_shard_gacha_c input) {
        object[] results = this.Invoke("P_MEMBER_ITEM_SHARD_GACHA_C", new object[] {
                    input});
        return ((o_member_item_shard_gacha_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_ITEM_SHARD_GACHA_C(i_member_item_shard_gacha_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ITEM_SHARD_GACHA_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_item_shard_gacha_c EndP_MEMBER_ITEM_SHARD_GACHA_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_item_shard_gacha_c)(results[0]));
    }
    
    public void P_MEMBER_ITEM_SHARD_GACHA_CAsync(i_member_item_shard_gacha_c input) {
        this.P_MEMBER_ITEM_SHARD_GACHA_CAsync(input, null);
    }
    
    public void P_MEMBER_ITEM_SHARD_GACHA_CAsync(i_member_item_shard_gacha_c input, object userState) {
        if ((this.P_MEMBER_ITEM_SHARD_GACHA_COperationCompleted == null)) {
            this.P_MEMBER_ITEM_SHARD_GACHA_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ITEM_SHARD_GACHA_COperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ITEM_SHARD_GACHA_C", new object[] {
                    input}, this.P_MEMBER_ITEM_SHARD_GACHA_COperationCompleted, userState);
    }
    
    private void OnP_MEMBER_ITEM_SHARD_GACHA_COperationCompleted(object arg) {
        if ((this.P_MEMBER_ITEM_SHARD_GACHA_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ITEM_SHARD_GACHA_CCompleted(this, new P_MEMBER_ITEM_SHARD_GACHA_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gamestudio.example:7069/P_MEMBER_ENCHANT_STONE_BUY", RequestNamespace="http://dev.gamestudio.example:7069", ResponseNamespace="http://dev.gamestudio.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_enchant_stone_buy P_MEMBER_ENCHANT_STONE_BUY(i_member_enchant_stone_buy input) {
        object[] results = this.Invoke("P_MEMBER_ENCHANT_STONE_BUY", new object[] {
                    input});
        return ((o_member_enchant_stone_buy)(results[0]));
    }
    
    public System.IAsyncResult BeginP_MEMBER_ENCHANT_STONE_BUY(i_member_enchant_stone_buy input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_ENCHANT_STONE_BUY", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_member_enchant_stone_buy EndP_MEMBER_ENCHANT_STONE_BUY(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_enchant_stone_buy)(results[0]));
    }
    
    public void P_MEMBER_ENCHANT_STONE_BUYAsync(i_member_enchant_stone_buy input) {
        this.P_MEMBER_ENCHANT_STONE_BUYAsync(input, null);
    }
    
    public void P_MEMBER_ENCHANT_STONE_BUYAsync(i_member_enchant_stone_buy input, object userState) {
        if ((this.P_MEMBER_ENCHANT_STONE_BUYOperationCompleted == null)) {
            this.P_MEMBER_ENCHANT_STONE_BUYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_ENCHANT_STONE_BUYOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_ENCHANT_STONE_BUY", new object[] {
                    input}, this.P_MEMBER_ENCHANT_STONE_BUYOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_ENCHANT_STONE_BUYOperationCompleted(object arg) {
        if ((this.P_MEMBER_ENCHANT_STONE_BUYCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_ENCHANT_STONE_BUYCompleted(this, new P_MEMBER_ENCHANT_STONE_BUYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

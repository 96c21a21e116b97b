using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="RankingSoap", Namespace="http://dev.rankservice.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Ranking : System.Web.Services.Protocols.SoapHttpClientProtocol {
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback GetMyRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetTopRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetMemberScoreOperationCompleted;

    private System.Threading.SendOrPostCallback GetSiegeMyClanRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetSiegeTopRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetClanWarMyClanRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetClanWarTopRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetMyArenaRankOperationCompleted;

    private System.Threading.SendOrPostCallback GetArenaTopRankOperationCompleted;


    public Ranking() {
        this.Url = "http://qa.rankservice.example:7095/Service/norvaria/Ranking.asmx";
    }
    
    public event GetMyRankCompletedEventHandler GetMyRankCompleted;

    public event GetTopRankCompletedEventHandler GetTopRankCompleted;

    public event GetMemberScoreCompletedEventHandler GetMemberScoreCompleted;

    public event GetSiegeMyClanRankCompletedEventHandler GetSiegeMyClanRankCompleted;

    public event GetSiegeTopRankCompletedEventHandler GetSiegeTopRankCompleted;

    public event GetClanWarMyClanRankCompletedEventHandler GetClanWarMyClanRankCompleted;

    public event GetClanWarTopRankCompletedEventHandler GetClanWarTopRankCompleted;

    public event GetMyArenaRankCompletedEventHandler GetMyArenaRankCompleted;

    public event GetArenaTopRankCompletedEventHandler GetArenaTopRankCompleted;
    
    public Shd ShdValue {
        get {
            return this.shdValueField;
        }
        set {
            this.shdValueField = value;
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetMyRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetMyRank(int ssn, string rankName, RankPeriod period, long userIdx, short size, int sub_index) {
        object[] results = this.Invoke("GetMyRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdx,
                    size,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetMyRank(int ssn, string rankName, RankPeriod period, long userIdx, short size, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetMyRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdx,
                    size,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetMyRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetMyRankAsync(int ssn, string rankName, RankPeriod period, long userIdx, short size, int sub_index) {
        this.GetMyRankAsync(ssn, rankName, period, userIdx, size, sub_index, null);
    }
    
    public void GetMyRankAsync(int ssn, string rankName, RankPeriod period, long userIdx, short size, int sub_index, object userState) {
        if ((this.GetMyRankOperationCompleted == null)) {
            this.GetMyRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyRankOperationCompleted);
        }
        this.InvokeAsync("GetMyRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdx,
                    size,
                    sub_index}, this.GetMyRankOperationCompleted, userState);
    }
    
    private void OnGetMyRankOperationCompleted(object arg) {
        if ((this.GetMyRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetMyRankCompleted(this, new GetMyRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetTopRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetTopRank(int ssn, string rankName, RankPeriod period, short size, int sub_index) {
        object[] results = this.Invoke("GetTopRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    size,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetTopRank(int ssn, string rankName, RankPeriod period, short size, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetTopRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    size,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetTopRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetTopRankAsync(int ssn, string rankName, RankPeriod period, short size, int sub_index) {
        this.GetTopRankAsync(ssn, rankName, period, size, sub_index, null);
    }
    
    public void GetTopRankAsync(int ssn, string rankName, RankPeriod period, short size, int sub_index, object userState) {
        if ((this.GetTopRankOperationCompleted == null)) {
            this.GetTopRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTopRankOperationCompleted);
        }
        this.InvokeAsync("GetTopRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    size,
                    sub_index}, this.GetTopRankOperationCompleted, userState);
    }
    
    private void OnGetTopRankOperationCompleted(object arg) {
        if ((this.GetTopRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetTopRankCompleted(this, new GetTopRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetMemberScore", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetMemberScore(int ssn, string rankName, RankPeriod period, long[] listOfUserIdx, int sub_index) {
        object[] results = this.Invoke("GetMemberScore", new object[] {
                    ssn,
                    rankName,
                    period,
                    listOfUserIdx,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetMemberScore(int ssn, string rankName, RankPeriod period, long[] listOfUserIdx, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetMemberScore", new object[] {
                    ssn,
                    rankName,
                    period,
                    listOfUserIdx,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetMemberScore(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetMemberScoreAsync(int ssn, string rankName, RankPeriod period, long[] listOfUserIdx, int sub_index) {
        this.GetMemberScoreAsync(ssn, rankName, period, listOfUserIdx, sub_index, null);
    }
    
    public void GetMemberScoreAsync(int ssn, string rankName, RankPeriod period, long[] listOfUserIdx, int sub_index, object userState) {
        if ((this.GetMemberScoreOperationCompleted == null)) {
            this.GetMemberScoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMemberScoreOperationCompleted);
        }
        this.InvokeAsync("GetMemberScore", new object[] {
                    ssn,
                    rankName,
                    period,
                    listOfUserIdx,
                    sub_index}, this.GetMemberScoreOperationCompleted, userState);
    }
    
    private void OnGetMemberScoreOperationCompleted(object arg) {
        if ((this.GetMemberScoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetMemberScoreCompleted(this, new GetMemberScoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetSiegeMyClanRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetSiegeMyClanRank(int ssn, string rankName, RankPeriod period, int clan_no, int castle_no, int sub_index) {
        object[] results = this.Invoke("GetSiegeMyClanRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    clan_no,
                    castle_no,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetSiegeMyClanRank(int ssn, string rankName, RankPeriod period, int clan_no, int castle_no, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSiegeMyClanRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    clan_no,
                    castle_no,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetSiegeMyClanRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetSiegeMyClanRankAsync(int ssn, string rankName, RankPeriod period, int clan_no, int castle_no, int sub_index) {
        this.GetSiegeMyClanRankAsync(ssn, rankName, period, clan_no, castle_no, sub_index, null);
    }
    
    public void GetSiegeMyClanRankAsync(int ssn, string rankName, RankPeriod period, int clan_no, int castle_no, int sub_index, object userState) {
        if ((this.GetSiegeMyClanRankOperationCompleted == null)) {
            this.GetSiegeMyClanRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiegeMyClanRankOperationCompleted);
        }
        this.InvokeAsync("GetSiegeMyClanRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    clan_no,
                    castle_no,
                    sub_index}, this.GetSiegeMyClanRankOperationCompleted, userState);
    }
    
    private void OnGetSiegeMyClanRankOperationCompleted(object arg) {
        if ((this.GetSiegeMyClanRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetSiegeMyClanRankCompleted(this, new GetSiegeMyClanRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetSiegeTopRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetSiegeTopRank(int ssn, RankPeriod period, short size, int castle_no, int sub_index) {
        object[] results = this.Invoke("GetSiegeTopRank", new object[] {
                    ssn,
                    period,
                    size,
                    castle_no,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetSiegeTopRank(int ssn, RankPeriod period, short size, int castle_no, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSiegeTopRank", new object[] {
                    ssn,
                    period,
                    size,
                    castle_no,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetSiegeTopRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetSiegeTopRankAsync(int ssn, RankPeriod period, short size, int castle_no, int sub_index) {
        this.GetSiegeTopRankAsync(ssn, period, size, castle_no, sub_index, null);
    }
    
    public void GetSiegeTopRankAsync(int ssn, RankPeriod period, short size, int castle_no, int sub_index, object userState) {
        if ((this.GetSiegeTopRankOperationCompleted == null)) {
            this.GetSiegeTopRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiegeTopRankOperationCompleted);
        }
        this.InvokeAsync("GetSiegeTopRank", new object[] {
                    ssn,
                    period,
                    size,
                    castle_no,
                    sub_index}, this.GetSiegeTopRankOperationCompleted, userState);
    }
    
    private void OnGetSiegeTopRankOperationCompleted(object arg) {
        if ((this.GetSiegeTopRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetSiegeTopRankCompleted(this, new GetSiegeTopRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetClanWarMyClanRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetClanWarMyClanRank(int ssn, int clan_no, int sub_index) {
        object[] results = this.Invoke("GetClanWarMyClanRank", new object[] {
                    ssn,
                    clan_no,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetClanWarMyClanRank(int ssn, int clan_no, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetClanWarMyClanRank", new object[] {
                    ssn,
                    clan_no,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetClanWarMyClanRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetClanWarMyClanRankAsync(int ssn, int clan_no, int sub_index) {
        this.GetClanWarMyClanRankAsync(ssn, clan_no, sub_index, null);
    }
    
    public void GetClanWarMyClanRankAsync(int ssn, int clan_no, int sub_index, object userState) {
        if ((this.GetClanWarMyClanRankOperationCompleted == null)) {
            this.GetClanWarMyClanRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClanWarMyClanRankOperationCompleted);
        }
        this.InvokeAsync("GetClanWarMyClanRank", new object[] {
                    ssn,
                    clan_no,
                    sub_index}, this.GetClanWarMyClanRankOperationCompleted, userState);
    }
    
    private void OnGetClanWarMyClanRankOperationCompleted(object arg) {
        if ((this.GetClanWarMyClanRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetClanWarMyClanRankCompleted(this, new GetClanWarMyClanRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetClanWarTopRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetClanWarTopRank(int ssn, short size, int sub_index) {
        object[] results = this.Invoke("GetClanWarTopRank", new object[] {
                    ssn,
                    size,
                    sub_index});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetClanWarTopRank(int ssn, short size, int sub_index, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetClanWarTopRank", new object[] {
                    ssn,
                    size,
                    sub_index}, callback, asyncState);
    }
    
    public RankInfoResult EndGetClanWarTopRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetClanWarTopRankAsync(int ssn, short size, int sub_index) {
        this.GetClanWarTopRankAsync(ssn, size, sub_index, null);
    }
    
    public void GetClanWarTopRankAsync(int ssn, short size, int sub_index, object userState) {
        if ((this.GetClanWarTopRankOperationCompleted == null)) {
            this.GetClanWarTopRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClanWarTopRankOperationCompleted);
        }
        this.InvokeAsync("GetClanWarTopRank", new object[] {
                    ssn,
                    size,
                    sub_index}, this.GetClanWarTopRankOperationCompleted, userState);
    }
    
    private void OnGetClanWarTopRankOperationCompleted(object arg) {
        if ((this.GetClanWarTopRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetClanWarTopRankCompleted(this, new GetClanWarTopRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetMyArenaRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetMyArenaRank(long userIdx) {
        object[] results = this.Invoke("GetMyArenaRank", new object[] {
                    userIdx});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetMyArenaRank(long userIdx, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetMyArenaRank", new object[] {
                    userIdx}, callback, asyncState);
    }
    
    public RankInfoResult EndGetMyArenaRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetMyArenaRankAsync(long userIdx) {
        this.GetMyArenaRankAsync(userIdx, null);
    }
    
    public void GetMyArenaRankAsync(long userIdx, object userState) {
        if ((this.GetMyArenaRankOperationCompleted == null)) {
            this.GetMyArenaRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyArenaRankOperationCompleted);
        }
        this.InvokeAsync("GetMyArenaRank", new object[] {
                    userIdx}, this.GetMyArenaRankOperationCompleted, userState);
    }
    
    private void OnGetMyArenaRankOperationCompleted(object arg) {
        if ((this.GetMyArenaRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetMyArenaRankCompleted(this, new GetMyArenaRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.rankservice.example:7069/GetArenaTopRank", RequestNamespace="http://dev.rankservice.example:7069", ResponseNamespace="http://dev.rankservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public RankInfoResult GetArenaTopRank(short size) {
        object[] results = this.Invoke("GetArenaTopRank", new object[] {
                    size});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetArenaTopRank(short size, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetArenaTopRank", new object[] {
                    size}, callback, asyncState);
    }
    
    public RankInfoResult EndGetArenaTopRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
    
    public void GetArenaTopRankAsync(short size) {
        this.GetArenaTopRankAsync(size, null);
    }
    
    public void GetArenaTopRankAsync(short size, object userState) {
        if ((this.GetArenaTopRankOperationCompleted == null)) {
            this.GetArenaTopRankOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArenaTopRankOperationCompleted);
        }
        this.InvokeAsync("GetArenaTopRank", new object[] {
                    size}, this.GetArenaTopRankOperationCompleted, userState);
    }
    
    private void OnGetArenaTopRankOperationCompleted(object arg) {
        if ((this.GetArenaTopRankCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetArenaTopRankCompleted(this, new GetArenaTopRankCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetArenaTopRankCompletedEventHandler(object sender, GetArenaTopRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetArenaTopRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetArenaTopRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetClanWarMyClanRankCompletedEventHandler(object sender, GetClanWarMyClanRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetClanWarMyClanRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetClanWarMyClanRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetClanWarTopRankCompletedEventHandler(object sender, GetClanWarTopRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetClanWarTopRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetClanWarTopRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetMemberScoreCompletedEventHandler(object sender, GetMemberScoreCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetMemberScoreCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetMemberScoreCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetMyArenaRankCompletedEventHandler(object sender, GetMyArenaRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetMyArenaRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetMyArenaRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetMyRankCompletedEventHandler(object sender, GetMyRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetMyRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetMyRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetSiegeMyClanRankCompletedEventHandler(object sender, GetSiegeMyClanRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetSiegeMyClanRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetSiegeMyClanRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetSiegeTopRankCompletedEventHandler(object sender, GetSiegeTopRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetSiegeTopRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetSiegeTopRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void GetTopRankCompletedEventHandler(object sender, GetTopRankCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class GetTopRankCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal GetTopRankCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public RankInfoResult Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((RankInfoResult)(this.results[0]));
        }
    }
}
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_APHRODITE_CONIN_RCompletedEventHandler(object sender, P_QUEST_APHRODITE_CONIN_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_APHRODITE_CONIN_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_APHRODITE_CONIN_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_game_play_board_r_by_teyp Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_game_play_board_r_by_teyp)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventHandler(object sender, P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_APHRODITE_EXPIRE_TIME_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_aphrodite_expire_time_c Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_aphrodite_expire_time_c)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_APHRODITE_PROGRESS_DCompletedEventHandler(object sender, P_QUEST_APHRODITE_PROGRESS_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_APHRODITE_PROGRESS_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_APHRODITE_PROGRESS_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_aphrodite_progress_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_aphrodite_progress_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventHandler(object sender, P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_CHAR_ILLUST_PROGRESS_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_char_illust_progress_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_char_illust_progress_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_COMPLETE_RCompletedEventHandler(object sender, P_QUEST_COMPLETE_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_COMPLETE_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_COMPLETE_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_complete_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_complete_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_PROGRESS_C_5CompletedEventHandler(object sender, P_QUEST_PROGRESS_C_5CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_PROGRESS_C_5CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_PROGRESS_C_5CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_progress_c_5 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_progress_c_5)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_PROGRESS_DCompletedEventHandler(object sender, P_QUEST_PROGRESS_DCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_PROGRESS_DCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_PROGRESS_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_progress_d Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_progress_d)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_PROGRESS_RCompletedEventHandler(object sender, P_QUEST_PROGRESS_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_PROGRESS_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_PROGRESS_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_progress_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_progress_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_QUEST_PROGRESS_U_10CompletedEventHandler(object sender, P_QUEST_PROGRESS_U_10CompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_QUEST_PROGRESS_U_10CompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_QUEST_PROGRESS_U_10CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_quest_progress_u_10 Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_quest_progress_u_10)(this.results[0]));
        }
    }
}
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_by_gem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_by_gem)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_DELETECompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_DELETECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_DELETECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_DELETECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_delete Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_delete)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_DELETE_IOSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_delete_ios Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_delete_ios)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_DELETE_KAKAOCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_delete_kakao Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_delete_kakao)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_DELETE_TSTORECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_delete Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_delete)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_INSERTCompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_INSERTCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_INSERTCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_INSERTCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_insert Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_insert)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_INSERT_TSTORECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_insert Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_insert)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventHandler(object sender, P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal P_ITEM_BILLING_PURCHASE_SUMMARY_RCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_item_billing_purchase_summary_r Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_summary_r)(this.results[0]));
        }
    }
}
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public delegate void ShowUserOrderListFromKakaoCompletedEventHandler(object sender, ShowUserOrderListFromKakaoCompletedEventArgs e);
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute]
[GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class ShowUserOrderListFromKakaoCompletedEventArgs : AsyncCompletedEventArgs {
    private object[] results;
    internal ShowUserOrderListFromKakaoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }

    public o_showUserOrderList Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_showUserOrderList)(this.results[0]));
        }
    }
}
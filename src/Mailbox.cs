using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name = "MailboxSoap", Namespace = "http://dev.mailservice.example:7069")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
public class Mailbox : SoapHttpClientProtocol
{
	private EShd eShdValueField;
	private SendOrPostCallback SP_CALL_RAWOperationCompleted;
	private Shd shdValueField;
	private SendOrPostCallback P_MAILBOX_PUSH_REWARD_COperationCompleted;
	private SendOrPostCallback P_NOTICE_READER_AND_MAILBOX_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_FRIENDS_GIFT_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_ROperationCompleted;
	private SendOrPostCallback P_MAILBOX_POINT_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_CLAN_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_CHAR_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_RUNE_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_HISTORY_REWARD_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_BUFF_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_DAILYGOODS_REWARD_COperationCompleted;
	private SendOrPostCallback ReadPackageListOperationCompleted;
	private SendOrPostCallback P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_REVIEW_REWARD_COperationCompleted;
	private SendOrPostCallback FTT_MAILBOX_COUPON_REWARDOperationCompleted;
	private SendOrPostCallback P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted;
	private SendOrPostCallback ReadAttendEventTableOperationCompleted;
	private SendOrPostCallback ReadSpecialAttendEventTableOperationCompleted;
	private SendOrPostCallback P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted;
	private SendOrPostCallback P_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_EXPPOCKET_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_ITEM_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_ITEM_SHARD_DOperationCompleted;
	private SendOrPostCallback P_MAILBOX_CLAN_REWARD_COperationCompleted;

	public Mailbox()
	{
		this.Url = "http://qa-hod-ios.gameserver.example:7095/Service/v22/Mailbox.asmx";
	}

	public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
	public event P_MAILBOX_PUSH_REWARD_CCompletedEventHandler P_MAILBOX_PUSH_REWARD_CCompleted;
	public event P_NOTICE_READER_AND_MAILBOX_CCompletedEventHandler P_NOTICE_READER_AND_MAILBOX_CCompleted;
	public event P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventHandler P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted;
	public event P_MAILBOX_FRIENDS_GIFT_CCompletedEventHandler P_MAILBOX_FRIENDS_GIFT_CCompleted;
	public event P_MAILBOX_RCompletedEventHandler P_MAILBOX_RCompleted;
	public event P_MAILBOX_POINT_REWARD_DCompletedEventHandler P_MAILBOX_POINT_REWARD_DCompleted;
	public event P_MAILBOX_CLAN_REWARD_DCompletedEventHandler P_MAILBOX_CLAN_REWARD_DCompleted;
	public event P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventHandler P_MAILBOX_PLAYCOIN_REWARD_DCompleted;
	public event P_MAILBOX_CHAR_REWARD_DCompletedEventHandler P_MAILBOX_CHAR_REWARD_DCompleted;
	public event P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventHandler P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted;
	public event P_MAILBOX_RUNE_REWARD_DCompletedEventHandler P_MAILBOX_RUNE_REWARD_DCompleted;
	public event P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventHandler P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted;
	public event P_MAILBOX_HISTORY_REWARD_CCompletedEventHandler P_MAILBOX_HISTORY_REWARD_CCompleted;
	public event P_MAILBOX_BUFF_REWARD_DCompletedEventHandler P_MAILBOX_BUFF_REWARD_DCompleted;
	public event P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventHandler P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompleted;
	public event P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventHandler P_MAILBOX_DAILYGOODS_REWARD_CCompleted;
	public event ReadPackageListCompletedEventHandler ReadPackageListCompleted;
	public event P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventHandler P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted;
	public event P_MAILBOX_REVIEW_REWARD_CCompletedEventHandler P_MAILBOX_REVIEW_REWARD_CCompleted;
	public event FTT_MAILBOX_COUPON_REWARDCompletedEventHandler FTT_MAILBOX_COUPON_REWARDCompleted;
	public event P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventHandler P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted;
	public event ReadAttendEventTableCompletedEventHandler ReadAttendEventTableCompleted;
	public event ReadSpecialAttendEventTableCompletedEventHandler ReadSpecialAttendEventTableCompleted;
	public event P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventHandler P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted;
	public event P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventHandler P_MAILBOX_EVENT_COIN_SHOP_CCompleted;
	public event P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventHandler P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted;
	public event P_MAILBOX_UPDATE_NICKNAME_DCompletedEventHandler P_MAILBOX_UPDATE_NICKNAME_DCompleted;
	public event P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventHandler P_MAILBOX_USER_INVITE_INACTIVITY_CCompleted;
	public event P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventHandler P_MAILBOX_PREMIUM_LUCKYBOX_DCompleted;
	public event P_MAILBOX_EXPPOCKET_DCompletedEventHandler P_MAILBOX_EXPPOCKET_DCompleted;
	public event P_MAILBOX_ITEM_REWARD_DCompletedEventHandler P_MAILBOX_ITEM_REWARD_DCompleted;
	public event P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventHandler P_MAILBOX_ENCHANT_STONE_REWARD_DCompleted;
	public event P_MAILBOX_ITEM_SHARD_DCompletedEventHandler P_MAILBOX_ITEM_SHARD_DCompleted;
	public event P_MAILBOX_CLAN_REWARD_CCompletedEventHandler P_MAILBOX_CLAN_REWARD_CCompleted;

	public EShd EShdValue
	{
		get { return this.eShdValueField; }
		set { this.eShdValueField = value; }
	}

	public Shd ShdValue
	{
		get { return this.shdValueField; }
		set { this.shdValueField = value; }
	}

	// SP_CALL_RAW
	[SoapHeaderAttribute("EShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/SP_CALL_RAW", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[return: XmlElementAttribute(DataType = "base64Binary")]
	public byte[] SP_CALL_RAW([XmlElementAttribute(DataType = "base64Binary")] byte[] inputBinary, string methodName)
	{
		object[] results = this.Invoke("SP_CALL_RAW", new object[] { inputBinary, methodName });
		return (byte[])results[0];
	}

	public IAsyncResult BeginSP_CALL_RAW(byte[] inputBinary, string methodName, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("SP_CALL_RAW", new object[] { inputBinary, methodName }, callback, asyncState);
	}

	public byte[] EndSP_CALL_RAW(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (byte[])results[0];
	}

	public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName)
	{
		this.SP_CALL_RAWAsync(inputBinary, methodName, null);
	}

	public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName, object userState)
	{
		if (this.SP_CALL_RAWOperationCompleted == null)
			this.SP_CALL_RAWOperationCompleted = new SendOrPostCallback(this.OnSP_CALL_RAWOperationCompleted);
		this.InvokeAsync("SP_CALL_RAW", new object[] { inputBinary, methodName }, this.SP_CALL_RAWOperationCompleted, userState);
	}

	private void OnSP_CALL_RAWOperationCompleted(object arg)
	{
		if (this.SP_CALL_RAWCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.SP_CALL_RAWCompleted(this, new SP_CALL_RAWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_PUSH_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_PUSH_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_push_reward_c P_MAILBOX_PUSH_REWARD_C(i_mailbox_push_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_PUSH_REWARD_C", new object[] { input });
		return (o_mailbox_push_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_PUSH_REWARD_C(i_mailbox_push_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_PUSH_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_push_reward_c EndP_MAILBOX_PUSH_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_push_reward_c)results[0];
	}

	public void P_MAILBOX_PUSH_REWARD_CAsync(i_mailbox_push_reward_c input)
	{
		this.P_MAILBOX_PUSH_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_PUSH_REWARD_CAsync(i_mailbox_push_reward_c input, object userState)
	{
		if (this.P_MAILBOX_PUSH_REWARD_COperationCompleted == null)
			this.P_MAILBOX_PUSH_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_PUSH_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_PUSH_REWARD_C", new object[] { input }, this.P_MAILBOX_PUSH_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_PUSH_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_PUSH_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_PUSH_REWARD_CCompleted(this, new P_MAILBOX_PUSH_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_NOTICE_READER_AND_MAILBOX_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_NOTICE_READER_AND_MAILBOX_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_notice_reader_and_mailbox_c P_NOTICE_READER_AND_MAILBOX_C(i_notice_reader_and_mailbox_c input)
	{
		object[] results = this.Invoke("P_NOTICE_READER_AND_MAILBOX_C", new object[] { input });
		return (o_notice_reader_and_mailbox_c)results[0];
	}

	public IAsyncResult BeginP_NOTICE_READER_AND_MAILBOX_C(i_notice_reader_and_mailbox_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_NOTICE_READER_AND_MAILBOX_C", new object[] { input }, callback, asyncState);
	}

	public o_notice_reader_and_mailbox_c EndP_NOTICE_READER_AND_MAILBOX_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_notice_reader_and_mailbox_c)results[0];
	}

	public void P_NOTICE_READER_AND_MAILBOX_CAsync(i_notice_reader_and_mailbox_c input)
	{
		this.P_NOTICE_READER_AND_MAILBOX_CAsync(input, null);
	}

	public void P_NOTICE_READER_AND_MAILBOX_CAsync(i_notice_reader_and_mailbox_c input, object userState)
	{
		if (this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted == null)
			this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted = new SendOrPostCallback(this.OnP_NOTICE_READER_AND_MAILBOX_COperationCompleted);
		this.InvokeAsync("P_NOTICE_READER_AND_MAILBOX_C", new object[] { input }, this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted, userState);
	}

	private void OnP_NOTICE_READER_AND_MAILBOX_COperationCompleted(object arg)
	{
		if (this.P_NOTICE_READER_AND_MAILBOX_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_NOTICE_READER_AND_MAILBOX_CCompleted(this, new P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_EVENT_ATTEND_REWARD_C
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_EVENT_ATTEND_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_attend_reward_c P_MAILBOX_EVENT_ATTEND_REWARD_C(i_mailbox_attend_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] { input });
		return (o_mailbox_attend_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_EVENT_ATTEND_REWARD_C(i_mailbox_attend_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_attend_reward_c EndP_MAILBOX_EVENT_ATTEND_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_attend_reward_c)results[0];
	}

	public void P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(i_mailbox_attend_reward_c input)
	{
		this.P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(i_mailbox_attend_reward_c input, object userState)
	{
		if (this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted == null)
			this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] { input }, this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted(this, new P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_FRIENDS_GIFT_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_FRIENDS_GIFT_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_friend_gift_c P_MAILBOX_FRIENDS_GIFT_C(i_mailbox_friend_gift_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_FRIENDS_GIFT_C", new object[] { input });
		return (o_mailbox_friend_gift_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_FRIENDS_GIFT_C(i_mailbox_friend_gift_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_FRIENDS_GIFT_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_friend_gift_c EndP_MAILBOX_FRIENDS_GIFT_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_friend_gift_c)results[0];
	}

	public void P_MAILBOX_FRIENDS_GIFT_CAsync(i_mailbox_friend_gift_c input)
	{
		this.P_MAILBOX_FRIENDS_GIFT_CAsync(input, null);
	}

	public void P_MAILBOX_FRIENDS_GIFT_CAsync(i_mailbox_friend_gift_c input, object userState)
	{
		if (this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted == null)
			this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_FRIENDS_GIFT_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_FRIENDS_GIFT_C", new object[] { input }, this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_FRIENDS_GIFT_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_FRIENDS_GIFT_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_FRIENDS_GIFT_CCompleted(this, new P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_R
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_R", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_r P_MAILBOX_R(i_mailbox_r input)
	{
		object[] results = this.Invoke("P_MAILBOX_R", new object[] { input });
		return (o_mailbox_r)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_R(i_mailbox_r input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_R", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_r EndP_MAILBOX_R(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_r)results[0];
	}

	public void P_MAILBOX_RAsync(i_mailbox_r input)
	{
		this.P_MAILBOX_RAsync(input, null);
	}

	public void P_MAILBOX_RAsync(i_mailbox_r input, object userState)
	{
		if (this.P_MAILBOX_ROperationCompleted == null)
			this.P_MAILBOX_ROperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ROperationCompleted);
		this.InvokeAsync("P_MAILBOX_R", new object[] { input }, this.P_MAILBOX_ROperationCompleted, userState);
	}

	private void OnP_MAILBOX_ROperationCompleted(object arg)
	{
		if (this.P_MAILBOX_RCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_RCompleted(this, new P_MAILBOX_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_POINT_REWARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_POINT_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_point_reward_d P_MAILBOX_POINT_REWARD_D(i_mailbox_point_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_POINT_REWARD_D", new object[] { input });
		return (o_mailbox_point_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_POINT_REWARD_D(i_mailbox_point_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_POINT_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_point_reward_d EndP_MAILBOX_POINT_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_point_reward_d)results[0];
	}

	public void P_MAILBOX_POINT_REWARD_DAsync(i_mailbox_point_reward_d input)
	{
		this.P_MAILBOX_POINT_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_POINT_REWARD_DAsync(i_mailbox_point_reward_d input, object userState)
	{
		if (this.P_MAILBOX_POINT_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_POINT_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_POINT_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_POINT_REWARD_D", new object[] { input }, this.P_MAILBOX_POINT_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_POINT_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_POINT_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_POINT_REWARD_DCompleted(this, new P_MAILBOX_POINT_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_CLAN_REWARD_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_CLAN_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_clan_point_reward_d P_MAILBOX_CLAN_REWARD_D(i_mailbox_clan_point_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_CLAN_REWARD_D", new object[] { input });
		return (o_mailbox_clan_point_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_CLAN_REWARD_D(i_mailbox_clan_point_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_CLAN_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_clan_point_reward_d EndP_MAILBOX_CLAN_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_clan_point_reward_d)results[0];
	}

	public void P_MAILBOX_CLAN_REWARD_DAsync(i_mailbox_clan_point_reward_d input)
	{
		this.P_MAILBOX_CLAN_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_CLAN_REWARD_DAsync(i_mailbox_clan_point_reward_d input, object userState)
	{
		if (this.P_MAILBOX_CLAN_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_CLAN_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_CLAN_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_CLAN_REWARD_D", new object[] { input }, this.P_MAILBOX_CLAN_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_CLAN_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_CLAN_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_CLAN_REWARD_DCompleted(this, new P_MAILBOX_CLAN_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_PLAYCOIN_REWARD_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_PLAYCOIN_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_playcoin_reward_d P_MAILBOX_PLAYCOIN_REWARD_D(i_mailbox_playcoin_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] { input });
		return (o_mailbox_playcoin_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_PLAYCOIN_REWARD_D(i_mailbox_playcoin_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_playcoin_reward_d EndP_MAILBOX_PLAYCOIN_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_playcoin_reward_d)results[0];
	}

	public void P_MAILBOX_PLAYCOIN_REWARD_DAsync(i_mailbox_playcoin_reward_d input)
	{
		this.P_MAILBOX_PLAYCOIN_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_PLAYCOIN_REWARD_DAsync(i_mailbox_playcoin_reward_d input, object userState)
	{
		if (this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] { input }, this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_PLAYCOIN_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_PLAYCOIN_REWARD_DCompleted(this, new P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_CHAR_REWARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_CHAR_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_char_reward_d P_MAILBOX_CHAR_REWARD_D(i_mailbox_char_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_CHAR_REWARD_D", new object[] { input });
		return (o_mailbox_char_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_CHAR_REWARD_D(i_mailbox_char_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_CHAR_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_char_reward_d EndP_MAILBOX_CHAR_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_char_reward_d)results[0];
	}

	public void P_MAILBOX_CHAR_REWARD_DAsync(i_mailbox_char_reward_d input)
	{
		this.P_MAILBOX_CHAR_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_CHAR_REWARD_DAsync(i_mailbox_char_reward_d input, object userState)
	{
		if (this.P_MAILBOX_CHAR_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_CHAR_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_CHAR_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_CHAR_REWARD_D", new object[] { input }, this.P_MAILBOX_CHAR_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_CHAR_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_CHAR_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_CHAR_REWARD_DCompleted(this, new P_MAILBOX_CHAR_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_max_level_char_reward_d P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(i_mailbox_max_level_char_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] { input });
		return (o_mailbox_max_level_char_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(i_mailbox_max_level_char_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_max_level_char_reward_d EndP_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_max_level_char_reward_d)results[0];
	}

	public void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(i_mailbox_max_level_char_reward_d input)
	{
		this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(i_mailbox_max_level_char_reward_d input, object userState)
	{
		if (this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] { input }, this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted(this, new P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_RUNE_REWARD_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_RUNE_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_rune_reward_d P_MAILBOX_RUNE_REWARD_D(i_mailbox_rune_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_RUNE_REWARD_D", new object[] { input });
		return (o_mailbox_rune_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_RUNE_REWARD_D(i_mailbox_rune_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_RUNE_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_rune_reward_d EndP_MAILBOX_RUNE_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_rune_reward_d)results[0];
	}

	public void P_MAILBOX_RUNE_REWARD_DAsync(i_mailbox_rune_reward_d input)
	{
		this.P_MAILBOX_RUNE_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_RUNE_REWARD_DAsync(i_mailbox_rune_reward_d input, object userState)
	{
		if (this.P_MAILBOX_RUNE_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_RUNE_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_RUNE_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_RUNE_REWARD_D", new object[] { input }, this.P_MAILBOX_RUNE_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_RUNE_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_RUNE_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_RUNE_REWARD_DCompleted(this, new P_MAILBOX_RUNE_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_CHAR_MAXLEVEL_REWARD_C
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_char_maxlevel_reward_c P_MAILBOX_CHAR_MAXLEVEL_REWARD_C(i_mailbox_char_maxlevel_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] { input });
		return (o_mailbox_char_maxlevel_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_CHAR_MAXLEVEL_REWARD_C(i_mailbox_char_maxlevel_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_char_maxlevel_reward_c EndP_MAILBOX_CHAR_MAXLEVEL_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_char_maxlevel_reward_c)results[0];
	}

	public void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(i_mailbox_char_maxlevel_reward_c input)
	{
		this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(i_mailbox_char_maxlevel_reward_c input, object userState)
	{
		if (this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted == null)
			this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] { input }, this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted(this, new P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_HISTORY_REWARD_C
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_HISTORY_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_history_reward_c P_MAILBOX_HISTORY_REWARD_C(i_mailbox_history_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_HISTORY_REWARD_C", new object[] { input });
		return (o_mailbox_history_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_HISTORY_REWARD_C(i_mailbox_history_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_HISTORY_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_history_reward_c EndP_MAILBOX_HISTORY_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_history_reward_c)results[0];
	}

	public void P_MAILBOX_HISTORY_REWARD_CAsync(i_mailbox_history_reward_c input)
	{
		this.P_MAILBOX_HISTORY_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_HISTORY_REWARD_CAsync(i_mailbox_history_reward_c input, object userState)
	{
		if (this.P_MAILBOX_HISTORY_REWARD_COperationCompleted == null)
			this.P_MAILBOX_HISTORY_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_HISTORY_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_HISTORY_REWARD_C", new object[] { input }, this.P_MAILBOX_HISTORY_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_HISTORY_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_HISTORY_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_HISTORY_REWARD_CCompleted(this, new P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_BUFF_REWARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_BUFF_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_buff_reward_d P_MAILBOX_BUFF_REWARD_D(i_mailbox_buff_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_BUFF_REWARD_D", new object[] { input });
		return (o_mailbox_buff_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_BUFF_REWARD_D(i_mailbox_buff_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_BUFF_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_buff_reward_d EndP_MAILBOX_BUFF_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_buff_reward_d)results[0];
	}

	public void P_MAILBOX_BUFF_REWARD_DAsync(i_mailbox_buff_reward_d input)
	{
		this.P_MAILBOX_BUFF_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_BUFF_REWARD_DAsync(i_mailbox_buff_reward_d input, object userState)
	{
		if (this.P_MAILBOX_BUFF_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_BUFF_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_BUFF_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_BUFF_REWARD_D", new object[] { input }, this.P_MAILBOX_BUFF_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_BUFF_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_BUFF_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_BUFF_REWARD_DCompleted(this, new P_MAILBOX_BUFF_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_DAILYGOODS_BUFF_REWARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_DAILYGOODS_BUFF_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_dailygoods_buff_reward_d P_MAILBOX_DAILYGOODS_BUFF_REWARD_D(i_mailbox_dailygoods_buff_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_DAILYGOODS_BUFF_REWARD_D", new object[] { input });
		return (o_mailbox_dailygoods_buff_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_DAILYGOODS_BUFF_REWARD_D(i_mailbox_dailygoods_buff_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_DAILYGOODS_BUFF_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_dailygoods_buff_reward_d EndP_MAILBOX_DAILYGOODS_BUFF_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_dailygoods_buff_reward_d)results[0];
	}

	public void P_MAILBOX_DAILYGOODS_BUFF_REWARD_DAsync(i_mailbox_dailygoods_buff_reward_d input)
	{
		this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_DAILYGOODS_BUFF_REWARD_DAsync(i_mailbox_dailygoods_buff_reward_d input, object userState)
	{
		if (this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_DAILYGOODS_BUFF_REWARD_D", new object[] { input }, this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_DAILYGOODS_BUFF_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompleted(this, new P_MAILBOX_DAILYGOODS_BUFF_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_DAILYGOODS_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_DAILYGOODS_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_dailygoods_reward_c P_MAILBOX_DAILYGOODS_REWARD_C(i_mailbox_dailygoods_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_DAILYGOODS_REWARD_C", new object[] { input });
		return (o_mailbox_dailygoods_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_DAILYGOODS_REWARD_C(i_mailbox_dailygoods_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_DAILYGOODS_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_dailygoods_reward_c EndP_MAILBOX_DAILYGOODS_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_dailygoods_reward_c)results[0];
	}

	public void P_MAILBOX_DAILYGOODS_REWARD_CAsync(i_mailbox_dailygoods_reward_c input)
	{
		this.P_MAILBOX_DAILYGOODS_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_DAILYGOODS_REWARD_CAsync(i_mailbox_dailygoods_reward_c input, object userState)
	{
		if (this.P_MAILBOX_DAILYGOODS_REWARD_COperationCompleted == null)
			this.P_MAILBOX_DAILYGOODS_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_DAILYGOODS_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_DAILYGOODS_REWARD_C", new object[] { input }, this.P_MAILBOX_DAILYGOODS_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_DAILYGOODS_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_DAILYGOODS_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_DAILYGOODS_REWARD_CCompleted(this, new P_MAILBOX_DAILYGOODS_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// ReadPackageList
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/ReadPackageList", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	[return: XmlElementAttribute(IsNullable = true)]
	public PackageList ReadPackageList()
	{
		object[] results = this.Invoke("ReadPackageList", new object[0]);
		return (PackageList)results[0];
	}

	public IAsyncResult BeginReadPackageList(AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("ReadPackageList", new object[0], callback, asyncState);
	}

	public PackageList EndReadPackageList(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (PackageList)results[0];
	}

	public void ReadPackageListAsync()
	{
		this.ReadPackageListAsync(null);
	}

	public void ReadPackageListAsync(object userState)
	{
		if (this.ReadPackageListOperationCompleted == null)
			this.ReadPackageListOperationCompleted = new SendOrPostCallback(this.OnReadPackageListOperationCompleted);
		this.InvokeAsync("ReadPackageList", new object[0], this.ReadPackageListOperationCompleted, userState);
	}

	private void OnReadPackageListOperationCompleted(object arg)
	{
		if (this.ReadPackageListCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.ReadPackageListCompleted(this, new ReadPackageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_FRIEND_INVITE_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_FRIEND_INVITE_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_friend_invite_reward_c P_MAILBOX_FRIEND_INVITE_REWARD_C(i_mailbox_friend_invite_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] { input });
		return (o_mailbox_friend_invite_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_FRIEND_INVITE_REWARD_C(i_mailbox_friend_invite_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_friend_invite_reward_c EndP_MAILBOX_FRIEND_INVITE_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_friend_invite_reward_c)results[0];
	}

	public void P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(i_mailbox_friend_invite_reward_c input)
	{
		this.P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(i_mailbox_friend_invite_reward_c input, object userState)
	{
		if (this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted == null)
			this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] { input }, this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted(this, new P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_REVIEW_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_REVIEW_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_review_reward_c P_MAILBOX_REVIEW_REWARD_C(i_mailbox_review_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_REVIEW_REWARD_C", new object[] { input });
		return (o_mailbox_review_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_REVIEW_REWARD_C(i_mailbox_review_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_REVIEW_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_review_reward_c EndP_MAILBOX_REVIEW_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_review_reward_c)results[0];
	}

	public void P_MAILBOX_REVIEW_REWARD_CAsync(i_mailbox_review_reward_c input)
	{
		this.P_MAILBOX_REVIEW_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_REVIEW_REWARD_CAsync(i_mailbox_review_reward_c input, object userState)
	{
		if (this.P_MAILBOX_REVIEW_REWARD_COperationCompleted == null)
			this.P_MAILBOX_REVIEW_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_REVIEW_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_REVIEW_REWARD_C", new object[] { input }, this.P_MAILBOX_REVIEW_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_REVIEW_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_REVIEW_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_REVIEW_REWARD_CCompleted(this, new P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// FTT_MAILBOX_COUPON_REWARD
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/FTT_MAILBOX_COUPON_REWARD", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_ftt_mailbox_coupon_reward_c FTT_MAILBOX_COUPON_REWARD(i_ftt_mailbox_coupon_reward_c input)
	{
		object[] results = this.Invoke("FTT_MAILBOX_COUPON_REWARD", new object[] { input });
		return (o_ftt_mailbox_coupon_reward_c)results[0];
	}

	public IAsyncResult BeginFTT_MAILBOX_COUPON_REWARD(i_ftt_mailbox_coupon_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("FTT_MAILBOX_COUPON_REWARD", new object[] { input }, callback, asyncState);
	}

	public o_ftt_mailbox_coupon_reward_c EndFTT_MAILBOX_COUPON_REWARD(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_ftt_mailbox_coupon_reward_c)results[0];
	}

	public void FTT_MAILBOX_COUPON_REWARDAsync(i_ftt_mailbox_coupon_reward_c input)
	{
		this.FTT_MAILBOX_COUPON_REWARDAsync(input, null);
	}

	public void FTT_MAILBOX_COUPON_REWARDAsync(i_ftt_mailbox_coupon_reward_c input, object userState)
	{
		if (this.FTT_MAILBOX_COUPON_REWARDOperationCompleted == null)
			this.FTT_MAILBOX_COUPON_REWARDOperationCompleted = new SendOrPostCallback(this.OnFTT_MAILBOX_COUPON_REWARDOperationCompleted);
		this.InvokeAsync("FTT_MAILBOX_COUPON_REWARD", new object[] { input }, this.FTT_MAILBOX_COUPON_REWARDOperationCompleted, userState);
	}

	private void OnFTT_MAILBOX_COUPON_REWARDOperationCompleted(object arg)
	{
		if (this.FTT_MAILBOX_COUPON_REWARDCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.FTT_MAILBOX_COUPON_REWARDCompleted(this, new FTT_MAILBOX_COUPON_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_ADVANCE_RESERVATION_REWARD_C
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_advance_reservation_reward_c P_MAILBOX_ADVANCE_RESERVATION_REWARD_C(i_mailbox_advance_reservation_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] { input });
		return (o_mailbox_advance_reservation_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_ADVANCE_RESERVATION_REWARD_C(i_mailbox_advance_reservation_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_advance_reservation_reward_c EndP_MAILBOX_ADVANCE_RESERVATION_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_advance_reservation_reward_c)results[0];
	}

	public void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(i_mailbox_advance_reservation_reward_c input)
	{
		this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(i_mailbox_advance_reservation_reward_c input, object userState)
	{
		if (this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted == null)
			this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] { input }, this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted(this, new P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// ReadAttendEventTable
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/ReadAttendEventTable", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_ReadAttendEventInfo ReadAttendEventTable()
	{
		object[] results = this.Invoke("ReadAttendEventTable", new object[0]);
		return (o_ReadAttendEventInfo)results[0];
	}

	public IAsyncResult BeginReadAttendEventTable(AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("ReadAttendEventTable", new object[0], callback, asyncState);
	}

	public o_ReadAttendEventInfo EndReadAttendEventTable(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_ReadAttendEventInfo)results[0];
	}

	public void ReadAttendEventTableAsync()
	{
		this.ReadAttendEventTableAsync(null);
	}

	public void ReadAttendEventTableAsync(object userState)
	{
		if (this.ReadAttendEventTableOperationCompleted == null)
			this.ReadAttendEventTableOperationCompleted = new SendOrPostCallback(this.OnReadAttendEventTableOperationCompleted);
		this.InvokeAsync("ReadAttendEventTable", new object[0], this.ReadAttendEventTableOperationCompleted, userState);
	}

	private void OnReadAttendEventTableOperationCompleted(object arg)
	{
		if (this.ReadAttendEventTableCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.ReadAttendEventTableCompleted(this, new ReadAttendEventTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// ReadSpecialAttendEventTable
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/ReadSpecialAttendEventTable", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_ReadSpecialAttendEventInfo ReadSpecialAttendEventTable()
	{
		object[] results = this.Invoke("ReadSpecialAttendEventTable", new object[0]);
		return (o_ReadSpecialAttendEventInfo)results[0];
	}

	public IAsyncResult BeginReadSpecialAttendEventTable(AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("ReadSpecialAttendEventTable", new object[0], callback, asyncState);
	}

	public o_ReadSpecialAttendEventInfo EndReadSpecialAttendEventTable(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_ReadSpecialAttendEventInfo)results[0];
	}

	public void ReadSpecialAttendEventTableAsync()
	{
		this.ReadSpecialAttendEventTableAsync(null);
	}

	public void ReadSpecialAttendEventTableAsync(object userState)
	{
		if (this.ReadSpecialAttendEventTableOperationCompleted == null)
			this.ReadSpecialAttendEventTableOperationCompleted = new SendOrPostCallback(this.OnReadSpecialAttendEventTableOperationCompleted);
		this.InvokeAsync("ReadSpecialAttendEventTable", new object[0], this.ReadSpecialAttendEventTableOperationCompleted, userState);
	}

	private void OnReadSpecialAttendEventTableOperationCompleted(object arg)
	{
		if (this.ReadSpecialAttendEventTableCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.ReadSpecialAttendEventTableCompleted(this, new ReadSpecialAttendEventTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_ATTEND_EVENT_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_ATTEND_EVENT_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_attend_event_reward_c P_MAILBOX_ATTEND_EVENT_REWARD_C(i_mailbox_attend_event_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] { input });
		return (o_mailbox_attend_event_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_ATTEND_EVENT_REWARD_C(i_mailbox_attend_event_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_attend_event_reward_c EndP_MAILBOX_ATTEND_EVENT_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_attend_event_reward_c)results[0];
	}

	public void P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(i_mailbox_attend_event_reward_c input)
	{
		this.P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(i_mailbox_attend_event_reward_c input, object userState)
	{
		if (this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted == null)
			this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] { input }, this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted(this, new P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_EVENT_COIN_SHOP_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_EVENT_COIN_SHOP_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_event_coin_shop_c P_MAILBOX_EVENT_COIN_SHOP_C(i_mailbox_event_coin_shop_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] { input });
		return (o_mailbox_event_coin_shop_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_EVENT_COIN_SHOP_C(i_mailbox_event_coin_shop_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_event_coin_shop_c EndP_MAILBOX_EVENT_COIN_SHOP_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_event_coin_shop_c)results[0];
	}

	public void P_MAILBOX_EVENT_COIN_SHOP_CAsync(i_mailbox_event_coin_shop_c input)
	{
		this.P_MAILBOX_EVENT_COIN_SHOP_CAsync(input, null);
	}

	public void P_MAILBOX_EVENT_COIN_SHOP_CAsync(i_mailbox_event_coin_shop_c input, object userState)
	{
		if (this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted == null)
			this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_EVENT_COIN_SHOP_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] { input }, this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_EVENT_COIN_SHOP_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_EVENT_COIN_SHOP_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_EVENT_COIN_SHOP_CCompleted(this, new P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_USER_LEVEL_POINT_RESET_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_USER_LEVEL_POINT_RESET_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_user_level_point_reset_d P_MAILBOX_USER_LEVEL_POINT_RESET_D(i_mailbox_user_level_point_reset_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] { input });
		return (o_mailbox_user_level_point_reset_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_USER_LEVEL_POINT_RESET_D(i_mailbox_user_level_point_reset_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_user_level_point_reset_d EndP_MAILBOX_USER_LEVEL_POINT_RESET_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_user_level_point_reset_d)results[0];
	}

	public void P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(i_mailbox_user_level_point_reset_d input)
	{
		this.P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(input, null);
	}

	public void P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(i_mailbox_user_level_point_reset_d input, object userState)
	{
		if (this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted == null)
			this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] { input }, this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted(this, new P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_UPDATE_NICKNAME_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_UPDATE_NICKNAME_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_update_nickname_d P_MAILBOX_UPDATE_NICKNAME_D(i_mailbox_update_nickname_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_UPDATE_NICKNAME_D", new object[] { input });
		return (o_mailbox_update_nickname_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_UPDATE_NICKNAME_D(i_mailbox_update_nickname_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_UPDATE_NICKNAME_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_update_nickname_d EndP_MAILBOX_UPDATE_NICKNAME_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_update_nickname_d)results[0];
	}

	public void P_MAILBOX_UPDATE_NICKNAME_DAsync(i_mailbox_update_nickname_d input)
	{
		this.P_MAILBOX_UPDATE_NICKNAME_DAsync(input, null);
	}

	public void P_MAILBOX_UPDATE_NICKNAME_DAsync(i_mailbox_update_nickname_d input, object userState)
	{
		if (this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted == null)
			this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_UPDATE_NICKNAME_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_UPDATE_NICKNAME_D", new object[] { input }, this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_UPDATE_NICKNAME_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_UPDATE_NICKNAME_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_UPDATE_NICKNAME_DCompleted(this, new P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_USER_INVITE_INACTIVITY_C
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_USER_INVITE_INACTIVITY_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_user_invite_inactivity_c P_MAILBOX_USER_INVITE_INACTIVITY_C(i_mailbox_user_invite_inactivity_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_USER_INVITE_INACTIVITY_C", new object[] { input });
		return (o_mailbox_user_invite_inactivity_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_USER_INVITE_INACTIVITY_C(i_mailbox_user_invite_inactivity_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_USER_INVITE_INACTIVITY_C", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_user_invite_inactivity_c EndP_MAILBOX_USER_INVITE_INACTIVITY_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_user_invite_inactivity_c)results[0];
	}

	public void P_MAILBOX_USER_INVITE_INACTIVITY_CAsync(i_mailbox_user_invite_inactivity_c input)
	{
		this.P_MAILBOX_USER_INVITE_INACTIVITY_CAsync(input, null);
	}

	public void P_MAILBOX_USER_INVITE_INACTIVITY_CAsync(i_mailbox_user_invite_inactivity_c input, object userState)
	{
		if (this.P_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted == null)
			this.P_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_USER_INVITE_INACTIVITY_C", new object[] { input }, this.P_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_USER_INVITE_INACTIVITY_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_USER_INVITE_INACTIVITY_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_USER_INVITE_INACTIVITY_CCompleted(this, new P_MAILBOX_USER_INVITE_INACTIVITY_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_PREMIUM_LUCKYBOX_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_PREMIUM_LUCKYBOX_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_premium_luckybox_d P_MAILBOX_PREMIUM_LUCKYBOX_D(i_mailbox_premium_luckybox_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_PREMIUM_LUCKYBOX_D", new object[] { input });
		return (o_mailbox_premium_luckybox_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_PREMIUM_LUCKYBOX_D(i_mailbox_premium_luckybox_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_PREMIUM_LUCKYBOX_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_premium_luckybox_d EndP_MAILBOX_PREMIUM_LUCKYBOX_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_premium_luckybox_d)results[0];
	}

	public void P_MAILBOX_PREMIUM_LUCKYBOX_DAsync(i_mailbox_premium_luckybox_d input)
	{
		this.P_MAILBOX_PREMIUM_LUCKYBOX_DAsync(input, null);
	}

	public void P_MAILBOX_PREMIUM_LUCKYBOX_DAsync(i_mailbox_premium_luckybox_d input, object userState)
	{
		if (this.P_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted == null)
			this.P_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_PREMIUM_LUCKYBOX_D", new object[] { input }, this.P_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_PREMIUM_LUCKYBOX_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_PREMIUM_LUCKYBOX_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_PREMIUM_LUCKYBOX_DCompleted(this, new P_MAILBOX_PREMIUM_LUCKYBOX_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_EXPPOCKET_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_EXPPOCKET_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_exppocket_d P_MAILBOX_EXPPOCKET_D(i_mailbox_exppocket_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_EXPPOCKET_D", new object[] { input });
		return (o_mailbox_exppocket_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_EXPPOCKET_D(i_mailbox_exppocket_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_EXPPOCKET_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_exppocket_d EndP_MAILBOX_EXPPOCKET_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_exppocket_d)results[0];
	}

	public void P_MAILBOX_EXPPOCKET_DAsync(i_mailbox_exppocket_d input)
	{
		this.P_MAILBOX_EXPPOCKET_DAsync(input, null);
	}

	public void P_MAILBOX_EXPPOCKET_DAsync(i_mailbox_exppocket_d input, object userState)
	{
		if (this.P_MAILBOX_EXPPOCKET_DOperationCompleted == null)
			this.P_MAILBOX_EXPPOCKET_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_EXPPOCKET_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_EXPPOCKET_D", new object[] { input }, this.P_MAILBOX_EXPPOCKET_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_EXPPOCKET_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_EXPPOCKET_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_EXPPOCKET_DCompleted(this, new P_MAILBOX_EXPPOCKET_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_ITEM_REWARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_ITEM_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_item_reward_d P_MAILBOX_ITEM_REWARD_D(i_mailbox_item_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_ITEM_REWARD_D", new object[] { input });
		return (o_mailbox_item_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_ITEM_REWARD_D(i_mailbox_item_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_ITEM_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_item_reward_d EndP_MAILBOX_ITEM_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_item_reward_d)results[0];
	}

	public void P_MAILBOX_ITEM_REWARD_DAsync(i_mailbox_item_reward_d input)
	{
		this.P_MAILBOX_ITEM_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_ITEM_REWARD_DAsync(i_mailbox_item_reward_d input, object userState)
	{
		if (this.P_MAILBOX_ITEM_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_ITEM_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ITEM_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_ITEM_REWARD_D", new object[] { input }, this.P_MAILBOX_ITEM_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_ITEM_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_ITEM_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_ITEM_REWARD_DCompleted(this, new P_MAILBOX_ITEM_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_ENCHANT_STONE_REWARD_D
	[SoapHeaderAttribute("ShdValue")]
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_ENCHANT_STONE_REWARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	public o_mailbox_enchant_stone_reward_d P_MAILBOX_ENCHANT_STONE_REWARD_D(i_mailbox_enchant_stone_reward_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_ENCHANT_STONE_REWARD_D", new object[] { input });
		return (o_mailbox_enchant_stone_reward_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_ENCHANT_STONE_REWARD_D(i_mailbox_enchant_stone_reward_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_ENCHANT_STONE_REWARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_enchant_stone_reward_d EndP_MAILBOX_ENCHANT_STONE_REWARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_enchant_stone_reward_d)results[0];
	}

	public void P_MAILBOX_ENCHANT_STONE_REWARD_DAsync(i_mailbox_enchant_stone_reward_d input)
	{
		this.P_MAILBOX_ENCHANT_STONE_REWARD_DAsync(input, null);
	}

	public void P_MAILBOX_ENCHANT_STONE_REWARD_DAsync(i_mailbox_enchant_stone_reward_d input, object userState)
	{
		if (this.P_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted == null)
			this.P_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_ENCHANT_STONE_REWARD_D", new object[] { input }, this.P_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_ENCHANT_STONE_REWARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_ENCHANT_STONE_REWARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_ENCHANT_STONE_REWARD_DCompleted(this, new P_MAILBOX_ENCHANT_STONE_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_ITEM_SHARD_D
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_ITEM_SHARD_D", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mailbox_item_shard_d P_MAILBOX_ITEM_SHARD_D(i_mailbox_item_shard_d input)
	{
		object[] results = this.Invoke("P_MAILBOX_ITEM_SHARD_D", new object[] { input });
		return (o_mailbox_item_shard_d)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_ITEM_SHARD_D(i_mailbox_item_shard_d input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_ITEM_SHARD_D", new object[] { input }, callback, asyncState);
	}

	public o_mailbox_item_shard_d EndP_MAILBOX_ITEM_SHARD_D(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mailbox_item_shard_d)results[0];
	}

	public void P_MAILBOX_ITEM_SHARD_DAsync(i_mailbox_item_shard_d input)
	{
		this.P_MAILBOX_ITEM_SHARD_DAsync(input, null);
	}

	public void P_MAILBOX_ITEM_SHARD_DAsync(i_mailbox_item_shard_d input, object userState)
	{
		if (this.P_MAILBOX_ITEM_SHARD_DOperationCompleted == null)
			this.P_MAILBOX_ITEM_SHARD_DOperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_ITEM_SHARD_DOperationCompleted);
		this.InvokeAsync("P_MAILBOX_ITEM_SHARD_D", new object[] { input }, this.P_MAILBOX_ITEM_SHARD_DOperationCompleted, userState);
	}

	private void OnP_MAILBOX_ITEM_SHARD_DOperationCompleted(object arg)
	{
		if (this.P_MAILBOX_ITEM_SHARD_DCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_ITEM_SHARD_DCompleted(this, new P_MAILBOX_ITEM_SHARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	// P_MAILBOX_CLAN_REWARD_C
	[SoapDocumentMethodAttribute("http://dev.mailservice.example:7069/P_MAILBOX_CLAN_REWARD_C", RequestNamespace = "http://dev.mailservice.example:7069", ResponseNamespace = "http://dev.mailservice.example:7069", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
	[SoapHeaderAttribute("ShdValue")]
	public o_mail_clan_reward_c P_MAILBOX_CLAN_REWARD_C(i_mail_clan_reward_c input)
	{
		object[] results = this.Invoke("P_MAILBOX_CLAN_REWARD_C", new object[] { input });
		return (o_mail_clan_reward_c)results[0];
	}

	public IAsyncResult BeginP_MAILBOX_CLAN_REWARD_C(i_mail_clan_reward_c input, AsyncCallback callback, object asyncState)
	{
		return this.BeginInvoke("P_MAILBOX_CLAN_REWARD_C", new object[] { input }, callback, asyncState);
	}

	public o_mail_clan_reward_c EndP_MAILBOX_CLAN_REWARD_C(IAsyncResult asyncResult)
	{
		object[] results = this.EndInvoke(asyncResult);
		return (o_mail_clan_reward_c)results[0];
	}

	public void P_MAILBOX_CLAN_REWARD_CAsync(i_mail_clan_reward_c input)
	{
		this.P_MAILBOX_CLAN_REWARD_CAsync(input, null);
	}

	public void P_MAILBOX_CLAN_REWARD_CAsync(i_mail_clan_reward_c input, object userState)
	{
		if (this.P_MAILBOX_CLAN_REWARD_COperationCompleted == null)
			this.P_MAILBOX_CLAN_REWARD_COperationCompleted = new SendOrPostCallback(this.OnP_MAILBOX_CLAN_REWARD_COperationCompleted);
		this.InvokeAsync("P_MAILBOX_CLAN_REWARD_C", new object[] { input }, this.P_MAILBOX_CLAN_REWARD_COperationCompleted, userState);
	}

	private void OnP_MAILBOX_CLAN_REWARD_COperationCompleted(object arg)
	{
		if (this.P_MAILBOX_CLAN_REWARD_CCompleted != null)
		{
			InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
			this.P_MAILBOX_CLAN_REWARD_CCompleted(this, new P_MAILBOX_CLAN_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

	public new void CancelAsync(object userState)
	{
		base.CancelAsync(userState);
	}
}

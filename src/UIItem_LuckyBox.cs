/*
 * Drives one premium lucky-box slot. SetBoxSlot binds a LuckyBoxInfo, and RefreshBoxSlot picks the
 * box art and cover from its LuckyBox value, where 3 marks a slot that has been opened. Update
 * refreshes the countdown twice a second through UpdateTimeInfo, which compares the remain time
 * against an estimate of now: login time plus seconds since startup. OnClick_UseKey either opens a
 * box whose time has run out or spends a key to open it early, after checks on keys and mail
 * count. Both paths use an encrypted server call that, on success, marks the slot opened and shows
 * the rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIItem_LuckyBox : MonoBehaviour
{
	public GameObject Button_UseKey;

	public UILabel Label_UseKey;

	public UILabel Label_Cover;

	public UILabel Label_RemianTime;

	public GameObject Normal_SlotBox;

	public GameObject Rare_SlotBox;

	public GameObject Unique_SlotBox;

	public GameObject CoverOff;

	public GameObject sprite_LuckyKey;

	private LuckyBoxInfo luckyBoxInfo;

	/// <summary>
	/// Set by UpdateTimeInfo: true once the countdown is at or below zero. OnClick_UseKey uses it
	/// to choose between the free and the key path.
	/// </summary>
	private bool slotOpen;

	private List<LuckyBoxRewardItems> items = new List<LuckyBoxRewardItems>();

	private Vector3 ResetVec = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Shifts the button label right when the key icon is shown. ResetVec centres it again.
	/// </summary>
	private Vector3 MoveVec = new Vector3(18.2f, 0f, 0f);

	/// <summary>
	/// Starts at the threshold, so the first Update refreshes the countdown immediately.
	/// </summary>
	private float deltaTime = 1f;

	private float activeTime = 0.5f;

	public GameObject Button_SpriteNoKey;

	public GameObject Button_SpriteUseKey;

	private void Awake()
	{
		this.ResetVec = new Vector3(0f, 0f, 0f);
		this.MoveVec = new Vector3(18.2f, 0f, 0f);
		this.deltaTime = 1f;
		this.activeTime = 0.5f;
	}

	/// <summary>
	/// Tolerates an unbound slot. For an opened slot it pins the remain time to MinValue every
	/// frame and skips the countdown. Otherwise time accumulates until it reaches activeTime, then
	/// resets and refreshes.
	/// </summary>
	private void Update()
	{
		if (this.luckyBoxInfo == null)
		{
			return;
		}
		if (this.luckyBoxInfo.LuckyBox == 3)
		{
			this.luckyBoxInfo.LuckyBoxRemainTime = DateTime.MinValue;
			return;
		}
		this.deltaTime += Time.deltaTime;
		if (this.deltaTime < this.activeTime)
		{
			return;
		}
		this.deltaTime = 0f;
		this.UpdateTimeInfo();
	}

	private void OnDestroy()
	{
		this.Button_UseKey = null;
		this.Label_UseKey = null;
		this.Label_Cover = null;
		this.Label_RemianTime = null;
		this.Normal_SlotBox = null;
		this.Rare_SlotBox = null;
		this.Unique_SlotBox = null;
		this.CoverOff = null;
		this.sprite_LuckyKey = null;
		this.luckyBoxInfo = null;
		this.items = null;
		this.Button_SpriteNoKey = null;
		this.Button_SpriteUseKey = null;
	}

	/// <summary>
	/// Ticks left are the remain time minus LoginRealTime plus realtimeSinceStartup. For example, a
	/// remain time of 10:00:00 against an estimated now of 09:58:30 gives 1m30s, so the format
	/// receives 0, 1 and 30.
	/// </summary>
	private void UpdateTimeInfo()
	{
		DateTime LoginTime = Player_Info.instance.LoginRealTime;
		long num = this.luckyBoxInfo.LuckyBoxRemainTime.Subtract(LoginTime.AddSeconds((double)Time.realtimeSinceStartup)).Ticks;
		if (num > 0L)
		{
			TimeSpan timeSpan = TimeSpan.FromTicks(num);
			this.Label_RemianTime.gameObject.SetActive(true);
			this.Label_RemianTime.text = string.Format(LocaleString.Find("Shop.PremiumLuckyBox.RemainTime"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
			this.Label_UseKey.text = LocaleString.Find("Shop.PremiumLuckyBox.UseKeyOpenBox");
			this.Label_UseKey.transform.localPosition = this.MoveVec;
			this.Button_SpriteNoKey.SetActive(false);
			this.Button_SpriteUseKey.SetActive(true);
			this.sprite_LuckyKey.SetActive(true);
			this.slotOpen = false;
		}
		else
		{
			this.Label_UseKey.text = LocaleString.Find("Shop.PremiumLuckyBox.OpenBox");
			this.Label_UseKey.transform.localPosition = this.ResetVec;
			this.Button_SpriteNoKey.SetActive(true);
			this.Button_SpriteUseKey.SetActive(false);
			this.Label_RemianTime.gameObject.SetActive(false);
			this.sprite_LuckyKey.SetActive(false);
			this.slotOpen = true;
		}
	}

	/// <summary>
	/// Failed checks return before RefreshBoxSlot. On the success path, RefreshBoxSlot runs right
	/// after the coroutine starts, before the server replies, so it redraws the old state; the
	/// coroutine redraws again on success.
	/// </summary>
	private void OnClick_UseKey()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (this.slotOpen)
		{
			// Passes only when MailCount is at most Mail_Current_Count - 3. With 50, a MailCount
			// of 47 passes and 48 shows the error.
			if (Player_Info.instance.Mail_Current_Count - 3 < MailManager.instance.MailCount)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.104030002"), null);
				return;
			}
			this.P_PREMIUM_LUCKYBOX_END();
		}
		else
		{
			// Blocks when the key count is zero.
			if (1u > Player_Info.instance.LuckyKey)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NoKey"), null);
				return;
			}
			if (Player_Info.instance.Mail_Current_Count - 3 < MailManager.instance.MailCount)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.104030002"), null);
				return;
			}
			this.P_PREMIUM_LUCKYBOX_IMMEDIATE_END();
		}
		this.RefreshBoxSlot();
	}

	private void P_PREMIUM_LUCKYBOX_END()
	{
		base.StartCoroutine(this.Coroutine_P_PREMIUM_LUCKYBOX_END());
	}

	private void P_PREMIUM_LUCKYBOX_IMMEDIATE_END()
	{
		base.StartCoroutine(this.Coroutine_P_PREMIUM_LUCKYBOX_IMMEDIATE_END());
	}

	/// <summary>
	/// Sends the user number, the slot position and LuckyBox + 1 as the box index; for example, a
	/// rare box with LuckyBox 1 is sent as 2. A nonzero o_result goes to the shared error handler
	/// and stops before any slot state changes.
	/// </summary>
	private IEnumerator Coroutine_P_PREMIUM_LUCKYBOX_END()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
		WebServiceFacade<Game> game = webFacade;
		CryptoFacade.serviceMethod<o_premium_luckybox_end, i_premium_luckybox_end> method = new CryptoFacade.serviceMethod<o_premium_luckybox_end, i_premium_luckybox_end>(webFacade.Service.P_PREMIUM_LUCKYBOX_END);
		CryptoFacade.encryptServiceMethod ServiceMethod_Start = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd ServiceMethod_ResponseJson = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
		i_premium_luckybox_end input = new i_premium_luckybox_end();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_luckybox_index = (int)(this.luckyBoxInfo.LuckyBox + 1);
		input.i_luckybox_pos = this.luckyBoxInfo.SlotNumber;
		CoroutineExention.Coroutine<o_premium_luckybox_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_premium_luckybox_end, i_premium_luckybox_end, Game>(game, method, ServiceMethod_Start, ServiceMethod_ResponseJson, input);
		yield return arEncrypt.coroutine;
		o_premium_luckybox_end output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_premium_luckybox_end>(output);
			yield break;
		}
		// A new list replaces the old one, so a list already given to an earlier confirm panel is
		// not altered.
		this.items = new List<LuckyBoxRewardItems>();
		this.items.Clear();
		// The reward table row is looked up with the same LuckyBox + 1 index. Each reward takes
		// SpriteName from the table entry whose SubType equals its index. When several entries
		// match, the last one wins; when none match, this loop does not set SpriteName.
		Record_LuckyBoxType luckyTable = GameKernel.GameDatabase.FindRecord("Table_LuckyBoxReward_Info", this.luckyBoxInfo.LuckyBox + 1) as Record_LuckyBoxType;
		for (int i = 0; i < output.o_reward.Length; i++)
		{
			LuckyBoxRewardItems item = new LuckyBoxRewardItems();
			item.Type = output.o_reward[i].AttachedItemJson_type;
			item.Index = output.o_reward[i].AttachedItemJson_index;
			item.Amount = output.o_reward[i].AttachedItemJson_amount;
			for (int j = 0; j < luckyTable.LuckyBoxRewardInfo.Length; j++)
			{
				if (luckyTable.LuckyBoxRewardInfo[j].SubType == output.o_reward[i].AttachedItemJson_index)
				{
					item.SpriteName = luckyTable.LuckyBoxRewardInfo[j].SpriteName;
				}
			}
			this.items.Add(item);
		}
		// Setting the remain time to now makes the countdown read zero. LuckyBox 3 then makes
		// Update pin it to MinValue.
		DateTime LoginTime = Player_Info.instance.LoginRealTime;
		this.luckyBoxInfo.LuckyBoxRemainTime = LoginTime.AddSeconds((double)Time.realtimeSinceStartup);
		this.luckyBoxInfo.LuckyBox = 3;
		// The confirm panel is shown first, then given this reward list.
		PanelRoot.Show<UIPanel_Message_LuckyBoxConfirm>().rewardItemList = this.items;
		this.UpdateTimeInfo();
		this.RefreshBoxSlot();
		yield break;
	}

	private IEnumerator Coroutine_P_PREMIUM_LUCKYBOX_IMMEDIATE_END()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
		WebServiceFacade<Game> game = webFacade;
		CryptoFacade.serviceMethod<o_premium_luckybox_immediate_end, i_premium_luckybox_immediate_end> method = new CryptoFacade.serviceMethod<o_premium_luckybox_immediate_end, i_premium_luckybox_immediate_end>(webFacade.Service.P_PREMIUM_LUCKYBOX_IMMEDIATE_END);
		CryptoFacade.encryptServiceMethod ServiceMethod_Start = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd ServiceMethod_ResponseJson = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
		i_premium_luckybox_immediate_end input = new i_premium_luckybox_immediate_end();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_luckybox_index = (int)(this.luckyBoxInfo.LuckyBox + 1);
		input.i_luckybox_pos = this.luckyBoxInfo.SlotNumber;
		CoroutineExention.Coroutine<o_premium_luckybox_immediate_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_premium_luckybox_immediate_end, i_premium_luckybox_immediate_end, Game>(game, method, ServiceMethod_Start, ServiceMethod_ResponseJson, input);
		yield return arEncrypt.coroutine;
		o_premium_luckybox_immediate_end output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_premium_luckybox_immediate_end>(output);
			yield break;
		}
		// Unlike the free path, this path also stores the key count the server returns; the reward
		// handling that follows is the same.
		Player_Info.instance.LuckyKey = (uint)output.o_current_premium_key_count;
		this.items = new List<LuckyBoxRewardItems>();
		this.items.Clear();
		Record_LuckyBoxType luckyTable = GameKernel.GameDatabase.FindRecord("Table_LuckyBoxReward_Info", this.luckyBoxInfo.LuckyBox + 1) as Record_LuckyBoxType;
		for (int i = 0; i < output.o_reward.Length; i++)
		{
			LuckyBoxRewardItems item = new LuckyBoxRewardItems();
			item.Type = output.o_reward[i].AttachedItemJson_type;
			item.Index = output.o_reward[i].AttachedItemJson_index;
			item.Amount = output.o_reward[i].AttachedItemJson_amount;
			for (int j = 0; j < luckyTable.LuckyBoxRewardInfo.Length; j++)
			{
				if (luckyTable.LuckyBoxRewardInfo[j].SubType == output.o_reward[i].AttachedItemJson_index)
				{
					item.SpriteName = luckyTable.LuckyBoxRewardInfo[j].SpriteName;
				}
			}
			this.items.Add(item);
		}
		DateTime LoginTime = Player_Info.instance.LoginRealTime;
		this.luckyBoxInfo.LuckyBoxRemainTime = LoginTime.AddSeconds((double)Time.realtimeSinceStartup);
		this.luckyBoxInfo.LuckyBox = 3;
		PanelRoot.Show<UIPanel_Message_LuckyBoxConfirm>().rewardItemList = this.items;
		this.UpdateTimeInfo();
		this.RefreshBoxSlot();
		yield break;
	}

	/// <summary>
	/// Must be called before RefreshBoxSlot or any click, since both read luckyBoxInfo without a
	/// null check.
	/// </summary>
	public void SetBoxSlot(LuckyBoxInfo boxInfo)
	{
		this.luckyBoxInfo = boxInfo;
		this.RefreshBoxSlot();
	}

	/// <summary>
	/// LuckyBox 0 or 3 shows the normal art, 1 the rare art and 2 the unique art. State 3 adds the
	/// cover and hides the timer and button. The final UpdateTimeInfo applies the countdown labels
	/// and sets slotOpen.
	/// </summary>
	public void RefreshBoxSlot()
	{
		this.Normal_SlotBox.SetActive(this.luckyBoxInfo.LuckyBox == 0 || 3 == this.luckyBoxInfo.LuckyBox);
		this.Rare_SlotBox.SetActive(1 == this.luckyBoxInfo.LuckyBox);
		this.Unique_SlotBox.SetActive(2 == this.luckyBoxInfo.LuckyBox);
		if (this.luckyBoxInfo.LuckyBox == 3)
		{
			this.Label_Cover.gameObject.SetActive(true);
			this.CoverOff.gameObject.SetActive(true);
			this.Label_RemianTime.gameObject.SetActive(false);
			this.Button_UseKey.SetActive(false);
		}
		else
		{
			this.CoverOff.gameObject.SetActive(false);
			this.Label_Cover.gameObject.SetActive(false);
			this.Label_RemianTime.gameObject.SetActive(true);
			this.Button_UseKey.SetActive(true);
		}
		this.UpdateTimeInfo();
	}
}

/*
 * Shows one lobby notice entry. A NoticeMessagePopup is assigned through NoticeMessage, and Start
 * hides the three sticker marks before calling ShowLabelMessage. ShowLabelMessage hides the entry
 * when there is no notice or the notice is outside its period. Otherwise it fills the label and
 * picks a sticker, and for some notice types it also sizes the background and marks to the label
 * height. Update scrolls scroll-type notices leftward in a loop, and isUsed tells callers whether
 * a notice was shown.
 */
using System;
using UnityEngine;

public class UIItem_LobbyPopup : MonoBehaviour
{
	public NoticeMessagePopup NoticeMessage
	{
		get
		{
			return this.m_noticeMessage;
		}
		set
		{
			this.m_noticeMessage = value;
		}
	}

	/// <summary>
	/// Overwrites any inspector value so that Set_SelfActiveOnOff always toggles this entry's own
	/// GameObject.
	/// </summary>
	private void Awake()
	{
		this.PopupObject = base.gameObject;
	}

	/// <summary>
	/// NoticeMessage must already be set when Start runs, or the entry hides itself. A notice
	/// assigned later needs another ShowLabelMessage call.
	/// </summary>
	private void Start()
	{
		this.NewMark.SetActive(false);
		this.UpdateMark.SetActive(false);
		this.EventMark.SetActive(false);
		this.ShowLabelMessage();
	}

	/// <summary>
	/// Works in two phases keyed on ismoveText. First the label's parent moves left at 0.1 units
	/// per second until the label reports isVisible. Then it keeps moving until the label is no
	/// longer visible, jumps back to local position (0, 0, -1), and the cycle restarts.
	/// </summary>
	private void Update()
	{
		if (this.m_noticeMessage != null)
		{
			if (this.m_noticeMessage.notice_typeField == NoticeManager.ePopup.ScrollNotice)
			{
				if (!this.ismoveText)
				{
					this.label_Message.transform.parent.transform.Translate(-0.1f * Time.deltaTime, 0f, 0f);
					if (this.label_Message.isVisible)
					{
						this.ismoveText = true;
					}
				}
				else
				{
					this.label_Message.transform.parent.transform.Translate(-0.1f * Time.deltaTime, 0f, 0f);
					if (!this.label_Message.isVisible)
					{
						this.label_Message.transform.parent.transform.localPosition = -Vector3.forward;
						this.ismoveText = false;
					}
				}
			}
		}
	}

	private void OnDestroy()
	{
		this.PopupObject = null;
		this.label_Message = null;
		this.NewMark = null;
		this.UpdateMark = null;
		this.EventMark = null;
		this.BackGround = null;
		this.m_noticeMessage = null;
	}

	public void ShowLabelMessage()
	{
		if (this.m_noticeMessage != null)
		{
			// The period is checked only when use_periodField is 1, and both bounds count as
			// inside. Outside the period the entry hides and returns without touching isUsed.
			if (this.m_noticeMessage.use_periodField == 1u)
			{
				this.startTime = this.m_noticeMessage.start_timeField;
				this.EndTime = this.m_noticeMessage.end_timeField;
				if (this.startTime > Player_Info.instance._serverDateTime.GetServerDateTime() || this.EndTime < Player_Info.instance._serverDateTime.GetServerDateTime())
				{
					this.Set_SelfActiveOnOff(false);
					return;
				}
			}
			switch (this.m_noticeMessage.notice_typeField)
			{
			case NoticeManager.ePopup.ScrollNotice:
				// Newlines become spaces so the scrolling text stays on one line.
				this.label_Message.text = this.m_noticeMessage.messageField.Replace("\n", " ");
				this.Set_PanelSticker(this.m_noticeMessage.notice_TypeSticker);
				break;
			case NoticeManager.ePopup.Stamina:
			case NoticeManager.ePopup.Gem:
			case NoticeManager.ePopup.Gold:
			case NoticeManager.ePopup.SpecialEvent:
			case NoticeManager.ePopup.Mail:
			case NoticeManager.ePopup.PremiumShop:
				this.label_Message.text = this.m_noticeMessage.messageField;
				this.Set_PanelSticker(this.m_noticeMessage.notice_TypeSticker);
				// The width is fixed at 140 and the height is 20 per unit of relativeSize.y plus
				// 16. For example, a relativeSize.y of 2 gives 56.
				this.BackGround.transform.localScale = new Vector3(140f, 20f * this.label_Message.relativeSize.y + 16f);
				break;
			case NoticeManager.ePopup.NorneaEvent:
			case NoticeManager.ePopup.LuckyBoxShop:
			case NoticeManager.ePopup.FridayShop:
			case NoticeManager.ePopup.EventStore:
			case NoticeManager.ePopup.Mileage:
				// These types keep the background size the entry already has.
				this.label_Message.text = this.m_noticeMessage.messageField;
				this.Set_PanelSticker(this.m_noticeMessage.notice_TypeSticker);
				break;
			case NoticeManager.ePopup.TeamSetting:
			case NoticeManager.ePopup.ItemSetting:
			case NoticeManager.ePopup.RuneSetting:
			case NoticeManager.ePopup.LuckyBoxSetting:
			case NoticeManager.ePopup.Book:
			case NoticeManager.ePopup.HeroBook:
			case NoticeManager.ePopup.RuneBook:
			case NoticeManager.ePopup.Friend:
			case NoticeManager.ePopup.Guild:
			case NoticeManager.ePopup.Quest:
			case NoticeManager.ePopup.Shop:
			case NoticeManager.ePopup.ChallengeMode:
			case NoticeManager.ePopup.StoryMode:
			case NoticeManager.ePopup.GrowthPocket:
			case NoticeManager.ePopup.Practice:
			case NoticeManager.ePopup.HallOfHero:
			case NoticeManager.ePopup.NorneaQuest:
				this.label_Message.text = this.m_noticeMessage.messageField;
				this.Set_PanelSticker(this.m_noticeMessage.notice_TypeSticker);
				this.BackGround.transform.localScale = new Vector3(140f, 20f * this.label_Message.relativeSize.y + 16f);
				// The marks follow the background's growth. A relativeSize.y of 2 places them at y
				// 117.
				this.NewMark.transform.SetLocalY(77f + 20f * this.label_Message.relativeSize.y);
				this.UpdateMark.transform.SetLocalY(77f + 20f * this.label_Message.relativeSize.y);
				this.EventMark.transform.SetLocalY(77f + 20f * this.label_Message.relativeSize.y);
				break;
			}
			// Notice types not listed above leave the label text as it was, but they still mark
			// the entry as used.
			this.isUsed = true;
		}
		else
		{
			// With no notice, the entry hides and reports itself as unused.
			this.Set_SelfActiveOnOff(false);
			this.isUsed = false;
		}
	}

	public void Set_SelfActiveOnOff(bool bActive)
	{
		this.PopupObject.SetActive(bActive);
	}

	/// <summary>
	/// Each known sticker leaves exactly one mark on, or none for None. Any other value leaves the
	/// marks as they are.
	/// </summary>
	public void Set_PanelSticker(NoticeManager.ePopupSticker sticker)
	{
		switch (sticker)
		{
		case NoticeManager.ePopupSticker.None:
			this.NewMark.SetActive(false);
			this.UpdateMark.SetActive(false);
			this.EventMark.SetActive(false);
			break;
		case NoticeManager.ePopupSticker.Update:
			this.NewMark.SetActive(false);
			this.UpdateMark.SetActive(true);
			this.EventMark.SetActive(false);
			break;
		case NoticeManager.ePopupSticker.New:
			this.NewMark.SetActive(true);
			this.UpdateMark.SetActive(false);
			this.EventMark.SetActive(false);
			break;
		case NoticeManager.ePopupSticker.Event:
			this.NewMark.SetActive(false);
			this.UpdateMark.SetActive(false);
			this.EventMark.SetActive(true);
			break;
		}
	}

	public GameObject PopupObject;

	public UILabel label_Message;

	public GameObject NewMark;

	public GameObject UpdateMark;

	public GameObject EventMark;

	public GameObject BackGround;

	/// <summary>
	/// Copies of the notice period, written only when use_periodField is 1.
	/// </summary>
	private DateTime startTime = DateTime.MinValue;

	private DateTime EndTime = DateTime.MinValue;

	private bool ismoveText;

	public bool isUsed;

	private NoticeMessagePopup m_noticeMessage;
}

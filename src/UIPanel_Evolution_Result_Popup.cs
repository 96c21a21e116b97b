/*
 * Shows the outcome of a hero evolution and offers a paid retry. Assigning heroInfo drives the
 * display: it swaps the preview avatar, writes the level and name, and uses a console switch and
 * the retry price to decide whether the gem and ticket retry buttons appear. Awake registers the
 * panel and stacks onClose as its undo command, so backing out tears down the same preview state
 * as the OK button, minus the quest update. Each retry button checks the player's balance, records
 * the payment kind on UIPanel_Evolution, then opens a confirmation whose callback,
 * OnRandomEvolution, hands the retry to that panel.
 */
using GameKernel;
using System;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution_Result_Popup", "Anchor_Center")]
public class UIPanel_Evolution_Result_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
	public UIClassIcon classIcon;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	public GameObject Button_ok;
	public GameObject Button_ReEvolution;
	public GameObject Button_ReEvolution_Ticket;
	public UILabel Label_Price;
	public GameObject targetTexture;
	private HeroInfo m_heroInfo;
	/// <summary>
	/// Only ever set to true inside this class, so once a zero price or an outside caller sets it,
	/// the retry buttons stay hidden on later UpdateHeroInfo calls.
	/// </summary>
	private bool noMoreRandomEvolution;
	private bool isRandomEvolutionUseGem = true;
	/// <summary>
	/// The setter redraws at once, so the serialized references must already be wired; assigning
	/// null stores it but leaves the last drawn hero on screen.
	/// </summary>
	public HeroInfo heroInfo
	{
		get
		{
			return this.m_heroInfo;
		}
		set
		{
			this.m_heroInfo = value;
			this.UpdateHeroInfo();
		}
	}
	public bool NoMoreRandomEvolution
	{
		get
		{
			return this.noMoreRandomEvolution;
		}
		set
		{
			this.noMoreRandomEvolution = value;
		}
	}
	public bool IsRandomEvolutionUseGem
	{
		get
		{
			return this.isRandomEvolutionUseGem;
		}
		set
		{
			this.isRandomEvolutionUseGem = value;
		}
	}
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Evolution_Result_Popup>(this, null);
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(this.onClose), false);
	}
	private void OnDestroy()
	{
		this.label_LvnName = null;
		this.label_HeroViewStrengthen = null;
		this.classIcon = null;
		this.FxTrans = null;
		this.FxPrefab = null;
		this.UIFx = null;
		this.Button_ok = null;
		this.Button_ReEvolution = null;
		this.Button_ReEvolution_Ticket = null;
		this.Label_Price = null;
		this.targetTexture = null;
		this.m_heroInfo = null;
	}
	private void onClose()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		this.targetTexture.SetActive(false);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
		CRMManager.instance.ShowPopupShop();
		PanelRoot.Hide(this);
	}
	private void Start()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		this.UIFx.SetActive(true);
		GameObject gameObject = UnityEngine.Object.Instantiate(this.FxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject;
		// Parenting after Instantiate ties the spawned effect to FxTrans in the hierarchy while
		// Unity keeps the world position it was spawned at.
		gameObject.transform.parent = this.FxTrans.transform;
		AudioManager.instance.PlayOneShot(AudioManager.eSource.ForegroundEffect, "enchant_success_good", true);
	}
	private void UpdateHeroInfo()
	{
		if (this.m_heroInfo == null)
		{
			return;
		}
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(this.m_heroInfo);
		this.targetTexture.SetActive(true);
		this.classIcon.SetHeroClass(this.m_heroInfo.recordHeroInfo, 0);
		this.label_LvnName.text = string.Concat(new string[]
		{
			"[ffff00]Lv.",
			this.m_heroInfo.lv.ToString(),
			"[-] ",
			this.m_heroInfo.Name
		});
		this.label_HeroViewStrengthen.text = string.Empty;
		// Random retry is offered only when this console value equals exactly 1; any other value
		// hides both retry buttons and centers OK.
		if (ConsoleValue.Find("Evolution.Random.Open") == 1f)
		{
			// The price comes from UIPanel_Evolution for its current start class and phase, so
			// that panel must be registered; a price of 0 is taken to mean no retry is left.
			int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);
			if (evolutionRendomPrice == 0)
			{
				this.noMoreRandomEvolution = true;
			}
			if (this.noMoreRandomEvolution)
			{
				this.Button_ReEvolution.SetActive(false);
				this.Button_ReEvolution_Ticket.SetActive(false);
				// Moving OK to x = 0 while keeping y and z centers it once the retry buttons are
				// hidden.
				this.Button_ok.transform.localPosition = new Vector3(0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
			}
			else
			{
				this.Button_ReEvolution.SetActive(true);
				this.Button_ReEvolution_Ticket.SetActive(true);
				this.Label_Price.text = evolutionRendomPrice.ToString();
			}
		}
		else
		{
			this.Button_ReEvolution.SetActive(false);
			this.Button_ReEvolution_Ticket.SetActive(false);
			this.Button_ok.transform.localPosition = new Vector3(0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
		}
	}
	private void OnClick_Button_Close()
	{
		// A false from TryLock drops the tap; every click handler here starts with the same 0.4f
		// gate.
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// Same teardown as onClose, plus the quest refresh that the undo path does not run.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		this.targetTexture.SetActive(false);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
		CRMManager.instance.ShowPopupShop();
		QuestManager.instance.GetHero_QuestUpdate();
		PanelRoot.Hide(this);
	}
	private void OnClick_Button_RetryByGem()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);
		// Gem is widened through ulong to long so the unsigned balance compares with the int price
		// without sign trouble; for example, 50 gems against a price of 80 opens the buy-gems
		// prompt instead.
		if ((long)((ulong)Player_Info.instance.Gem) < (long)evolutionRendomPrice)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), new UIPanel_Message_YesNo.on_Callback(this.OnOpenGemShop), null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomWanning"), evolutionRendomPrice);
		// The flag is stored on UIPanel_Evolution because OnRandomEvolution reads it back from
		// there when the dialog's callback fires.
		PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = true;
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, evolutionRendomPrice, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnRandomEvolution), null, string.Empty, string.Empty);
	}
	private void OnClick_Button_RetryByTicket()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// With zero tickets only an informational confirm appears and no retry dialog is opened.
		if (1u > Player_Info.instance.RandomEvolutionTicket)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketNotOwnConfirm"), null);
			return;
		}
		string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketWanning"), new object[0]);
		PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = false;
		PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, 0, UIPanel_Message_YesNo_UseGoods.Type.eRandomEvolutionTicket, new UIPanel_Message_YesNo_UseGoods.on_Callback(this.OnRandomEvolution), null, string.Empty, string.Empty);
	}
	private void OnRandomEvolution()
	{
		// Passes the current hero and whichever payment kind the last retry button recorded, then
		// hides this result panel.
		PanelRoot.Get<UIPanel_Evolution>().OnEvolution_RETRY(this.m_heroInfo, PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem);
		PanelRoot.Hide(this);
	}
	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
}

/*
 * Shows a hero's level, enchant, class icon, sell price and avatar, and sells the hero through the
 * game server. Assigning heroInfo redraws the panel, and null is ignored. Pressing sell asks for
 * confirmation when the hero still holds runes or equipped items; otherwise it goes straight to
 * Coroutine_P_CHARACTER_DELETE. That coroutine sends an encrypted delete request and sets gold
 * from the server's returned total. It then advances sale quests and reports the gold gained.
 * Last, HeroSellOK removes the hero locally and closes through the cancel path, which destroys the
 * avatar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroSell_Popup", "Anchor_Center")]
public class UIPanel_HeroSell_Popup : MonoBehaviour 
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
	public UILabel label_HeroSellPrice;
	public UIClassIcon classIcon;
	public GameObject targetTexture;

	private HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		get
		{
			return m_heroInfo;
		}
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel<UIPanel_HeroSell_Popup>(this);
	}
	
	void OnDestroy()
	{ 
		label_LvnName = null;
		label_HeroViewStrengthen = null;
		label_HeroSellPrice = null;
		classIcon = null;
		targetTexture = null;
		
		m_heroInfo = null;
	}

	int GetSellPrice(int i_Index)
	{
		// Reads the sell price from the price record at the given index, and returns 0 when the
		// record is missing.
		Record_Hero_Price_Info record =  (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Index);
		if (null != record)
		{
			return record.SellPrice;
		}
		
		return 0;
	}
	
	private void UpdateHeroInfo()
	{
		if (m_heroInfo == null)
		{
			return;
		}
		
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		
		targetTexture.SetActive(true);
			classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString()	+ "[-] " + ((m_heroInfo.Name));
		
		// An enchant level of 0 shows nothing. Any other value shows "+" followed by the level,
		// for example "+5".
		if (0 == m_heroInfo.enchant_lv)
		{
			label_HeroViewStrengthen.text = string.Empty;
		}
		else
		{
			label_HeroViewStrengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		// The price shown comes from the record named by the hero description's SellPriceIndex.
		label_HeroSellPrice.text = GetSellPrice(m_heroInfo.recordHeroInfo.HeroDescInfo.SellPriceIndex).ToString();
	}
	
	void OnClick_Button_Cancel()
	{
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);

		PanelRoot.Hide(this);
	}
	
	void OnClick_Button_Sell()
	{
		// Ignores taps while the 0.4-second touch lock is held.
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		// Selling a hero that still carries runes or equipment first needs a Yes in the
		// confirmation dialog. No does nothing.
		if (m_heroInfo.RuneCount() > 0 || m_heroInfo.EquipItemCount() > 0)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.RuneMaterialHero"), OnSell, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
			StartCoroutine(Coroutine_P_CHARACTER_DELETE());
	}

	void OnSell()
	{
		StartCoroutine(Coroutine_P_CHARACTER_DELETE());
	}
	void HeroSellOK()
	{
		if (m_heroInfo == null)
		{
			return;
		}
		// Clears the hero's selection flags and removes it from the player's list and the
		// inventory panel. The cancel path then destroys the avatar and hides this panel.
		m_heroInfo.selected = false;
		m_heroInfo.choiced = false;
		Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);
		PanelRoot.Get<UIPanel_Inventory>().RemovedHero(m_heroInfo);

		OnClick_Button_Cancel();	
	}

	public IEnumerator Coroutine_P_CHARACTER_DELETE()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		// The service call carries the shared crypto header.
		webFacade.Service.EShdValue = CryptoFacade._header;

		List<del_char_req> list_del_char = new List<del_char_req>();

		// The request holds a single entry with the hero's number, index and class, cast to a
		// byte.
		list_del_char.Add(new del_char_req() 
		{ 
			char_no = m_heroInfo.char_no, 
			char_index = m_heroInfo.index,
			char_grade = (byte)m_heroInfo.Class,
		});

		CoroutineExention.Coroutine<o_character_delete> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_delete,i_character_delete,Game>(webFacade,webFacade.Service.P_CHARACTER_DELETE,
		                                                                                                                                          webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
		                                                                                                                                          new i_character_delete()
		{
			i_user_no= Player_Info.instance.User_no,
			del_char = list_del_char.ToArray(),
		} );
		
		// Waits until the encrypted call has a response.
		yield return arEncrypt.coroutine;

		o_character_delete output = arEncrypt.Value;

		// A non-zero result goes to the shared error handler and stops the sale, so no local state
		// changes.
		if (output.o_result != 0)
		{
			int code = output.o_result; // break point for result code

			yield return  RootScript.HandleLogicErrorWebService<o_character_delete>(output);
			yield break;                  
		} 

		// The gain is measured before the local total is overwritten. For example, a server total
		// of 1500 against a local 1000 reports 500.
		long gold = output.o_current_money- Player_Info.instance.Gold;
		Player_Info.instance.Gold = output.o_current_money;

		int[] questArgs = new int[] { 1, 0 };
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.hero_sell, questArgs);
		// Both regular and daily hero-sale quest progress get the same arguments and are flushed
		// before the notice appears.
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.hero_sell, questArgs);
		yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

		string msg = string.Format(LocaleString.Find("Lobby.Format.Received.Gold"), gold);
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null, false);

		HeroSellOK();
	}
}

/*
 * Runs the guild-creation form: a name, an introduction, a free-join choice, and a mark made of an
 * icon index and a background index picked from two scrolling grids. initialize resets the form,
 * shows the creation price, builds each grid only if it is empty, and then reveals the form. The
 * name must pass local checks and then a server check, which sets DuplicationCheck, and submitting
 * the name field clears that flag again. OnClick_GuildFoundation validates the form and asks for
 * confirmation. Coroutine_CreateGuild then sends the request, while CreatingGuild blocks a second
 * request.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIGuild_Foundation : MonoBehaviour
{
	public GameObject GuildIcon_Creat;

	public GameObject GuildInfo_Creat;

	public UITextureFromAssetBundle GuildMarkIcon;

	public UITextureFromAssetBundle GuildMarkBack;

	public UIInput Input_GuildName;

	public UIInput Input_Introduction;

	public UICheckbox Checkbox_FreeJoin_On;

	public UILabel Label_Foundation_Price;

	/// <summary>
	/// Zero means no mark has been chosen. Grid items are numbered from 1, and creation is refused
	/// while either index is 0.
	/// </summary>
	private int GuildMarkIconIndex;

	private int GuildMarkBackIndex;

	/// <summary>
	/// Set only when the server name check returns success. ResetGuildInfo clears it, and so does
	/// every submit of the name field.
	/// </summary>
	private bool DuplicationCheck;

	/// <summary>
	/// True while a create request is running, which keeps the confirmation dialog from being
	/// offered again until the request ends.
	/// </summary>
	private bool CreatingGuild;

	/// <summary>
	/// Sent as needAcceptConfirm in the create request: true sends 0 and false sends 1.
	/// </summary>
	private bool FreeJoin = true;

	public GameObject DragPanel_GuildMarkIcon;

	public GameObject Grid_GuildMarkIcon;

	public GameObject Prefab_GuildMarkIcon;

	public GameObject Panel_Frame_GuildMark;

	public GameObject DragPanel_GuildMarkIconBack;

	public GameObject Grid_GuildMarkIconBack;

	public GameObject Prefab_GuildMarkIconBack;

	public GameObject Panel_Frame_GuildMarkBack;

	private void OnDestroy()
	{
		GuildIcon_Creat = null;
		GuildInfo_Creat = null;
		GuildMarkIcon = null;
		GuildMarkBack = null;
		Input_GuildName = null;
		Input_Introduction = null;
		Checkbox_FreeJoin_On = null;
		Label_Foundation_Price = null;
		DragPanel_GuildMarkIcon = null;
		Grid_GuildMarkIcon = null;
		Prefab_GuildMarkIcon = null;
		Panel_Frame_GuildMark = null;
		DragPanel_GuildMarkIconBack = null;
		Grid_GuildMarkIconBack = null;
		Prefab_GuildMarkIconBack = null;
		Panel_Frame_GuildMarkBack = null;
	}

	public void initialize()
	{
		StartCoroutine(Coroutine_initialize());
	}

	/// <summary>
	/// On later opens the existing grid items are kept, and only their selection and scroll
	/// position are reset.
	/// </summary>
	private IEnumerator Coroutine_initialize()
	{
		ResetGuildInfo();
		// The price comes from record key 1. If that record is missing, the label keeps its old
		// text. The #,0 format groups thousands, so 1500000 shows as 1,500,000.
		Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", (object)1) as Record_ClanConfiguration;
		if (record != null)
		{
			Label_Foundation_Price.text = $"{record.CreateMoney.Value:#,0}";
		}
		if (0 < Grid_GuildMarkIcon.transform.childCount)
		{
			ClearAllGuildIconSelect(true);
		}
		else
		{
			yield return StartCoroutine(Coroutine_ReFreshGuildMarkIconList());
		}
		if (0 < Grid_GuildMarkIconBack.transform.childCount)
		{
			ClearAllGuildIconBackSelect(true);
		}
		else
		{
			yield return StartCoroutine(Coroutine_ReFreshGuildMarkIconBackList());
		}
		// The form panels are shown only after both grids are ready.
		if (!GuildIcon_Creat.activeSelf)
		{
			GuildIcon_Creat.SetActive(true);
		}
		if (!GuildInfo_Creat.activeSelf)
		{
			GuildInfo_Creat.SetActive(true);
		}
	}

	private void ResetGuildInfo()
	{
		GuildMarkRefresh();
		Checkbox_FreeJoin_On.isChecked = true;
		FreeJoin = true;
		DuplicationCheck = false;
		Input_GuildName.text = string.Empty;
		// The introduction starts with default locale text, so the empty-introduction check passes
		// unless the user clears the field.
		Input_Introduction.text = LocaleString.Find("Lobby.Guild.Introduction.Default");
		CreatingGuild = false;
	}

	/// <summary>
	/// Both indexes go back to 0 and both previews are hidden, so a new mark must be picked before
	/// creation.
	/// </summary>
	private void GuildMarkRefresh()
	{
		GuildMarkIconIndex = 0;
		GuildMarkBackIndex = 0;
		GuildMarkIcon.gameObject.SetActive(false);
		GuildMarkBack.gameObject.SetActive(false);
	}

	/// <summary>
	/// Resets the indexes, the previews and the highlights and scroll positions of both grids
	/// together, so the previews and grid selections agree.
	/// </summary>
	public void OnClick_GuildMarkRefresh()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			GuildMarkRefresh();
			ClearAllGuildIconSelect(true);
			ClearAllGuildIconBackSelect(true);
		}
	}

	/// <summary>
	/// Only the activating call is acted on. The deactivating call from the other radio button is
	/// ignored, so FreeJoin is not overwritten.
	/// </summary>
	private void OnClick_Radio_FreeJoin_OK(bool isActive)
	{
		if (isActive)
		{
			FreeJoin = true;
		}
	}

	private void OnClick_Radio_FreeJoin_Not(bool isActive)
	{
		if (isActive)
		{
			FreeJoin = false;
		}
	}

	/// <summary>
	/// The checks run in a fixed order, and only the first one that fails shows its message: name,
	/// introduction, icon, background, server name check, gold, then whether a request is already
	/// running.
	/// </summary>
	private void OnClick_GuildFoundation()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (string.IsNullOrEmpty(Input_GuildName.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"), null);
		}
		else if (string.IsNullOrEmpty(Input_Introduction.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Input"), null);
		}
		else if (GuildMarkIconIndex == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.MarkIcon.set"), null);
		}
		else if (GuildMarkBackIndex == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.MarkBack.set"), null);
		}
		else if (!DuplicationCheck)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Overlap.message"), null);
		}
		else if (10000 > Player_Info.instance.Gold)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.GoldNotEnought"), null);
		}
		else if (!CreatingGuild)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Apply"), new UIPanel_Message_YesNo.on_Callback(OnCreateGuild), null, string.Empty, string.Empty);
		}
	}

	private void OnCreateGuild()
	{
		StartCoroutine(Coroutine_CreateGuild());
	}

	/// <summary>
	/// CreatingGuild is set before the request and cleared on every outcome. A failed read shows an
	/// error. A successful read with the player now in a guild switches to the guild info panel. A
	/// successful read with no guild joined leaves the form open with no message.
	/// </summary>
	private IEnumerator Coroutine_CreateGuild()
	{
		CreatingGuild = true;
		byte needAcceptConfirm = 1;
		if (FreeJoin)
		{
			needAcceptConfirm = 0;
		}
		yield return StartCoroutine(GuildManager.instance.Coroutine_CreateGuild(Input_GuildName.text, GuildMarkIconIndex, GuildMarkBackIndex, Input_Introduction.text, needAcceptConfirm));
		if (!GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Fail"), null);
			CreatingGuild = false;
		}
		else if (GuildManager.instance.guildBaseInfo.joined_Guild)
		{
			CreatingGuild = false;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Succes"), null);
			PanelRoot.Show<UIPanel_Guild_Info>();
			PanelRoot.Hide<UIPanel_Guild>();
		}
		else
		{
			CreatingGuild = false;
		}
	}

	/// <summary>
	/// Does nothing if the current name has already passed. Otherwise it applies the same local
	/// rules as OnSubmit_GuildName before asking the server, and each rejection clears the name
	/// field.
	/// </summary>
	private void OnClick_GuildName_DuplicationCheck()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (DuplicationCheck)
		{
			return;
		}
		if (string.IsNullOrEmpty(Input_GuildName.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"), null);
			return;
		}
		if (string.IsNullOrEmpty(Input_GuildName.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"), null);
			return;
		}
		// The limit is 9 characters: a 10-character name is rejected.
		if (Input_GuildName.text.Length > 9)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		int num = Input_GuildName.text.IndexOf(" ");
		if (num != -1)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		num = Input_GuildName.text.IndexOf("|");
		if (num != -1)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		string text = LocaleString.Find("System.Patch.InputNicNameCompare");
		string text2 = text;
		// Every character of the InputNicNameCompare locale string counts as forbidden, and the
		// name is rejected at the first one it contains.
		for (int i = 0; i < text2.Length; i++)
		{
			char value = text2[i];
			num = Input_GuildName.text.IndexOf(value);
			if (num != -1)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"), null);
				Input_GuildName.text = string.Empty;
				return;
			}
		}
		if (SlangFilter.instance.IsFiltered(Input_GuildName.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"), null);
			Input_GuildName.text = string.Empty;
		}
		else
		{
			StartCoroutine(Coroutine_Clan_Name_Check(Input_GuildName.text));
		}
	}

	/// <summary>
	/// Sends the user number and the name through CryptoFacade's encrypted service call and waits
	/// for the reply. An o_result of 0 means the name can be used. Two specific result codes show
	/// the slang and duplication messages, and any other nonzero code is passed to
	/// RootScript.HandleLogicErrorWebService.
	/// </summary>
	private IEnumerator Coroutine_Clan_Name_Check(string i_GuildName)
	{
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_clan_name_check> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_name_check, i_clan_name_check, Clan>(webFacade, new CryptoFacade.serviceMethod<o_clan_name_check, i_clan_name_check>(webFacade.Service.P_CLAN_NAME_CHECK), new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW), new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW), new i_clan_name_check
		{
			i_user_no = Player_Info.instance.User_no,
			i_clan_name = i_GuildName
		});
		yield return arEncrypt.coroutine;
		o_clan_name_check output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 109040001:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"), null);
				break;
			case 250220002:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameDuplication"), null);
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
			}
		}
		else
		{
			DuplicationCheck = true;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Enable"), null);
		}
	}

	/// <summary>
	/// Clears DuplicationCheck first, so any name that is changed must be checked again. It then
	/// applies the length, space, '|', forbidden-character and slang rules, and clears the field on
	/// failure. Empty input shows a message but leaves the field as it is.
	/// </summary>
	private void OnSubmit_GuildName(string i_inputString)
	{
		DuplicationCheck = false;
		if (string.IsNullOrEmpty(i_inputString))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"), null);
			return;
		}
		if (i_inputString.Length > 9)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		int num = i_inputString.IndexOf(" ");
		if (num != -1)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		num = i_inputString.IndexOf("|");
		if (num != -1)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"), null);
			Input_GuildName.text = string.Empty;
			return;
		}
		string text = LocaleString.Find("System.Patch.InputNicNameCompare");
		string text2 = text;
		for (int i = 0; i < text2.Length; i++)
		{
			char value = text2[i];
			num = i_inputString.IndexOf(value);
			if (num != -1)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"), null);
				Input_GuildName.text = string.Empty;
				return;
			}
		}
		if (SlangFilter.instance.IsFiltered(i_inputString))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"), null);
			Input_GuildName.text = string.Empty;
		}
		else
		{
			// Only input that passed every rule is written back into the field.
			Input_GuildName.text = i_inputString;
		}
	}

	private void OnClick_Introduction_ModifyButton()
	{
		Input_Introduction.selected = true;
	}

	/// <summary>
	/// Empty input is ignored. More than 50 characters shows a warning and leaves the typed text in
	/// place. Otherwise, filtered words are replaced with '*' instead of being rejected.
	/// </summary>
	private void OnSubmit_Introduction(string i_inputString)
	{
		if (!string.IsNullOrEmpty(i_inputString))
		{
			if (i_inputString.Length > 50)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Wanning"), null);
				return;
			}
			string text = SlangFilter.instance.ReplaceFiltered(i_inputString, '*');
			Input_Introduction.text = text;
		}
	}

	/// <summary>
	/// The index is also the preview's sprite name, so index 7 shows sprite "7". The preview
	/// becomes visible on the first pick.
	/// </summary>
	public void OnSelectGuildIcon(int i_Index)
	{
		GuildMarkIconIndex = i_Index;
		GuildMarkIcon.spriteName = GuildMarkIconIndex.ToString();
		if (!GuildMarkIcon.gameObject.activeSelf)
		{
			GuildMarkIcon.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Works the same way as OnSelectGuildIcon, but for the background index and its preview.
	/// </summary>
	public void OnSelectGuildIconBack(int i_Index)
	{
		GuildMarkBackIndex = i_Index;
		GuildMarkBack.spriteName = GuildMarkBackIndex.ToString();
		if (!GuildMarkBack.gameObject.activeSelf)
		{
			GuildMarkBack.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Only active children that have a UIItem_GuildMark are cleared. The scroll reset happens only
	/// when the grid has children.
	/// </summary>
	public void ClearAllGuildIconSelect(bool i_bResetPosition = false)
	{
		int childCount = Grid_GuildMarkIcon.transform.childCount;
		if (childCount > 0)
		{
			for (int i = 0; i < childCount; i++)
			{
				Transform child = Grid_GuildMarkIcon.transform.GetChild(i);
				if (!(child == null))
				{
					GameObject gameObject = child.gameObject;
					if (!(gameObject == null) && gameObject.activeSelf)
					{
						UIItem_GuildMark component = gameObject.GetComponent<UIItem_GuildMark>();
						if (null != component)
						{
							component.IsSelected = false;
							component.UpdateSelectState();
						}
					}
				}
			}
			if (i_bResetPosition)
			{
				DragPanel_GuildMarkIcon.GetComponent<UIDraggablePanel>().ResetPosition();
			}
		}
	}

	/// <summary>
	/// Works the same way as ClearAllGuildIconSelect, but for the background grid.
	/// </summary>
	public void ClearAllGuildIconBackSelect(bool i_bResetPosition = false)
	{
		int childCount = Grid_GuildMarkIconBack.transform.childCount;
		if (childCount > 0)
		{
			for (int i = 0; i < childCount; i++)
			{
				Transform child = Grid_GuildMarkIconBack.transform.GetChild(i);
				if (!(child == null))
				{
					GameObject gameObject = child.gameObject;
					if (!(gameObject == null) && gameObject.activeSelf)
					{
						UIItem_GuildMark component = gameObject.GetComponent<UIItem_GuildMark>();
						if (null != component)
						{
							component.IsSelected = false;
							component.UpdateSelectState();
						}
					}
				}
			}
			if (i_bResetPosition)
			{
				DragPanel_GuildMarkIconBack.GetComponent<UIDraggablePanel>().ResetPosition();
			}
		}
	}

	/// <summary>
	/// Deletion finishes before the new items are added, and the frame is shown once the list is
	/// rebuilt.
	/// </summary>
	private IEnumerator Coroutine_ReFreshGuildMarkIconList()
	{
		yield return StartCoroutine(Coroutine_DeleteAllGuildMarkIconList());
		yield return StartCoroutine(Coroutine_AddGuildMarkIconList());
		Panel_Frame_GuildMark.SetActive(true);
	}

	/// <summary>
	/// Creates GuildIconCount items numbered from 1, so a count of 3 gives indexes 1, 2 and 3,
	/// which fits the rule that 0 means none. widgetsAreStatic is turned off while children are
	/// added and restored after Refresh. The body runs without pausing.
	/// </summary>
	private IEnumerator Coroutine_AddGuildMarkIconList()
	{
		UIPanel panelParents = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIcon);
		bool widgetsAreStatic = panelParents.widgetsAreStatic;
		panelParents.widgetsAreStatic = false;
		int guildIconCount = 0;
		guildIconCount = (int)ConsoleValue.Find("GuildIconCount");
		int i = 1;
		while (i <= guildIconCount)
		{
			GameObject newChild = NGUITools.AddChild(Grid_GuildMarkIcon, Prefab_GuildMarkIcon);
			UIItem_GuildMark itemInfo = newChild.GetComponent<UIItem_GuildMark>();
			itemInfo.IconIndex = i;
			itemInfo.IsSelected = false;
			itemInfo.UpdateInfo();
			i++;
		}
		Grid_GuildMarkIcon.GetComponent<UIGrid>().Reposition();
		DragPanel_GuildMarkIcon.GetComponent<UIDraggablePanel>().ResetPosition();
		panelParents.Refresh();
		panelParents.widgetsAreStatic = widgetsAreStatic;
		yield break;
	}

	/// <summary>
	/// Destroys children from last to first, so the lower indexes of GetChild stay valid as the
	/// list shrinks, and then detaches anything still attached.
	/// </summary>
	private IEnumerator Coroutine_DeleteAllGuildMarkIconList()
	{
		int childCount = Grid_GuildMarkIcon.transform.childCount;
		if (childCount > 0)
		{
			UIPanel panelParents = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIcon);
			bool widgetsAreStatic = panelParents.widgetsAreStatic;
			panelParents.widgetsAreStatic = false;
			for (int i = childCount - 1; i >= 0; i--)
			{
				Transform childTransform = Grid_GuildMarkIcon.transform.GetChild(i);
				if (!(childTransform == null))
				{
					GameObject child = childTransform.gameObject;
					if (!(child == null))
					{
						NGUITools.DestroyImmediate(child);
					}
				}
			}
			Grid_GuildMarkIcon.transform.DetachChildren();
			panelParents.widgetsAreStatic = widgetsAreStatic;
		}
		yield break;
	}

	/// <summary>
	/// Builds the background list in the same order as the icon list: delete, add, then show the
	/// frame.
	/// </summary>
	private IEnumerator Coroutine_ReFreshGuildMarkIconBackList()
	{
		yield return StartCoroutine(Coroutine_DeleteAllGuildMarkIconBackList());
		yield return StartCoroutine(Coroutine_AddGuildMarkIconBackList());
		Panel_Frame_GuildMarkBack.SetActive(true);
	}

	/// <summary>
	/// Builds the background grid from the same GuildIconCount value, so both grids have the same
	/// number of items.
	/// </summary>
	private IEnumerator Coroutine_AddGuildMarkIconBackList()
	{
		UIPanel panelParents = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIconBack);
		bool widgetsAreStatic = panelParents.widgetsAreStatic;
		panelParents.widgetsAreStatic = false;
		int guildIconCount = 0;
		guildIconCount = (int)ConsoleValue.Find("GuildIconCount");
		int i = 1;
		while (i <= guildIconCount)
		{
			GameObject newChild = NGUITools.AddChild(Grid_GuildMarkIconBack, Prefab_GuildMarkIconBack);
			UIItem_GuildMark itemInfo = newChild.GetComponent<UIItem_GuildMark>();
			itemInfo.IconIndex = i;
			itemInfo.IsSelected = false;
			itemInfo.UpdateInfo();
			i++;
		}
		Grid_GuildMarkIconBack.GetComponent<UIGrid>().Reposition();
		DragPanel_GuildMarkIconBack.GetComponent<UIDraggablePanel>().ResetPosition();
		panelParents.Refresh();
		panelParents.widgetsAreStatic = widgetsAreStatic;
		yield break;
	}

	/// <summary>
	/// Uses the same reverse-order deletion as the icon grid, but on the background grid and its
	/// panel.
	/// </summary>
	private IEnumerator Coroutine_DeleteAllGuildMarkIconBackList()
	{
		int childCount = Grid_GuildMarkIconBack.transform.childCount;
		if (childCount > 0)
		{
			UIPanel panelParents = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIconBack);
			bool widgetsAreStatic = panelParents.widgetsAreStatic;
			panelParents.widgetsAreStatic = false;
			for (int i = childCount - 1; i >= 0; i--)
			{
				Transform childTransform = Grid_GuildMarkIconBack.transform.GetChild(i);
				if (!(childTransform == null))
				{
					GameObject child = childTransform.gameObject;
					if (!(child == null))
					{
						NGUITools.DestroyImmediate(child);
					}
				}
			}
			Grid_GuildMarkIconBack.transform.DetachChildren();
			panelParents.widgetsAreStatic = widgetsAreStatic;
		}
		yield break;
	}
}

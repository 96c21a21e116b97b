/*
 * Lets a guild member pick guild skill buffs into a pending selection, price it and buy it from
 * the server. The public InsertSkill_Invtory, AddSkill_Inventory and RomoveSkill_Invtory edit
 * m_SkillList. Each successful edit goes through Refresh_SkillBuffList, which rebuilds the grid
 * rows and then calls UpdateData to refresh the labels. Apply checks the selection against active
 * guild buffs and guild points, and may switch to gem payment, before Coroutine_GuildBuff_Create
 * sends one request per selected skill. serverWaiting and thisTouchLock track that request, so a
 * second apply is ignored and forced touch locks are released even if the panel is destroyed
 * mid-request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_Skill_Info", "Anchor_Center")]
public class UIPanel_Guild_Skill_Info : MonoBehaviour
{
	public UILabel Label_GulidCurrentLV;

	public UILabel Label_GulidPoint;

	public UILabel Label_SelectSkill_Value;

	public UILabel Label_TotalCost_Value;

	public GameObject Grid_SkillList;

	public GameObject SkillListPrefab;

	/// <summary>
	/// Tree widgets filled by index from GuildManager's skill tree info in UpdateData; null slots
	/// and infos beyond this list's length are skipped.
	/// </summary>
	public List<UIItem_GuildSkill_Tree> GuildSkill_TreeList = new List<UIItem_GuildSkill_Tree>();

	/// <summary>
	/// Pending selection, holding at most one entry per buff type because InsertSkill_Invtory
	/// replaces same-type entries; each entry's buyCount multiplies its price.
	/// </summary>
	private List<GuildSkill_Tree_BuffInfo> m_SkillList = new List<GuildSkill_Tree_BuffInfo>();

	/// <summary>
	/// True while Coroutine_GuildBuff_Create is talking to the server; OnClick_Button_Apply does
	/// nothing while it is set.
	/// </summary>
	private bool serverWaiting;

	/// <summary>
	/// Count of UITouchBlocker.ForcedtLock calls not yet matched by ForcedUnlock; the coroutine
	/// raises and lowers it, and OnDestroy unlocks this many times so a panel destroyed mid-request
	/// does not leave input blocked.
	/// </summary>
	private int thisTouchLock;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_Skill_Info>(this);
		// The back/undo action hides the panel.
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(onExit));
		thisTouchLock = 0;
	}

	private void onExit()
	{
		PanelRoot.Hide(this);
	}

	private void OnDestroy()
	{
		for (int i = 0; i < thisTouchLock; i++)
		{
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;
		Label_GulidCurrentLV = null;
		Label_GulidPoint = null;
		Label_SelectSkill_Value = null;
		Label_TotalCost_Value = null;
		Grid_SkillList = null;
		SkillListPrefab = null;
		m_SkillList = null;
		GuildSkill_TreeList = null;
	}

	private void Start()
	{
		UpdateInfo();
	}

	private void UpdateInfo()
	{
		serverWaiting = false;
		// With no guild info nothing is loaded; otherwise the selection is cleared before the tree
		// info is reloaded, so every reopen starts with an empty selection.
		if (!(GuildManager.instance.MyGuildInfo == null))
		{
			m_SkillList.Clear();
			GuildManager.instance.UpdateSkillTreeInfo();
			UpdateData();
		}
	}

	private void UpdateData()
	{
		for (int i = 0; i < GuildManager.instance.GuildSkillTreeInfo.Count; i++)
		{
			if (i < GuildSkill_TreeList.Count && null != GuildSkill_TreeList[i])
			{
				GuildSkill_TreeList[i].SkillTreeInfo = GuildManager.instance.GuildSkillTreeInfo[i];
			}
		}
		// The selected count is shown against the configured GuildSkillMax, e.g. "2/5"; nothing
		// here enforces that limit.
		int skillMax = (int)ConsoleValue.Find("GuildSkillMax");
		Label_SelectSkill_Value.text = m_SkillList.Count + "/" + skillMax;
		int totalCost = 0;
		// Guild-point cost is price times buyCount summed, e.g. 300×2 + 150×1 = 750; "#,0" adds
		// group separators, so 12500 shows as "12,500".
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			totalCost += skill.BuffSkill.ClanPointPrice.Value * skill.buyCount;
		}
		Label_TotalCost_Value.text = totalCost.ToString("#,0");
		Label_GulidCurrentLV.text = string.Format(LocaleString.Find("Lobby.Guild.Lv.value"), GuildManager.instance.MyGuildInfo.Lv);
		Label_GulidPoint.text = string.Format(LocaleString.Find("Lobby.Guild.GuildPoint"), GuildManager.instance.MyGuildInfo.guild_Point.ToString("#,0"), GuildManager.instance.MyGuildInfo.guild_Point_Max.ToString("#,0"));
	}

	public bool IsDuplication(Clan_Buff.eType i_Type)
	{
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			if (skill.BuffSkill.Type == i_Type)
			{
				return true;
			}
		}
		return false;
	}

	public GuildSkill_Tree_BuffInfo GetBuff(Clan_Buff.eType i_Type)
	{
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			if (skill.BuffSkill.Type == i_Type)
			{
				return skill;
			}
		}
		return null;
	}

	/// <summary>
	/// Compares integer values because the guild's active buffs use a different enum type from
	/// Clan_Buff.eType; true means applying would hit a buff the guild already has.
	/// </summary>
	public bool IsUsedDuplication()
	{
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			foreach (BuffInfo guild_Buff in GuildManager.instance.MyGuildInfo.guild_BuffList)
			{
				if ((int)guild_Buff.buff_type == (int)skill.BuffSkill.Type)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool InsertSkill_Invtory(GuildSkill_Tree_BuffInfo i_Buff)
	{
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			// Removes an existing selection of the same type and clears its selected flag and
			// count; the loop must break right after Remove because changing the list invalidates
			// the foreach enumerator.
			if (skill.BuffSkill.Type != i_Buff.BuffSkill.Type)
			{
				continue;
			}
			skill.IsSelected = false;
			skill.buyCount = 0;
			m_SkillList.Remove(skill);
			break;
		}
		// If i_Buff was itself the entry just removed, its count was reset to 0, so it returns
		// with buyCount 1; re-inserting a selected buff resets its quantity.
		if (!m_SkillList.Contains(i_Buff))
		{
			i_Buff.buyCount++;
			m_SkillList.Add(i_Buff);
			Refresh_SkillBuffList();
			return true;
		}
		return false;
	}

	public bool AddSkill_Inventory(GuildSkill_Tree_BuffInfo i_Buff)
	{
		// Per-period purchase limit; for a buff already in use its purchaseCount is subtracted,
		// e.g. a limit of 3 with 1 bought leaves 2.
		int num = (int)ConsoleValue.Find("GuildSkillPeriodMax");
		if (i_Buff.IsUsed)
		{
			num -= i_Buff.purchaseCount;
		}
		if (num == 0)
		{
			return false;
		}
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			// Only a buff already in the selection, matched by SkillIndex, is incremented; an
			// unselected buff returns false. With 2 remaining, a buyCount of 2 is refused and a
			// buyCount of 1 becomes 2.
			if (skill.BuffSkill.SkillIndex == i_Buff.BuffSkill.SkillIndex)
			{
				if (num <= skill.buyCount)
				{
					return false;
				}
				skill.buyCount++;
				Refresh_SkillBuffList();
				return true;
			}
		}
		return false;
	}

	public bool RomoveSkill_Invtory(GuildSkill_Tree_BuffInfo i_Buff)
	{
		if (m_SkillList.Contains(i_Buff))
		{
			m_SkillList.Remove(i_Buff);
			Refresh_SkillBuffList();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rows are destroyed before being recreated from m_SkillList so the grid keeps no stale rows,
	/// then the labels are recomputed.
	/// </summary>
	public void Refresh_SkillBuffList()
	{
		DeleteAllSkillBuffList();
		AddSkillBuffList();
		UpdateData();
	}

	private void AddSkillBuffList()
	{
		if (m_SkillList.Count == 0)
		{
			return;
		}
		UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(Grid_SkillList);
		// widgetsAreStatic is switched off while rows are added so the panel picks up the new
		// widgets, and is restored to its previous value afterwards.
		bool widgetsAreStatic = uIPanel.widgetsAreStatic;
		uIPanel.widgetsAreStatic = false;
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			GameObject gameObject = NGUITools.AddChild(Grid_SkillList, SkillListPrefab);
			gameObject.GetComponent<UIItem_GuildSkill_Info>().SkillBuffInfo = skill;
		}
		uIPanel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid_SkillList.GetComponent<UIGrid>().Reposition();
		uIPanel.Refresh();
		uIPanel.widgetsAreStatic = widgetsAreStatic;
	}

	private void DeleteAllSkillBuffList()
	{
		int childCount = Grid_SkillList.transform.childCount;
		if (childCount <= 0)
		{
			return;
		}
		UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(Grid_SkillList);
		bool widgetsAreStatic = uIPanel.widgetsAreStatic;
		uIPanel.widgetsAreStatic = false;
		// Walks children from the last index down because DestroyImmediate removes each child at
		// once, which would shift the indices of a forward loop.
		for (int num = childCount - 1; num >= 0; num--)
		{
			Transform child = Grid_SkillList.transform.GetChild(num);
			if (null == child)
			{
				continue;
			}
			GameObject gameObject = child.gameObject;
			if (!(null == gameObject))
			{
				NGUITools.DestroyImmediate(gameObject);
			}
		}
		// Detaches anything still parented so childCount is 0 before AddSkillBuffList runs.
		Grid_SkillList.transform.DetachChildren();
		uIPanel.widgetsAreStatic = widgetsAreStatic;
	}

	private void OnClick_Button_Reset()
	{
		// TryLock(0.4f) debounces the button; a click arriving while a lock is held is dropped.
		if (UITouchBlocker.TryLock(0.4f))
		{
			foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
			{
				skill.IsSelected = false;
				skill.buyCount = 0;
			}
			m_SkillList.Clear();
			Refresh_SkillBuffList();
		}
	}

	private void OnClick_Button_Apply()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (serverWaiting)
		{
			return;
		}
		if (m_SkillList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.SelectSkill.msg");
			return;
		}
		// Choosing yes on the warning continues through OnUsedDuplication_OK, which repeats the
		// cost checks below.
		if (IsUsedDuplication())
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.SelectSkill.UsedDuplication"), OnUsedDuplication_OK);
			return;
		}
		int num = 0;
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			num += skill.BuffSkill.ClanPointPrice.Value * skill.buyCount;
		}
		int num2 = 0;
		foreach (GuildSkill_Tree_BuffInfo skill2 in m_SkillList)
		{
			num2 += skill2.BuffSkill.GemPrice.Value * skill2.buyCount;
		}
		// When the guild-point total exceeds the guild's points, the player is offered the gem
		// total of the same selection instead; e.g. needing 750 points with 500 available prompts
		// for the gem sum.
		if ((ulong)num > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string i_Msg = string.Format(LocaleString.Find("Lobby.GuildPointShortageUseGem"), num2);
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(i_Msg, num2, OnUseGem_InstedGuildPoint);
		}
		else
		{
			StartCoroutine(Coroutine_GuildBuff_Create());
		}
	}

	private void OnUsedDuplication_OK()
	{
		int num = 0;
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			num += skill.BuffSkill.ClanPointPrice.Value * skill.buyCount;
		}
		int num2 = 0;
		foreach (GuildSkill_Tree_BuffInfo skill2 in m_SkillList)
		{
			num2 += skill2.BuffSkill.GemPrice.Value * skill2.buyCount;
		}
		if ((ulong)num > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string i_Msg = string.Format(LocaleString.Find("Lobby.GuildPointShortageUseGem"), num2);
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(i_Msg, num2, OnUseGem_InstedGuildPoint);
		}
		else
		{
			StartCoroutine(Coroutine_GuildBuff_Create());
		}
	}

	/// <summary>
	/// The gem total is recomputed here; if the player has fewer gems, a yes/no prompt can open the
	/// gem shop, otherwise the purchase runs with gem payment.
	/// </summary>
	private void OnUseGem_InstedGuildPoint()
	{
		int num = 0;
		foreach (GuildSkill_Tree_BuffInfo skill in m_SkillList)
		{
			num += skill.BuffSkill.GemPrice.Value * skill.buyCount;
		}
		if ((long)Player_Info.instance.Gem < num)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			StartCoroutine(Coroutine_GuildBuff_Create(true));
		}
	}

	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	private IEnumerator Coroutine_GuildBuff_Create(bool i_useGem = false)
	{
		// A forced lock blocks input for the whole request sequence, and thisTouchLock records it
		// for OnDestroy.
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		serverWaiting = true;
		PanelRoot.Show<UIPanel_SyncLoading>();
		int bIsGem = 0;
		if (i_useGem)
		{
			bIsGem = 1;
		}
		// Requests go one skill at a time in selection order; only the final call passes true as
		// its third argument, and each of the others is followed by a 0.2-second pause.
		int last = m_SkillList.Count - 1;
		for (int i = 0; i < m_SkillList.Count; i++)
		{
			if (i == last)
			{
				yield return StartCoroutine(GuildManager.instance.Coroutine_GuildBuff_Create(m_SkillList[i], bIsGem, true));
				continue;
			}
			yield return StartCoroutine(GuildManager.instance.Coroutine_GuildBuff_Create(m_SkillList[i], bIsGem, false));
			yield return new WaitForSeconds(0.2f);
		}
		// ServerReadOK is read once after the loop, so the outcome shown reflects the manager's
		// state after the last request.
		if (GuildManager.instance.ServerReadOK)
		{
			m_SkillList.Clear();
			Refresh_SkillBuffList();
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Skill.Apply.msg");
		}
		else
		{
			// On failure the panel is closed, and the lock, counter and waiting flag are reset
			// here because yield break skips the shared cleanup below.
			PanelRoot.Hide<UIPanel_SyncLoading>();
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Skill.ApplyFail.msg");
			PanelRoot.Hide(this);
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
			serverWaiting = false;
			yield break;
		}
		// Success-path cleanup, matching the resets in the failure branch.
		PanelRoot.Hide<UIPanel_SyncLoading>();
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
		serverWaiting = false;
	}

	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}

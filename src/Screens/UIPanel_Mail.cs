using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Mailbox screen. Four tabs each hold one grid of the mail list (heroes and runes, gold and gems,
/// stamina, friendship); only the chosen tab's grid is active, and a grid rebuilds itself when it
/// becomes active. On open the mailbox is read again from the server when the last check is older
/// than MailManager's refresh time; the refresh button does it at most once per
/// ByButtonRefreshMinute.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Mail/Panel_Mail", "Anchor_Center")]
public class UIPanel_Mail : MonoBehaviour
{
	public UIGrid_Mail_HeroRune Grid_HeroRune;
	public UIGrid_Mail_GoldGem Grid_GoldGem;
	public UIGrid_Mail_Stamina Grid_Stamina;
	public UIGrid_Mail_FriendShip Grid_FriendShip;

	public GameObject FxPanel;
	public GameObject FxTrans;
	public GameObject FxPrefab;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Mail>(this, null);
		UndoRoot.StackPanel<UIPanel_Mail>(this);
		FxPanel.SetActive(false);
	}

	private void Start()
	{
		StartCoroutine(Coroutine_CheckMail(false));
	}

	private void OnDestroy()
	{
		Grid_HeroRune = null;
		Grid_GoldGem = null;
		Grid_Stamina = null;
		Grid_FriendShip = null;
		FxPanel = null;
		FxTrans = null;
		FxPrefab = null;
	}

	private IEnumerator Coroutine_CheckMail(bool i_byButton)
	{
		if (i_byButton || MailManager.instance.RefreshTimeCheck())
		{
			yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(i_byButton, true, true));
			RefreshMailList();
		}
	}

	#region Tab

	private void OnCheck_HeroRune(bool isCheck)
	{
		if (isCheck) ShowTab(Grid_HeroRune);
	}

	private void OnCheck_GoldGem(bool isCheck)
	{
		if (isCheck) ShowTab(Grid_GoldGem);
	}

	private void OnCheck_Stamina(bool isCheck)
	{
		if (isCheck) ShowTab(Grid_Stamina);
	}

	private void OnCheck_FriendShip(bool isCheck)
	{
		if (isCheck) ShowTab(Grid_FriendShip);
	}

	private void ShowTab(MonoBehaviour i_grid)
	{
		Grid_HeroRune.gameObject.SetActive(i_grid == Grid_HeroRune);
		Grid_GoldGem.gameObject.SetActive(i_grid == Grid_GoldGem);
		Grid_Stamina.gameObject.SetActive(i_grid == Grid_Stamina);
		Grid_FriendShip.gameObject.SetActive(i_grid == Grid_FriendShip);
	}

	#endregion

	/// <summary>
	/// Rebuilds the grid of the tab that is showing from MailManager's current list.
	/// </summary>
	public void RefreshMailList()
	{
		if (Grid_HeroRune.gameObject.activeInHierarchy) Grid_HeroRune.ReFreshMailList();
		if (Grid_GoldGem.gameObject.activeInHierarchy) Grid_GoldGem.ReFreshMailList();
		if (Grid_Stamina.gameObject.activeInHierarchy) Grid_Stamina.ReFreshMailList();
		if (Grid_FriendShip.gameObject.activeInHierarchy) Grid_FriendShip.ReFreshMailList();
	}

	/// <summary>
	/// Plays the random box effect over the mailbox and waits 1.1 s, so the reward popups open
	/// after it.
	/// </summary>
	public IEnumerator Coroutine_ShowFX()
	{
		FxPanel.SetActive(true);
		AudioManager.instance.PlayOneShot(2, "soulstone_explosion");
		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;
		yield return new WaitForSeconds(1.1f);
		FxPanel.SetActive(false);
	}

	private void OnClick_Refresh()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		MailManager mailManager = MailManager.instance;
		if (mailManager.ByButtonRefreshTime.AddMinutes(mailManager.ByButtonRefreshMinute) > DateTime.Now)
			return;

		mailManager.ByButtonRefreshTime = DateTime.Now;
		StartCoroutine(Coroutine_CheckMail(true));
	}

	private void OnClick_Close()
	{
		PanelRoot.Hide<UIPanel_Mail>();
	}
}

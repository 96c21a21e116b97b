/*
 * Shows up to three arena opponents from ArenaManager.EnemyUserInfo_Three with a countdown. Update
 * ticks once a second, showing ArenaSearchLimit minus the elapsed time, and once the limit passes
 * it shows a message and returns to the arena panel. The refresh button fetches opponents again,
 * at most once every two seconds and not before ArenaTrySearch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleArenaReadyRW", "Anchor_Center")]
public class UIPanel_BattleArenaReady_RW : MonoBehaviour {

	public List<UIItem_ArenaReady> m_EnemiesList;	
	public UILabel label_LimitTime;
	float refreshTime = 0;
	/// <summary>
	/// Starting at 1.0 makes the first Update write the label at once.
	/// </summary>
	float delta = 1.0f;

	
	private void Awake()
    {
        PanelRoot.Register(this);
 		UndoRoot.StackCommand(this, Close);
    }
	
	void Start ()
	{
		Refresh();
	}
	
	void Update ()
	{
		delta += Time.deltaTime;
		refreshTime += Time.deltaTime;
		
		if(delta < 1.0f)
			return;
			
		
		delta = 0;

		// For example, a limit of 30 and 12.4 seconds elapsed show "17".
		label_LimitTime.text = ((int)(ConsoleValue.Find("ArenaSearchLimit") - refreshTime)).ToString();
		
		if(refreshTime > ConsoleValue.Find("ArenaSearchLimit") )
		{			
			label_LimitTime.gameObject.SetActive(false);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.SearchLimitTime"));
			Close();	
		}
		

	}


	void OnDestroy()
	{
	}
	

	
	public void Refresh()
	{
		m_EnemiesList[0].gameObject.SetActive(false);
		m_EnemiesList[1].gameObject.SetActive(false);
		m_EnemiesList[2].gameObject.SetActive(false);


		// Each opponent entry needs a matching element in m_EnemiesList; the first three are
		// hidden, then one is shown per opponent.
		for(int i =0; i < ArenaManager.instance.EnemyUserInfo_Three.Count; i++)
		{
			m_EnemiesList[i].gameObject.SetActive(true);
			m_EnemiesList[i].EnemyInfo = ArenaManager.instance.EnemyUserInfo_Three[i];
			m_EnemiesList[i].UpdateInfo();
			
		}
			
	}

	
	void OnClick_Button_RefreshList()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		if(refreshTime < 2.0f)
			return;

		// Reset before the search-time check, so even a refused refresh restarts both the
		// two-second wait and the countdown.
		refreshTime = 0.0f;
		
        if (Player_Info.instance._serverDateTime.GetServerDateTime() < ArenaManager.instance.ArenaTrySearch)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.SearchRetryNo"));
            return;
        }

		StartCoroutine(Coroutine_P_ARENA_OPPONENTS_R());
	}
	
	IEnumerator Coroutine_P_ARENA_OPPONENTS_R()
	{
		yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_OPPONENTS_R());

		Refresh();
	}

	void Close()
	{
		// Reopens the arena panel before hiding this one; the undo command and the timeout also
		// use it.
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArena();
		PanelRoot.Hide(this);
	}

	void OnClick_Button_Close()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		Close();
	}
}

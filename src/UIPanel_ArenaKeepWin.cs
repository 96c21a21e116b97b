/*
 * Offers to keep the previous arena win streak for a gem price ArenaManager computes from
 * Arena_WinCntAcc_Prev. Accept checks the player's gems first and, if short, offers the gem shop;
 * otherwise Accept and Close both send the keep-win request, Close with a price of 0. blockClick
 * holds further clicks until the request fails or the panel hides on success.
 */
using UnityEngine;
using System.Collections;
using CoroutineExention;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_ArenaKeepWin", "Anchor_Center")]
public class UIPanel_ArenaKeepWin : MonoBehaviour {
	public UILabel Label_messageTxt;
	public UILabel Label_Price;
	
	private	bool			blockClick = false;
	
	// Mono
	void Awake()
	{
		PanelRoot.Register<UIPanel_ArenaKeepWin>(this);
		UndoRoot.StackPanel<UIPanel_ArenaKeepWin>(this, false);
	}
	
	void Start()
	{
		UpdateInfo();
	}
	
	void OnDestroy ()
	{
		Label_messageTxt = null;
		Label_Price = null;
	}
	
	///////Event Receive METHODS/////////////////////////
	void OnClick_Accept()
	{
		if (this.blockClick == true)	return;
		this.blockClick = true;
		
		// The price is recomputed from the same streak value UpdateInfo used, not read back from
		// the label.
		int gem = ArenaManager.instance.GetArenaKeepWinPrice(ArenaManager.instance.Arena_WinCntAcc_Prev);
		if( Player_Info.instance.Gem < gem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
				LocaleString.Find("Shop.GemShortageBuyGem"),
				this.OnOpenGemShop,
				null,
				LocaleString.Find("Common.Yes"),
				LocaleString.Find("Common.No")
				);
			// Clicks are re-enabled so the player can retry after buying gems.
			this.blockClick = false;
			return;
		}
		
		StartCoroutine(this.Coroutine_ROUND_KEEPWIN_U(gem));
	}
	
	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop> ();
	}
	
	void OnClick_Close()
	{	
		if (this.blockClick == true)	return;
		this.blockClick = true;
		
		// Close sends the same request with 0 gems rather than only hiding the panel.
		StartCoroutine(this.Coroutine_ROUND_KEEPWIN_U(0));
	}
	
	////////////////METHODS////////////////////
	
	public void UpdateInfo()
	{
		int gem = ArenaManager.instance.GetArenaKeepWinPrice(ArenaManager.instance.Arena_WinCntAcc_Prev);
		
		string messageTxt = string.Format(LocaleString.Find("Arena.WinCntAccPrev"), ArenaManager.instance.Arena_WinCntAcc_Prev, gem);
		
		
		this.Label_messageTxt.text = messageTxt;
		this.Label_Price.text = gem.ToString();
	}
	
	private IEnumerator Coroutine_ROUND_KEEPWIN_U (int i_gem)
	{
		// StartCoroutine<int> wraps the request so its int result can be read from Value once the
		// yield returns.
		CoroutineExention.Coroutine<int> startRound = this.StartCoroutine<int> ( ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(i_gem, ArenaManager.instance.Arena_WinCntAcc_Prev) );
		yield return startRound.coroutine;
		
		int startRoundResult = startRound.Value;
		// Any result other than success re-enables clicks and leaves the panel open for another
		// try.
		if (startRoundResult != (int)PacketErr.PACKET_RESULT_SUCCEED)
		{
			this.blockClick=false;
			yield break;
		}
		PanelRoot.Hide(this);
	}//	private IEnumerator Coroutine_ROUND_KEEPWIN_U (int i_gem)
}

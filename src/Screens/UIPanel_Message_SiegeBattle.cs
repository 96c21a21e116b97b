using System.Collections;
using UnityEngine;

/// <summary>
/// Join question of a siege or underground stage: the message, the stage's stamina use and
/// Yes/No. With auto play on, the box counts down three seconds and answers Yes itself;
/// OnAutoRelese (the auto-battle release button) stops that countdown and turns auto play off.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_SiegeBattle", "Anchor_Center")]
public class UIPanel_Message_SiegeBattle : MonoBehaviour
{
	public delegate void on_Callback();

	public UILabel Label_messageTxt;
	public UILabel Label_Stamina;
	public UILabel label_timer;

	private on_Callback _onYesCallBack;
	private on_Callback _onNoCallBack;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_SiegeBattle>(this, null);
		UndoRoot.StackCommand(this, OnClick_No, false);
	}

	private void OnDestroy()
	{
		Label_messageTxt = null;
		Label_Stamina = null;
		label_timer = null;
		_onYesCallBack = null;
		_onNoCallBack = null;
	}

	private void OnClick_Yes()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		StopCoroutine("Coroutine_AutoStart");
		Answer(_onYesCallBack);
	}

	private void OnClick_No()
	{
		StopCoroutine("Coroutine_AutoStart");
		Answer(_onNoCallBack);
	}

	/// <summary>
	/// The callback runs before the hide, so it can still open other panels over this one.
	/// </summary>
	private void Answer(on_Callback callBack)
	{
		if (callBack != null) callBack();
		PanelRoot.Hide(this);
	}

	public void ShowMessage(string i_Msg, int i_stageIndex, on_Callback onYesCallBack, on_Callback onNoCallBack)
	{
		Label_messageTxt.text = i_Msg;

		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(i_stageIndex);
		Label_Stamina.text = stageInfo != null ? ((int)stageInfo.UseStamina).ToString() : string.Empty;

		_onYesCallBack = onYesCallBack;
		_onNoCallBack = onNoCallBack;

		label_timer.text = string.Empty;
		if (GameOption.enableAutoGame)
			StartCoroutine("Coroutine_AutoStart");
	}

	/// <summary>
	/// Shows 3, 2, 1 a second apart, then answers Yes.
	/// </summary>
	private IEnumerator Coroutine_AutoStart()
	{
		PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");

		for (int count = 3; count > 0; count--)
		{
			label_timer.text = count.ToString();
			AudioManager.instance.PlayOneShot(2, "numbercount", true);
			yield return new WaitForSeconds(1.0f);
		}
		label_timer.text = "0";

		Answer(_onYesCallBack);
	}

	public void OnAutoRelese()
	{
		if (PanelRoot.Contains<UIPanel_Message_AutoBattle>())
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();

		PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");

		StopCoroutine("Coroutine_AutoStart");
		label_timer.text = string.Empty;

		GameOption.enableAutoGame = false;
	}
}

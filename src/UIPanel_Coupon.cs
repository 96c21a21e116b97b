/*
 * Takes a coupon code typed by the player and redeems it through MailManager. On a reward it
 * rechecks mail, shows a success message and hides the panel. bClick blocks a second submission
 * while one is running and is reset on every exit path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_Coupon", "Anchor_Center")]
public class UIPanel_Coupon : MonoBehaviour
{

	public UIInput input_Coupon;

	/// <summary>
	/// True from a confirm tap until the redemption coroutine ends or the panel exits.
	/// </summary>
	private bool bClick;

	//--------------------------------------------------------------------------------------------------------------------//

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Coupon>(this, null);
		UndoRoot.StackCommand(this, OnClick_Exit);
	}

	private void OnDestroy()
	{
		this.input_Coupon = null;
	}

	private void OnClick_Confirm()
	{
		if (this.bClick) return;
		this.bClick = true;

		// An empty code shows a prompt and releases the guard so the player can retry.
		if (string.IsNullOrEmpty(input_Coupon.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Coupon.Msg1");
			this.bClick = false;
			return;
		}

		StartCoroutine(Coroutine_CouponReward());
	}

	private void OnClick_Exit()
	{
		this.bClick = false;
		PanelRoot.Hide(this);
	}

	private IEnumerator Coroutine_CouponReward()
	{
		string couponNum = this.input_Coupon.text;
		// The text is copied before the request, and RewardCheker afterwards decides between the
		// success and failure paths.
		yield return StartCoroutine(MailManager.instance.Coroutine_FttCouponReward(couponNum));

		if (MailManager.instance.RewardCheker)
		{
			yield return StartCoroutine(MailManager.instance.Coroutine_MailCheck(true));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Coupon.Success");
			this.bClick = false;

			// 쿠폰 사용에 성공하면 팝업을 닫는다.
			PanelRoot.Hide(this);
			yield break;
		}

		// When the code is not accepted, no message is shown here and the panel stays open for
		// another attempt.
		this.bClick = false;
		yield break;
	}

}

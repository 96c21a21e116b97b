/*
 * Shows a wait message with a spinning loading sprite and trailing dots. ShowMessage stores the
 * base text and collider setting. Update spins the sprite and adds dots using unscaled time, so it
 * keeps animating when the time scale is zero.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_LocalPause", "Anchor_Center")]
public class UIPanel_Message_LocalPause : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public UILabel Label_messageTxt;
	public UISprite loadingSprite;

	string	msg = string.Empty;

	private float totalDelta = 0.0f;
	private int DotCount = 0;
	
	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Message_LocalPause>(this);
	}
	//=-------------------------------------------------------------------------
	void OnDestroy()
	{
		Label_messageTxt = null;
		loadingSprite = null;
	}

	void Update()
	{		
		// -120 times twice the frame time gives 240 degrees per second about the forward axis.
		loadingSprite.gameObject.transform.Rotate(Vector3.forward, -120.0f * (Time.unscaledDeltaTime * 2.0f));

		if (string.IsNullOrEmpty(msg) == false)
		{
			// A dot is added every 0.5 s, and the frame after the fourth dot restores the bare
			// message, so the text cycles from zero to four dots.
			if (3 < DotCount)
			{
				Label_messageTxt.text = msg;
				DotCount = 0;
			}
			if (0.5f < totalDelta)
			{
				Label_messageTxt.text += ".";
				totalDelta = 0.0f;
				DotCount += 1;
			}
		}
		// This keeps counting even with no message set, which is why ShowMessage resets it so the
		// dot timing starts fresh.
		totalDelta += Time.unscaledDeltaTime;
	}

	//=-------------------------------------------------------------------------
	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null,  bool i_collider = true)
	{
		msg = i_Msg;
		Label_messageTxt.text = i_Msg;
		
		gameObject.GetComponent<BoxCollider>().enabled = i_collider;
		
		totalDelta = 0.0f;

	}
	
	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
	}
}

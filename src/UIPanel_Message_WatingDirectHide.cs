/*
 * Shows a waiting message with a spinning loading sprite and a trailing-dot animation. Update
 * drives both each frame from the text that ShowMessage or ShowLocaleString stores. OnClickHide
 * hides the panel through PanelRoot and passes along the finished callback that ShowMessage
 * stored.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_WatingDirectHide", "Anchor_Center")]
public class UIPanel_Message_WatingDirectHide : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public UISprite loadingSprite;
    string msg = string.Empty;
    float totalDelta = 0f;
    int DotCount = 0;

	private ShowHidePanel.onEventHandler	_onFinishedCallBack;
    private void Awake()
	{
        PanelRoot.Register<UIPanel_Message_WatingDirectHide>(this, null);
    }

    private void Update()
    {
        // Unscaled time keeps the spinner turning while Time.timeScale is 0; -120 * 2 gives -240
        // degrees per second.
        loadingSprite.gameObject.transform.Rotate(Vector3.forward, -120 * (Time.unscaledDeltaTime * 2));

        if(!string.IsNullOrEmpty(msg))
        {
            // After four dots the label goes back to the bare message: with a dot every 0.5 s it
            // reads "msg.", "msg..", "msg...", "msg....", and the next frame resets it to "msg".
            if(3 < DotCount)
            {               
                Label_messageTxt.text = msg;
                DotCount = 0; 
            }

            if (0.5f < totalDelta)
            {
                Label_messageTxt.text += ".";
                totalDelta = 0;
                DotCount++;
            }
        }

        totalDelta += Time.unscaledDeltaTime;
    }

	private void OnDestroy()
	{
		Label_messageTxt	= null;
        loadingSprite       = null;

        _onFinishedCallBack = null;
	}

    void OnClickHide()
    {
        PanelRoot.Hide<UIPanel_Message_WatingDirectHide>(null, _onFinishedCallBack);
    }
	
	public void ShowMessage(string i_Msg,ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
        msg                 = i_Msg;
        Label_messageTxt.text	= i_Msg;
		base.gameObject.GetComponent<BoxCollider>().enabled	= i_collider;
		_onFinishedCallBack	= onFinishedCallBack;
        totalDelta          = 0;
	}

	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
	}
}

/*
 * Login popup that prefills the ID field from a Base64-encoded UTF-8 value saved in PlayerPrefs
 * and rejects IDs containing a space. A non-empty ID is passed to the Patcher found in the scene.
 * A flag blocks repeat submissions until LoginButtonEnable clears it, and the panel scales up from
 * 0.1 over 0.2 seconds whenever it is enabled.
 */
using System;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Patch/Panel_Login", "Anchor_Center")]
public class UIPanel_Login : MonoBehaviour
{
    public UIInput input_ID;

    private Patcher m_patcher;
    public UILabel label_notice;

    private bool bIsLoginButtonClick;

    void Awake()
    {
        PanelRoot.Register(this);

        // Requires a scene object named Patcher that carries a Patcher component.
        m_patcher = GameObject.Find("Patcher").GetComponent<Patcher>();
    }

    void Start()
    {
        bIsLoginButtonClick = false;

        if (PlayerPrefs.HasKey("LoginID")) {
            string id = Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("LoginID")));
            input_ID.text = id;
        }
    }

    void OnDestroy()
    {
        input_ID = null;
        m_patcher = null;
        label_notice = null;
    }

    void LoginButtonEnable()
    {
        bIsLoginButtonClick = false;
    }

    void OnClick_Button_Login()
    {
        // The space check runs before the empty check, so an ID made only of spaces gets the space
        // notice rather than being silently ignored.
        int spaceIndex = input_ID.text.IndexOf(" ");

        if (spaceIndex != -1) {
            label_notice.text = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
            return;
        }

        label_notice.text = "";

        if (string.IsNullOrEmpty(input_ID.text) == false)
        {
            // Further clicks are ignored until LoginButtonEnable resets the flag, so this panel
            // sends one login request at a time.
            if (bIsLoginButtonClick)
            {
                return;
            }

            bIsLoginButtonClick = true;
            m_patcher.GameServerUserLogin(input_ID.text, 0);
        }
    }

    void OnEnable()
    {
        PopupTweenScale(true);
    }

    /// <summary>
    /// Sets the start scale on the existing TweenScale, then tweens toward the target; false
    /// shrinks from 1 to 0.1 and deactivates the object in OnFinished when the tween ends.
    /// </summary>
    private void PopupTweenScale(bool i_bActive)
    {
        TweenScale ts = gameObject.GetComponent<TweenScale>();

        if (i_bActive == true)
        {
            ts.method = UITweener.Method.EaseInOut;
            ts.scale = new Vector3(0.1f, 0.1f, 0.1f);
            TweenScale.Begin(gameObject, 0.2f, new Vector3(1f, 1f, 1f));
        }
        else
        {
            ts.method = UITweener.Method.EaseInOut;
            ts.scale = new Vector3(1f, 1f, 1f);
            TweenScale.Begin(gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));
            ts.onFinished = OnFinished;
        }
    }

    private void OnFinished(UITweener tween)
    {
        gameObject.SetActive(false);
    }
}

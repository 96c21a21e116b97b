/*
 * Shows a four-digit code drawn at random and makes the player type it back on a keypad. Start
 * calls OnClick_Refresh, which clears the input, rolls new digits and gives each shown digit a
 * random color, scale and tilt over a randomly tinted background. Digit taps append to
 * passWordInput up to four, and UpdatePassWordInput mirrors them into the input labels. OnClick_Ok
 * compares the input with passWord and, on a match, resets a per-user counter in PlayerPrefs and
 * hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_SecurityPassword", "Anchor_Center")]
public class UIPanel_SecurityPassword : MonoBehaviour
{
    public UISprite sprite_BG;
    public UILabel label_Pass_1;
    public UILabel label_Pass_2;
    public UILabel label_Pass_3;
    public UILabel label_Pass_4;

    public UILabel label_Pass_Input_1;
    public UILabel label_Pass_Input_2;
    public UILabel label_Pass_Input_3;
    public UILabel label_Pass_Input_4;

    /// <summary>
    /// Digits to copy, each 0 to 9. OnClick_Refresh fills it with exactly four entries, which
    /// OnClick_Ok indexes 0 to 3.
    /// </summary>
    private List<int> passWord = new List<int> ();
    /// <summary>
    /// Digits typed so far; OnClick_Num keeps it at four entries or fewer.
    /// </summary>
    private List<int> passWordInput = new List<int> ();

    private void Awake ()
    {
        PanelRoot.Register<UIPanel_SecurityPassword> (this, null);
    }

    private void Start ()
    {
        OnClick_Refresh ();
    }

    private void UpdatePassWordInput ()
    {
        // Fills one input label per typed digit, left to right, and blanks the rest. A count of 0,
        // or anything over 4, blanks all four.
        if (passWordInput.Count == 1) {
            label_Pass_Input_1.text = passWordInput [0].ToString ();
            label_Pass_Input_2.text = string.Empty;
            label_Pass_Input_3.text = string.Empty;
            label_Pass_Input_4.text = string.Empty;
        } else if (passWordInput.Count == 2) {
            label_Pass_Input_1.text = passWordInput [0].ToString ();
            label_Pass_Input_2.text = passWordInput [1].ToString ();
            label_Pass_Input_3.text = string.Empty;
            label_Pass_Input_4.text = string.Empty;
        } else if (passWordInput.Count == 3) {
            label_Pass_Input_1.text = passWordInput [0].ToString ();
            label_Pass_Input_2.text = passWordInput [1].ToString ();
            label_Pass_Input_3.text = passWordInput [2].ToString ();
            label_Pass_Input_4.text = string.Empty;
        } else if (passWordInput.Count == 4) {
            label_Pass_Input_1.text = passWordInput [0].ToString ();
            label_Pass_Input_2.text = passWordInput [1].ToString ();
            label_Pass_Input_3.text = passWordInput [2].ToString ();
            label_Pass_Input_4.text = passWordInput [3].ToString ();
        } else {
            label_Pass_Input_1.text = string.Empty;
            label_Pass_Input_2.text = string.Empty;
            label_Pass_Input_3.text = string.Empty;
            label_Pass_Input_4.text = string.Empty;
        }
    }

    public void OnClick_Num (int num)
    {
        // A tap refused by the touch blocker is dropped before the length check, so it adds
        // nothing.
        if (!UITouchBlocker.TryLock (0.2f))
            return;
        // Digits after the fourth are ignored until Clear or Refresh empties the list.
        if (passWordInput.Count >= 4)
            return;

        passWordInput.Add (num);
        UpdatePassWordInput ();
    }

    public void OnClick_Clear ()
    {
        passWordInput.Clear ();
        UpdatePassWordInput ();
    }

    private void OnClick_Ok ()
    {
        // Fewer than four digits does nothing. The length test comes before the touch lock, so an
        // early press does not take the lock.
        if (passWordInput.Count < 4)
            return;

        if (!UITouchBlocker.TryLock (0.2f))
            return;

        // Compares position by position. The first mismatch returns silently, leaving the typed
        // digits on screen and the panel open.
        for (int i = 0; i < 4; i++) {
            if (!passWordInput [i].Equals (passWord [i]))
                return;
        }

        //비밀번호입력성공하였을때 실패 count 0으로 초기화 하고 닫기
        string key = Player_Info.instance.User_no.ToString () + ".SecurityCount";
        // The key joins the user number with a fixed suffix, so each user on the device has a
        // separate counter.
        PlayerPrefs.SetInt (key, 0);

        PanelRoot.Hide (this);
    }

    private void OnClick_Refresh ()
    {
        // Clearing the input first means a new code never starts with digits typed for the old
        // one.
        OnClick_Clear ();
        passWord.Clear ();
        int num = 0;
        for (int i = 0; i < 4; i++) {
            // Integer Range excludes its upper bound, so each digit is 0 to 9.
            num = UnityEngine.Random.Range (0, 10);
            passWord.Add (num);
        }

        sprite_BG.color = GetRandomColor ();

        label_Pass_1.text = passWord [0].ToString ();
        label_Pass_1.color = GetRandomColor ();
        // Each label gets its own random scale and tilt. The scale applies to x and y, with z kept
        // at 1.
        float fontSize = GetRandomFontSize ();
        label_Pass_1.transform.localScale = new Vector3 (fontSize, fontSize, 1);
        label_Pass_1.transform.localRotation = Quaternion.Euler (0, 0, GetRandomFontZRot ());

        label_Pass_2.text = passWord [1].ToString ();
        label_Pass_2.color = GetRandomColor ();
        fontSize = GetRandomFontSize ();
        label_Pass_2.transform.localScale = new Vector3 (fontSize, fontSize, 1);
        label_Pass_2.transform.localRotation = Quaternion.Euler (0, 0, GetRandomFontZRot ());

        label_Pass_3.text = passWord [2].ToString ();
        label_Pass_3.color = GetRandomColor ();
        fontSize = GetRandomFontSize ();
        label_Pass_3.transform.localScale = new Vector3 (fontSize, fontSize, 1);
        label_Pass_3.transform.localRotation = Quaternion.Euler (0, 0, GetRandomFontZRot ());

        label_Pass_4.text = passWord [3].ToString ();
        label_Pass_4.color = GetRandomColor ();
        fontSize = GetRandomFontSize ();
        label_Pass_4.transform.localScale = new Vector3 (fontSize, fontSize, 1);
        label_Pass_4.transform.localRotation = Quaternion.Euler (0, 0, GetRandomFontZRot ());
    }

    public Color GetRandomColor ()
    {
        // Integer Range gives 80 to 255 per channel. After dividing by 255, each channel lies
        // between about 0.31 and 1.0, which keeps colors away from near-black.
        float r = UnityEngine.Random.Range (80, 256) / 255.0f;
        float g = UnityEngine.Random.Range (80, 256) / 255.0f;
        float b = UnityEngine.Random.Range (80, 256) / 255.0f;

        Color color = new Color (r, g, b);

        return color;
    }

    public float GetRandomFontSize ()
    {
        // Integer Range returns 30 to 59, used directly as the label's local scale.
        float rnd = UnityEngine.Random.Range (30, 60);
        return rnd;
    }

    public float GetRandomFontZRot ()
    {
        // Returns a whole-degree tilt from -20 to 19, because the upper bound is exclusive.
        float rnd = UnityEngine.Random.Range (-20, 20);
        return rnd;
    }
}

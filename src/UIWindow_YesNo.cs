using UnityEngine;
using System.Collections;

/// <summary>
/// A yes/no prompt run as a coroutine. Show activates it, sets state to wait and yields every frame
/// until OnClick_Yes or OnClick_No changes state. It then hides itself, leaving the answer in
/// state.
/// </summary>
public class UIWindow_YesNo : MonoBehaviour
{
    public enum eState
    {
        wait,
        yes,
        no,
    }

    public UILabel titleLabel = null;
    public UILabel messageLabel = null;

    public eState state { get; protected set; }

    private void OnDestroy()
    {
        titleLabel = null;
        messageLabel = null;
    }

    public void OnClick_Yes()
    {
        state = eState.yes;
    }
    
    public void OnClick_No()
    {
        state = eState.no;
    }

    public IEnumerator Show()
    {
        this.gameObject.SetActive(true);

        state = eState.wait;
        while(state == eState.wait)
        {
            yield return new WaitForEndOfFrame();
        }

        this.gameObject.SetActive(false);

    }


}

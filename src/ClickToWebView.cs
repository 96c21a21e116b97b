/*
 * On release, sends functionName to target with this GameObject unless a drag happened since the
 * last release; every release clears the drag flag.
 */
using UnityEngine;

public class ClickToWebView : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    public bool isDrag;

    void OnPress (bool isPressed)
    {
        if( enabled == false || isPressed == true)
        {
            return;
        }
        if (isDrag == false)
        {
            target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
        isDrag = false;
    }

    void OnDrag(Vector2 delta)
    {
        isDrag = true;
    }
}

// Stand-in for the unity-webview plug-in (WebViewObject): a web view that draws nothing; it keeps its margins, visibility and the pages loaded, for going back.
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public delegate void Callback(string msg);

    Callback callback;
    readonly List<string> history = new List<string>();
    bool visibility;
    int marginLeft, marginTop, marginRight, marginBottom;

    public void Init(Callback cb = null, bool transparent = false)
    {
        callback = cb;
    }

    public void LoadURL(string url)
    {
        if (string.IsNullOrEmpty(url))
            return;
        Debug.Log(string.Format("WebViewObject: {0}", url));
        history.Add(url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        marginLeft = left;
        marginTop = top;
        marginRight = right;
        marginBottom = bottom;
    }

    public void SetVisibility(bool v)
    {
        visibility = v;
    }

    public bool CanGoBack()
    {
        return history.Count > 1;
    }

    public void GoBack()
    {
        if (CanGoBack())
            history.RemoveAt(history.Count - 1);
    }
}

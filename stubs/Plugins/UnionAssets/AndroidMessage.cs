// Stand-in for the UnionAssets Android Native plug-in: a native message box, written to the log.
using UnityEngine;

public class AndroidMessage
{
    public readonly string title;
    public readonly string message;

    AndroidMessage(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public static AndroidMessage Create(string title, string message)
    {
        Debug.Log(string.Format("AndroidMessage: {0}: {1}", title, message));
        return new AndroidMessage(title, message);
    }
}

/*
 * Holds a friend id and toggles a message input: Accept disables the UIInput component, Delete
 * enables it again, and OnDestroy drops both label references.
 */
using UnityEngine;

public class UIPanel_Mail_Message : MonoBehaviour 
{
    public UILabel Label_Name;
    public UIInput Label_Message;

    int friendID = 0;
    public int FriendID
    {
        get { return friendID; }
        set { friendID = value; }
    }

    void OnDestroy()
    {

        Label_Name = null;
        Label_Message = null;
    }

    private void OnClick_Btn_Accept()
    {
        Label_Message.enabled = false;
    }
    private void OnClick_Btn_Delete()
    {
        Label_Message.enabled = true;
    }

}

/*
 * Holds one notice popup's id, popup and sticker kinds, a period flag, start and end times,
 * message text and server time, with every time defaulting to DateTime.MinValue.
 */
using UnityEngine;
using System;

public class NoticeMessagePopup
{
    public long idxField;
    public NoticeManager.ePopup notice_typeField = new NoticeManager.ePopup();
    public NoticeManager.ePopupSticker notice_TypeSticker = new NoticeManager.ePopupSticker();
    public sbyte use_periodField;
    public DateTime  start_timeField = DateTime.MinValue;
    public DateTime  end_timeField = DateTime.MinValue;
    public string messageField = string.Empty;
    public DateTime server_Time = DateTime.MinValue;
}

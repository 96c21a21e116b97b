/*
 * Builds the request URLs for the 433 web services and holds the shapes of some of their
 * responses. Most GetUrl methods embed a service type in a key, look up a format template with
 * LocaleString.Find, and fill its numbered placeholders from SystemValue and player fields, so the
 * order of the arguments must match the template. GameOption and PatchRoot instead take the last
 * segment of SystemValue.CDN_Pach_Folder. The classes with public fields (service status, event
 * and notice lists, terms, exit popup) carry response data, with strings defaulting to empty.
 */
using UnityEngine;
using System;

public class Protocol_433_ServiceStatus
{
    public string Code = string.Empty;  // 0=API서버 정상, 1=API서버 점검, 2=강제 업데이트
    public string Url = string.Empty; // Code = 2 일 경우 업데이트 되는 스토어 URL로 셋팅.
    public string Msg = string.Empty; // 서버 점검 사유
    public string ext = string.Empty; // 확장자

    public Protocol_433_ServiceStatus()
    {
    }

    static public string GetUrl()
    {
        // The key embeds the service type, so each service type needs its own template entry.
        string url = string.Format("System.433.protocol.{0}.ServiceStatus", SystemValue.servicetype);
        // The arguments fill {0} to {3} in this order. A template that uses a higher index throws
        // FormatException, and unused arguments are ignored.
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.bundleid, SystemValue.market433, SystemValue.version);
        Debug.Log(url);
        return url;
    }
}

public class Protocol_433_GameOption
{
    public Protocol_433_GameOption()
    {
    }

    static public string GetGameOption()
    {
        string path = string.Empty;

        // Splitting "a/b/c" gives ["a","b","c"], so path becomes "c". A folder ending in '/'
        // yields an empty last segment.
        string[] data = SystemValue.CDN_Pach_Folder.Split( '/' );
        if (data.Length > 0)
        {
            path = data[data.Length-1];      // extrace path
        }

        // With cdn_url U and path c, this gives U/gameOption.c.json?nocache=S, where S is the
        // current second (0 to 59), so repeat requests usually differ in query string.
        string url = SystemValue.cdn_url + "/gameOption." + path + ".json" + "?nocache=" + DateTime.Now.Second;
        DebugEditor.Log(url);

        return url;
    }
}

public class Protocol_433_PatchRoot
{
  public Protocol_433_PatchRoot()
  {
  }

  static public string GetPatchRoot()
  {
    string path = string.Empty;

    // This is the same last-segment extraction as GetGameOption, so for a given folder the patch
    // root and the gameOption file name agree.
    string[] data = SystemValue.CDN_Pach_Folder.Split( '/' );
    if (data.Length > 0)
    {
      path = data[data.Length-1];      // extrace path
    }

    return path;
  }
}

public class Protocol_433_FAQ
{
    public Protocol_433_FAQ()
    {
    }

    static public string GetUrl()
    {
        // Only the os values "A" and "I" build a URL. Any other value returns an empty string.
        if (string.Equals(SystemValue.os, "A"))
        {
            string url = string.Format("System.433.protocol.{0}.FAQ", SystemValue.servicetype);
            // This template takes seven arguments, {0} to {6}, ending with the Unity device unique
            // identifier.
            url = string.Format(LocaleString.Find(url), SystemValue.user_app_id, SystemValue.user_nickname, SystemValue.device_info, SystemValue.version, SystemValue.os_ver, SystemValue.market433, SystemInfo.deviceUniqueIdentifier);
            return url;
        }
        else if (string.Equals(SystemValue.os, "I"))
        {
            string url = string.Format("System.433.protocol.{0}.FAQ.IOS", SystemValue.servicetype);
            // The iOS template receives only the app user id.
            url = string.Format(LocaleString.Find(url), SystemValue.user_app_id);
            return url;
        }

        return string.Empty;
    }
}

public class Protocol_433_Coupon
{
    public Protocol_433_Coupon()
    {
    }

    static public string GetUrl()
    {
        string url = string.Format("System.433.protocol.{0}.Coupon", SystemValue.servicetype);
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.user_app_id);
        return url;
    }
}

public class Protocol_433_PPI
{
    public Protocol_433_PPI()
    {
    }

    static public string GetUrl()
    {
        string url = string.Format("System.433.protocol.{0}.PPI", SystemValue.servicetype);

        // The registration id comes from the GoogleCloudMessageService singleton. An empty or null
        // value is replaced below.
        string device_token = Singletone<GoogleCloudMessageService>.instance.registrationId;
        string device_model = WWW.EscapeURL(SystemValue.device_info);

        // An empty or missing token becomes "unknown", so the placeholder is never blank.
        if (string.IsNullOrEmpty(device_token))
        {
            device_token = "unknown";
        }

        // Token and device model are URL-escaped. The other values are inserted as they are.
        device_token = WWW.EscapeURL(device_token);
        url = string.Format(LocaleString.Find(url), SystemValue.user_app_id, device_model, SystemValue.os_ver, device_token, SystemValue.bundleid, SystemValue.market433);
        return url;
    }
}

public class Protocol_433_PPIReward
{
    public Protocol_433_PPIReward()
    {
    }

    static public string GetUrl( int event_id )
    {
        string url = string.Format("System.433.protocol.{0}.PPIReward", SystemValue.servicetype);
        // event_id fills {1}, between the app user id and ssn433.
        url = string.Format(LocaleString.Find(url), SystemValue.user_app_id, event_id, SystemValue.ssn433);
        Debug.Log(url);
        return url;
    }
}

public class Protocol_433_WebMain
{
    public Protocol_433_WebMain()
    {
    }

    static public string GetUrl()
    {
        string url = string.Empty;
        // Here the QA flag chooses the key rather than servicetype, so QA builds use the dev
        // template.
        if (GameOption.isQA)
        {
            url = "System.433.protocol.dev.WebMain";
        }
        else
        {
            url = "System.433.protocol.live.WebMain";
        }

        // Player_Info.instance must already exist, since User_no is read from it directly.
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.market433, SystemValue.user_app_id, Player_Info.instance.User_no, SystemValue.user_web_event_md5);
        return url;
    }
}

public class Protocol_433_WebLobby
{
    public Protocol_433_WebLobby()
    {
    }

    static public string GetUrl()
    {
        string url = string.Empty;
        if (GameOption.isQA)
        {
            url = "System.433.protocol.dev.WebLobby";
        }
        else
        {
            url = "System.433.protocol.live.WebLobby";
        }

        // Same arguments and order as WebMain; only the key differs.
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.market433, SystemValue.user_app_id, Player_Info.instance.User_no, SystemValue.user_web_event_md5);
        return url;
    }
}

public class Protocol_433_EventAndNotice
{
    public Event_433 Event;
    public Notice_433 Notice;

    public Protocol_433_EventAndNotice()
    {
    }


    public class Event_433
    {
        /// <summary>
        /// Count is kept as text and is not tied to List.Length by this code.
        /// </summary>
        public string Count = string.Empty; // 이벤트 총 개수
        public Event_Info[] List = new Event_Info[0]; // 이벤트 리스트

        public Event_433()
        {
        }

        public class Event_Info
        {
            public Texture2D texture; // 이미지
            public string URL = string.Empty;  // 이미지 Path
            public string Link = string.Empty; // 이미지 클릭 시 이동할 웹 페이지

            public Event_Info()
            {

            }
        }
    }

    public class Notice_433
    {
        public string Count = string.Empty; // 공지사항 총 개수
        public Notice_Info[] List = new Notice_Info[0]; // 공지사항 리스트

        public Notice_433()
        {
        }

        public class Notice_Info
        {
            public Texture2D texture; // 이미지
            public string URL = string.Empty; // 이미지 Path
            public string Link = string.Empty; // 이미지 클릭 시 이동할 웹 페이지

            public Notice_Info()
            {
                
            }
        }
    }

    static public string GetUrl()
    {
        string url = string.Empty;
        // With the premium shop off, servicetype_dev selects the template instead of servicetype.
        if( GameOption.enablePremiumShop )
        {
            url = string.Format("System.433.protocol.{0}.EventAndNotice", SystemValue.servicetype);
        }
        else
        {
            url = string.Format("System.433.protocol.{0}.EventAndNotice", SystemValue.servicetype_dev);
        }
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.market433);
        return url;
    }
}

public class Protocol_433_Terms
{
    public string Terms = string.Empty;
    public string Privacy = string.Empty;

    public Protocol_433_Terms()
    {
    }

    static public string GetUrl()
    {
        string url = string.Format("System.433.protocol.{0}.Terms", SystemValue.servicetype);
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.market433);
        return url;
    }
}

public class Protocol_433_ExitPopup
{
    public Texture2D texture; // 이미지
    public string ImageURL = string.Empty;
    public string PageURL = string.Empty;
    public string LinkURL = string.Empty;

    public Protocol_433_ExitPopup()
    {
    }

    static public string GetUrl()
    {
        // Same ssn433 and market433 arguments as Terms and EventAndNotice.
        string url = string.Format("System.433.protocol.{0}.ExitPopup", SystemValue.servicetype);
        url = string.Format(LocaleString.Find(url), SystemValue.ssn433, SystemValue.market433);
        return url;
    }
}

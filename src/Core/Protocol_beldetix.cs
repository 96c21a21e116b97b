/*
 * Builds request URLs for the publisher's web endpoints from values held in SystemValue, and
 * declares plain classes whose public fields mirror the replies. Each class pairs those fields
 * with a static method that only formats a string; nothing here sends a request.
 */
using UnityEngine;
using System;

// The beldetix publisher's web protocols: plain JSON or text pages under SystemValue.server_url.

public class Protocol_beldetix_ServiceStatus
{
	public string Code = string.Empty;  // 0=API서버 정상, 1=API서버 점검, 2=강제 업데이트
	public string Url = string.Empty;   // Code 0: 웹서비스 주소, Code 2: 스토어 URL
	public string Msg = string.Empty;   // 서버 점검 사유
	public string ext = string.Empty;   // 패치 폴더

	public Protocol_beldetix_ServiceStatus()
	{
	}

	/// <summary>
	/// Logs the URL to the Unity console before returning it.
	/// </summary>
	static public string GetUrl()
	{
		// market, version and os are inserted as they are, without escaping.
		string url = string.Format("{0}ServiceStatus?market={1}&version={2}&os={3}", SystemValue.server_url, SystemValue.market433, SystemValue.version, SystemValue.os);
		Debug.Log(url);
		return url;
	}
}

public class Protocol_beldetix_GameOption
{
	public Protocol_beldetix_GameOption()
	{
	}

	static public string GetGameOption()
	{
		// The file name embeds the last segment of CDN_Pach_Folder, so a folder ending in c gives
		// gameOption.c.json. The current second, 0 to 59, is appended as nocache, so requests made
		// in different seconds get different URLs.
		string url = SystemValue.cdn_url + "/gameOption." + Protocol_beldetix_PatchRoot.GetPatchRoot() + ".json" + "?nocache=" + DateTime.Now.Second;
		Debug.Log(url);
		return url;
	}
}

public class Protocol_beldetix_PatchRoot
{
	public Protocol_beldetix_PatchRoot()
	{
	}

	/// <summary>
	/// The last segment of the patch folder: "a/b/c" gives "c".
	/// </summary>
	static public string GetPatchRoot()
	{
		// A value without '/' comes back whole, and one ending in '/' yields an empty last
		// segment.
		string[] data = SystemValue.CDN_Pach_Folder.Split('/');
		return data[data.Length - 1];
	}
}

public class Protocol_beldetix_FAQ
{
	public Protocol_beldetix_FAQ()
	{
	}

	static public string GetUrl()
	{
		return string.Format("{0}FAQ?app_id={1}&version={2}&os={3}&os_ver={4}&market={5}", SystemValue.server_url, WWW.EscapeURL(SystemValue.user_app_id), SystemValue.version, SystemValue.os, WWW.EscapeURL(SystemValue.os_ver), SystemValue.market433);
	}
}

public class Protocol_beldetix_PPI
{
	public Protocol_beldetix_PPI()
	{
	}

	static public string GetUrl()
	{
		// app_id, device and os_ver are escaped, but market is not.
		return string.Format("{0}PPI?app_id={1}&device={2}&os_ver={3}&market={4}", SystemValue.server_url, WWW.EscapeURL(SystemValue.user_app_id), WWW.EscapeURL(SystemValue.device_info), WWW.EscapeURL(SystemValue.os_ver), SystemValue.market433);
	}
}

public class Protocol_beldetix_PPIReward
{
	public Protocol_beldetix_PPIReward()
	{
	}

	static public string GetUrl(int event_id)
	{
		// event_id is formatted as a decimal integer and needs no escaping.
		string url = string.Format("{0}PPIReward?app_id={1}&event_id={2}", SystemValue.server_url, WWW.EscapeURL(SystemValue.user_app_id), event_id);
		Debug.Log(url);
		return url;
	}
}

public class Protocol_beldetix_WebMain
{
	public Protocol_beldetix_WebMain()
	{
	}

	static public string GetUrl()
	{
		// Reads Player_Info.instance.User_no, so Player_Info.instance must be set before this
		// runs, or the access throws NullReferenceException.
		return string.Format("{0}WebMain?market={1}&user_no={2}&md5={3}", SystemValue.server_url, SystemValue.market433, Player_Info.instance.User_no, SystemValue.user_web_event_md5);
	}
}

public class Protocol_beldetix_WebLobby
{
	public Protocol_beldetix_WebLobby()
	{
	}

	static public string GetUrl()
	{
		// Same query shape as WebMain, aimed at the WebLobby page.
		return string.Format("{0}WebLobby?market={1}&user_no={2}&md5={3}", SystemValue.server_url, SystemValue.market433, Player_Info.instance.User_no, SystemValue.user_web_event_md5);
	}
}

public class Protocol_beldetix_EventAndNotice
{
	/// <summary>
	/// Both fields stay null until filled. The nested lists start as empty arrays, so a fresh
	/// Event_beldetix or Notice_beldetix holds zero entries rather than null.
	/// </summary>
	public Event_beldetix Event;
	public Notice_beldetix Notice;

	public Protocol_beldetix_EventAndNotice()
	{
	}

	public class Event_beldetix
	{
		public Event_Info[] List = new Event_Info[0]; // 이벤트 리스트

		public class Event_Info
		{
			public string URL = string.Empty;  // 이미지 Path
			public string Link = string.Empty; // 이미지 클릭 시 이동할 웹 페이지
		}
	}

	public class Notice_beldetix
	{
		public Notice_Info[] List = new Notice_Info[0]; // 공지사항 리스트

		public class Notice_Info
		{
			public string URL = string.Empty;  // 이미지 Path
			public string Link = string.Empty; // 이미지 클릭 시 이동할 웹 페이지
		}
	}

	static public string GetUrl()
	{
		// With the premium shop disabled, the dev service type is asked instead.
		string servicetype = GameOption.enablePremiumShop ? SystemValue.servicetype : SystemValue.servicetype_dev;
		return string.Format("{0}EventAndNotice?servicetype={1}&market={2}", SystemValue.server_url, servicetype, SystemValue.market433);
	}
}

public class Protocol_beldetix_Terms
{
	public string Terms = string.Empty;
	public string Privacy = string.Empty;

	public Protocol_beldetix_Terms()
	{
	}

	static public string GetUrl()
	{
		// Only market selects the terms returned.
		return string.Format("{0}Terms?market={1}", SystemValue.server_url, SystemValue.market433);
	}
}

public class Protocol_beldetix_ExitPopup
{
	public string ImageURL = string.Empty;
	public string PageURL = string.Empty;
	public string LinkURL = string.Empty;

	public Protocol_beldetix_ExitPopup()
	{
	}

	static public string GetUrl()
	{
		// Only market is sent; the reply fills ImageURL, PageURL and LinkURL.
		return string.Format("{0}ExitPopup?market={1}", SystemValue.server_url, SystemValue.market433);
	}
}

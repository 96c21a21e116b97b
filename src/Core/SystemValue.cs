using System;
using UnityEngine;

/// <summary>
/// Values of this install that the protocols put into their requests: publisher, service type,
/// market, version, device. The servers' base address is a setting, not a value of the code:
/// the environment variable GAME_SERVER_URL, or http://127.0.0.1:7069/ (this machine) without it.
/// </summary>
public class SystemValue
{
	public const string ServerUrlVariable = "GAME_SERVER_URL";
	public const string DefaultServerUrl = "http://127.0.0.1:7069/";

	/// <summary>
	/// Base address of the status, notice and web pages, always ending in '/'.
	/// </summary>
	public static string server_url = ReadServerUrl();

	public static string publisher = "beldetix";
	public static string servicetype = "live";
	public static string servicetype_dev = "dev";
	public static string ssn433 = string.Empty;
	public static string market433 = "1";
	public static string bundleid = string.Empty;
	public static string version = "1.0.0";
	public static string nation = "kr";
	public static string os = Application.platform == RuntimePlatform.IPhonePlayer ? "I" : "A";
	public static string os_ver = Environment.OSVersion.Version.ToString();
	public static string device_info = Environment.OSVersion.Platform.ToString();
	public static string user_app_id = string.Empty;
	public static string user_nickname = string.Empty;
	public static string user_web_event_md5 = string.Empty;

	// The patch folder comes with the service status (its ext field); the CDN is the same server.
	public static string CDN_Pach_Folder = string.Empty;
	public static string cdn_url = server_url.TrimEnd('/');

	public static string subscriptionRetraction_url = server_url + "SubscriptionRetraction";
	public static string epilogue_url = server_url + "Epilogue";
	public static string epilogue_level = "0";

	static string ReadServerUrl()
	{
		string url = Environment.GetEnvironmentVariable(ServerUrlVariable);
		if (string.IsNullOrEmpty(url))
		{
			url = DefaultServerUrl;
		}
		if (!url.EndsWith("/"))
		{
			url += "/";
		}
		return url;
	}
}

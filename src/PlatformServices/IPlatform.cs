namespace PlatformServices
{
	/// <summary>
	/// What PlatformService asks of the platform it runs on (editor, Android, iOS).
	/// </summary>
	interface IPlatform
	{
		void Initialize();
		void ShowPauseMenu();
		void HidePauseMenu();
		void TryExit();
		void ReportDeviceToken();
		void ShowLoginDialog();
		string GetMyPhoneNumber();
		string GetXignCodeHash(string seed);
		bool VIbrate(long milliseconds);
		void SetCaulyUserID(string id);
		void ReportCaulyAction(string action);
		void ReportCaulyExecution(string execution);
		void ShowCaulyOfferwall();
	}
}

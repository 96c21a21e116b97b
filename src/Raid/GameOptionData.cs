/// <summary>
/// The camera presets a level's camera takes by number (CameraController.InterpolationView(int)):
/// 1 the near view a level goes back to on a failure, 2 the finale view of a clear.
/// </summary>
public static class GameOptionData
{
	public static class View
	{
		public static class CameraMode
		{
			public const int FreeLook = 1;
			public const int FinaleCenter = 2;
		}
	}
}

public partial class Level
{
	/// <summary>
	/// Sound channels a level plays on: the game's own sounds on channel 0 beside the music, the
	/// heroes' comments on channel 2 (the one CommentManager_Level waits on).
	/// </summary>
	public enum ChannelType
	{
		game = 0,
		heroComment = 2,
	}
}

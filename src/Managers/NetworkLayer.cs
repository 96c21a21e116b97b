namespace NetworkLayer
{
	public static class Packet
	{
		/// <summary>
		/// A guild member's veto on join requests, as the server takes it (0: none).
		/// </summary>
		public enum Veto : byte
		{
			Forbid = 1,
		}
	}
}

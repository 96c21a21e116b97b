using UnityEngine;

namespace Swift.Infra.Network.Packet
{
	/// <summary>
	/// A position in a packet: its x, y and z as three floats, the order the raid's room packets
	/// write a position in field by field (Avatar_NetRaid's skill and combo touch points, move
	/// destinations).
	/// </summary>
	public static class PacketVector
	{
		public static void Write(this Writer writer, Vector3 value)
		{
			writer.Write(value.x);
			writer.Write(value.y);
			writer.Write(value.z);
		}

		public static void Read(this Reader reader, out Vector3 value)
		{
			value = Vector3.zero;
			reader.Read(out value.x);
			reader.Read(out value.y);
			reader.Read(out value.z);
		}
	}
}

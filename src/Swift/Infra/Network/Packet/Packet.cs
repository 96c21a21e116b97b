using System;
using System.IO;
using System.Text;

namespace Swift.Infra.Network.Packet
{
	/// <summary>
	/// Wire form of one packet, shared with the match and raid servers:
	/// length (4 bytes, the whole packet) | code (4 bytes) | body, little endian.
	/// A string is its UTF-8 byte count (2 bytes) and the bytes.
	/// </summary>
	public static class Frame
	{
		public const int HeaderSize = 8;

		/// <summary>
		/// The length of the first whole packet in buffer[0..count), or 0 while it is incomplete.
		/// </summary>
		public static int Complete(byte[] buffer, int count)
		{
			if (count < HeaderSize)
				return 0;
			int length = BitConverter.ToInt32(buffer, 0);
			if (length < HeaderSize)
				throw new InvalidDataException("packet length " + length);
			return count >= length ? length : 0;
		}
	}

	/// <summary>
	/// Builds a packet of one code; Write appends the body fields in order.
	/// </summary>
	public class Writer
	{
		readonly MemoryStream stream = new MemoryStream();
		readonly BinaryWriter writer;

		public uint Code { get; private set; }

		public Writer(uint code)
		{
			Code = code;
			writer = new BinaryWriter(stream, Encoding.UTF8);
			writer.Write(0);
			writer.Write(code);
		}

		public void Write(bool value) { writer.Write(value); }
		public void Write(byte value) { writer.Write(value); }
		public void Write(sbyte value) { writer.Write(value); }
		public void Write(short value) { writer.Write(value); }
		public void Write(ushort value) { writer.Write(value); }
		public void Write(int value) { writer.Write(value); }
		public void Write(uint value) { writer.Write(value); }
		public void Write(long value) { writer.Write(value); }
		public void Write(ulong value) { writer.Write(value); }
		public void Write(float value) { writer.Write(value); }
		public void Write(double value) { writer.Write(value); }

		public void Write(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			writer.Write((ushort)bytes.Length);
			writer.Write(bytes);
		}

		/// <summary>
		/// The finished packet with its length filled in.
		/// </summary>
		public byte[] ToArray()
		{
			writer.Flush();
			byte[] packet = stream.ToArray();
			Buffer.BlockCopy(BitConverter.GetBytes(packet.Length), 0, packet, 0, 4);
			return packet;
		}
	}

	/// <summary>
	/// Reads one received packet: its Code, then the body fields in the order they were written.
	/// </summary>
	public class Reader
	{
		readonly BinaryReader reader;

		public uint Code { get; private set; }

		public Reader(byte[] packet)
		{
			reader = new BinaryReader(new MemoryStream(packet), Encoding.UTF8);
			reader.ReadInt32();
			Code = reader.ReadUInt32();
		}

		public void Read(out bool value) { value = reader.ReadBoolean(); }
		public void Read(out byte value) { value = reader.ReadByte(); }
		public void Read(out sbyte value) { value = reader.ReadSByte(); }
		public void Read(out short value) { value = reader.ReadInt16(); }
		public void Read(out ushort value) { value = reader.ReadUInt16(); }
		public void Read(out int value) { value = reader.ReadInt32(); }
		public void Read(out uint value) { value = reader.ReadUInt32(); }
		public void Read(out long value) { value = reader.ReadInt64(); }
		public void Read(out ulong value) { value = reader.ReadUInt64(); }
		public void Read(out float value) { value = reader.ReadSingle(); }
		public void Read(out double value) { value = reader.ReadDouble(); }

		public void Read(out string value)
		{
			value = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
		}
	}
}

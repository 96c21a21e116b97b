using System;
using System.Collections.Generic;

namespace GameKernel
{
	/// <summary>
	/// Watches the secure numbers: every read compares the obscured value with its check copy,
	/// and a mismatch (the memory was changed from outside) is remembered until Check is asked.
	/// </summary>
	public static class SecureNumberMonitor
	{
		static bool detected = false;

		public static void Detect()
		{
			detected = true;
		}

		/// <summary>
		/// False once any secure number was found changed behind its back.
		/// </summary>
		public static bool Check()
		{
			return !detected;
		}
	}

	/// <summary>
	/// Base of the numbers kept obscured in memory. Each instance XORs its bits with its own random
	/// key and keeps a second copy under another key, so a memory scanner finds neither the plain
	/// value nor a stable pattern.
	/// </summary>
	[Serializable]
	public abstract class SecureNumberBase<T>
	{
		static readonly System.Random random = new System.Random();

		long key;
		long checkKey;
		long encoded;
		long check;

		protected SecureNumberBase()
		{
			lock (random)
			{
				key = ((long)random.Next() << 32) | (uint)random.Next();
				checkKey = ((long)random.Next() << 32) | (uint)random.Next();
			}
		}

		protected abstract long ToBits(T value);
		protected abstract T FromBits(long bits);

		public T Value
		{
			get
			{
				long bits = encoded ^ key;
				if (bits != (check ^ checkKey))
				{
					SecureNumberMonitor.Detect();
				}
				return FromBits(bits);
			}
			set
			{
				long bits = ToBits(value);
				encoded = bits ^ key;
				check = bits ^ checkKey;
			}
		}

		public static bool IsNull(SecureNumberBase<T> number)
		{
			return ReferenceEquals(number, null);
		}

		// Two secure numbers are equal by value, not by reference.
		public static bool operator ==(SecureNumberBase<T> a, SecureNumberBase<T> b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return EqualityComparer<T>.Default.Equals(a.Value, b.Value);
		}

		public static bool operator !=(SecureNumberBase<T> a, SecureNumberBase<T> b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			SecureNumberBase<T> other = obj as SecureNumberBase<T>;
			return !IsNull(other) && this == other;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}

	[Serializable]
	public class SecureInt : SecureNumberBase<int>, IComparable<SecureInt>
	{
		public SecureInt()
		{
			Value = 0;
		}

		public SecureInt(int value)
		{
			Value = value;
		}

		protected override long ToBits(int value) { return value; }
		protected override int FromBits(long bits) { return (int)bits; }

		public static implicit operator SecureInt(int value) { return new SecureInt(value); }
		public static implicit operator int(SecureInt number) { return number.Value; }

		public static SecureInt operator ++(SecureInt number) { return new SecureInt(number.Value + 1); }
		public static SecureInt operator --(SecureInt number) { return new SecureInt(number.Value - 1); }

		public int CompareTo(SecureInt other) { return Value.CompareTo(other.Value); }
	}

	[Serializable]
	public class SecureLong : SecureNumberBase<long>
	{
		public SecureLong()
		{
			Value = 0L;
		}

		public SecureLong(long value)
		{
			Value = value;
		}

		protected override long ToBits(long value) { return value; }
		protected override long FromBits(long bits) { return bits; }

		public static implicit operator SecureLong(long value) { return new SecureLong(value); }
		public static implicit operator long(SecureLong number) { return number.Value; }
	}

	[Serializable]
	public class SecureFloat : SecureNumberBase<float>
	{
		public SecureFloat()
		{
			Value = 0f;
		}

		public SecureFloat(float value)
		{
			Value = value;
		}

		protected override long ToBits(float value) { return BitConverter.ToInt32(BitConverter.GetBytes(value), 0); }
		protected override float FromBits(long bits) { return BitConverter.ToSingle(BitConverter.GetBytes((int)bits), 0); }

		public static implicit operator SecureFloat(float value) { return new SecureFloat(value); }
		public static implicit operator float(SecureFloat number) { return number.Value; }
	}

	/// <summary>
	/// A value held between min and max: setting it outside the range keeps the nearest bound.
	/// Moving a bound clamps the current value into the new range.
	/// </summary>
	[Serializable]
	public class ClampValue<T> where T : IComparable<T>
	{
		protected const int VALUE = 0;
		protected const int MIN = 1;
		protected const int MAX = 2;

		readonly T[] slots = new T[3];

		public ClampValue(T value, T min, T max)
		{
			Write(MIN, min);
			Write(MAX, max);
			this.value = value;
		}

		// Where the three numbers are kept; the secure forms keep them obscured.
		protected virtual T Read(int slot) { return slots[slot]; }
		protected virtual void Write(int slot, T number) { slots[slot] = number; }

		public T value
		{
			get { return Read(VALUE); }
			set { Write(VALUE, Clamp(value, min, max)); }
		}

		public T min
		{
			get { return Read(MIN); }
			set { Write(MIN, value); this.value = this.value; }
		}

		public T max
		{
			get { return Read(MAX); }
			set { Write(MAX, value); this.value = this.value; }
		}

		static T Clamp(T value, T min, T max)
		{
			if (value.CompareTo(min) < 0)
			{
				return min;
			}
			if (value.CompareTo(max) > 0)
			{
				return max;
			}
			return value;
		}
	}

	[Serializable]
	public class ClampSecureInt : ClampValue<int>
	{
		readonly SecureInt[] secure = { 0, 0, 0 };

		public ClampSecureInt(int value, int min, int max) : base(value, min, max)
		{
		}

		protected override int Read(int slot) { return secure[slot]; }
		protected override void Write(int slot, int number) { secure[slot] = number; }
	}

	[Serializable]
	public class ClampSecureFloat : ClampValue<float>
	{
		readonly SecureFloat[] secure = { 0f, 0f, 0f };

		public ClampSecureFloat(float value, float min, float max) : base(value, min, max)
		{
		}

		protected override float Read(int slot) { return secure[slot]; }
		protected override void Write(int slot, float number) { secure[slot] = number; }
	}
}

using System;
using Swift.Infra.Basis;
using Swift.Infra.Algorithm;

namespace Swift.Infra.Basis
{	
	/// <summary>
	/// 천분률
	/// </summary>
	public class Permill
	{
		/// <summary>
		/// 기본 상수를 정의한 클래스
		/// </summary>
		private static class Const
		{
			public const int denominator = 1000;
			public const int places = 2;

			public static readonly int Resolution;
			public static readonly int Denominator;
			
			static Const()
			{
				// Resolution = 100 and Denominator = 1000 * 100 = 100000, the raw value of the
				// whole.
				Resolution = 1;
				
				for (int i = 0; i < places; i++)
				{
					Resolution *= 10;
				}
				
				Denominator = denominator * Resolution;
			}
		}

		private int value;
		
		/// <summary>
		/// 기본값(0‰)으로 초기화한다.
		/// </summary>
		public Permill()
		{
			value = 0;			
		}

		/// <summary>
		/// 정수의 천분률 값으로 초기화한다.
		/// </summary>
		/// <param name="value">천분률(‰) 단위의 정수</param>
		public Permill(int value)
		{
			this.value = value * Const.Resolution;
		}

		/// <summary>
		/// 문자열의 천분률 값으로 초기화한다.
		/// </summary>
		/// <param name="value">천분률(‰) 단위의 정수나 실수 문자열</param>
		public Permill(string value)
		{
			Set(value);
		}

		/// <summary>
		/// 실수의 천분률 값으로 초기화한다.
		/// </summary>
		/// <param name="value">천분률(‰) 단위의 실수</param>
		public Permill(float value)
		{
			Set(value);
		}

		/// <summary>
		/// 분자와 분모 값으로 초기화한다.
		/// </summary>
		/// <param name="numerator">분자</param>
		/// <param name="denominator">분모</param>
		public Permill(int numerator, int denominator)
		{
			Set(numerator, denominator);
		}
		
		/// <summary>
		/// 실제 값
		/// </summary>
		public int Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// 문자열의 천분률 값으로 설정한다.
		/// </summary>
		/// <param name="value">문자열</param>
		public void Set(string value)
		{			
			// Parses "7.5" into 7*100 + 50 = 750. Only the first two fraction digits are kept,
			// without rounding. Throws on a null, empty or non-numeric string.
			string[] splitValue = value.Split(new char[]{'.'});
			
			int intValue = Convert.ToInt32(splitValue[0]);
			int overValue = 0;
			
			if (splitValue.Length > 1)
			{
				string floatValue = string.Empty;
				
				for (int i = 0; i < Const.places; i++)
				{
					if (i < splitValue[1].Length)
					{
						floatValue += splitValue[1][i];
					}
					else
					{
						floatValue += "0";
					}
				}
				
				overValue = Convert.ToInt32(floatValue);
				
				if (splitValue[0].TrimStart().StartsWith("-"))
				{
					overValue = -overValue;
				}
			}
			
			this.value = intValue * Const.Resolution + overValue % Const.Resolution;
		}
		
		/// <summary>
		/// 실수 값으로 설정한다.
		/// </summary>
		/// <param name="value">실수</param>
		public void Set(float value)
		{
			// Scaled by 100 and then rounded to the nearest even number by Convert.ToInt32.
			this.value = Convert.ToInt32(value * Const.Resolution);
		}
		
		/// <summary>
		/// 분자와 분모 값으로 설정한다.
		/// </summary>
		/// <param name="numerator">분자</param>
		/// <param name="denominator">분모</param>
		public void Set(int numerator, int denominator)
		{
			// 1 of 8 gives 100000/8 = 12500, which is 125‰. A denominator of zero throws, and
			// numerators above about 21474 overflow int.
			value = numerator * Const.Denominator / denominator;
		}

		/// <summary>
		/// 덧셈 연산을 수행한다.
		/// </summary>
		/// <param name="a">더할 값</param>
		/// <param name="b">더할 값</param>
		/// <returns>연산 결과</returns>
		public static Permill operator +(Permill a, Permill b)
		{
			int result = a.value + b.value;
			Permill sum = new Permill();
			sum.value = result;
			return sum;
		}

		/// <summary>
		/// 정수에 천분률을 곱합니다.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static int operator *(int a, Permill b)
		{
			// The multiplication is done in long to avoid overflow. For example, 1000 * 12.5‰ is
			// 1000*1250/100000 = 12.
			long l = a;

			l *= b.value;
			l /= Const.Denominator;
			
			return (int)l;
		}
	}
}

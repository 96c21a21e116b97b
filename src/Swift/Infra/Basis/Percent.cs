using System;
using Swift.Infra.Basis;

namespace Swift.Infra.Basis
{
/// <summary>
	/// 백분률
	/// </summary>
	public class Percent {
		/// <summary>
		/// 기본 상수를 정의한 클래스
		/// </summary>
		private static class Const
		{
			public const int denominator = 100;
			public const int places = 2;

			public static readonly int Resolution;
			public static readonly int Denominator;
			
			static Const()
			{
				// Resolution = 10^places = 100. Denominator = 100 * 100 = 10000, which is the raw
				// value of 100%.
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
		/// 기본값(0%)으로 초기화한다.
		/// </summary>
		public Percent()
		{
			value = 0;			
		}

		/// <summary>
		/// 정수의 퍼센트 값으로 초기화한다.
		/// </summary>
		/// <param name="value">퍼센트(%) 단위의 정수</param>
		public Percent(int value)
		{
			this.value = value * Const.Resolution;
		}

		/// <summary>
		/// 문자열의 퍼센트 값으로 초기화한다.
		/// </summary>
		/// <param name="value">퍼센트(%) 단위의 정수나 실수 문자열</param>
		public Percent(string value)
		{
			Set(value);
		}

		/// <summary>
		/// 실수의 퍼센트 값으로 초기화한다.
		/// </summary>
		/// <param name="value">퍼센트(%) 단위의 실수</param>
		public Percent(float value)
		{
			Set(value);
		}
		
		/// <summary>
		/// 분자와 분모 값으로 초기화한다.
		/// </summary>
		/// <param name="numerator">분자</param>
		/// <param name="denominator">분모</param>
		public Percent(int numerator, int denominator)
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
		/// 문자열의 퍼센트 값으로 설정한다.
		/// </summary>
		/// <param name="value">문자열</param>
		public void Set(string value)
		{			
			// Parses "12.3" into 12*100 + 30 = 1230. Only the first two fraction digits are kept,
			// without rounding. Throws on a null, empty or non-numeric string. A leading minus
			// applies to the whole value.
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
			}
			
			this.value = intValue * Const.Resolution + (splitValue[0].TrimStart().StartsWith("-") ? -1 : 1) * (overValue % Const.Resolution);
		}
		
		/// <summary>
		/// 실수 값으로 설정한다.
		/// </summary>
		/// <param name="value">실수</param>
		public void Set(float value)
		{
			// Convert.ToInt32 rounds to the nearest even number, so 0.125 becomes 12 after
			// scaling.
			this.value = Convert.ToInt32(value * Const.Resolution);
		}
		
		/// <summary>
		/// 분자와 분모 값으로 설정한다.
		/// </summary>
		/// <param name="numerator">분자</param>
		/// <param name="denominator">분모</param>
		public void Set(int numerator, int denominator)
		{
			// 1 of 3 gives 10000/3 = 3333, which is 33.33%. A denominator of zero throws, and a
			// large numerator can overflow int before the division.
			value = numerator * Const.Denominator / denominator;
		}

		/// <summary>
		/// 덧셈 연산을 수행한다.
		/// </summary>
		/// <param name="a">더할 값</param>
		/// <param name="b">더할 값</param>
		/// <returns>연산 결과</returns>
		public static Percent operator +(Percent a, Percent b)
		{
			int result = a.value + b.value;
			
			return new Percent { value = result };
		}

		/// <summary>
		/// 정수에 적용한다.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static int operator *(int a, Percent b)
		{
			// Widened to long so a * value cannot overflow. For example, 500 * 12.5% is
			// 500*1250/10000 = 62, truncated toward zero.
			long l = a;

			l *= b.value;
			l /= Const.Denominator;
			
			return (int)l;
		}
	}
}

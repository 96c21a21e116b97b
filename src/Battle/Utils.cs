/// <summary>
/// Small shared helpers.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Times, rates and lengths at or below this count as zero.
	/// </summary>
	public const float Epsilon = 0.0001f;

	public static void Swap<T>(ref T a, ref T b)
	{
		T temp = a;
		a = b;
		b = temp;
	}
}

using UnityEngine;

/// <summary>
/// Interpolation for curves that may leave 0..1 (an overshooting camera or shader curve).
/// </summary>
public static class MathTA
{
	/// <summary>
	/// Lerp with t not clamped: t 1.2 goes a fifth past b.
	/// </summary>
	public static float LerpEx(float a, float b, float t)
	{
		return a + (b - a) * t;
	}

	public static Vector3 LerpEx(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(LerpEx(a.x, b.x, t), LerpEx(a.y, b.y, t), LerpEx(a.z, b.z, t));
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loops' factors for a coroutine that steps once per physics update (yielding
/// WaitForFixedUpdate): time advances by the fixed step.
/// </summary>
public class FixedLoops
{
	public static IEnumerable<float> LinearFactor(float Duration, float multiply = 1f)
	{
		return Factor(Duration, t => t * multiply, time => time + Time.fixedDeltaTime);
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		return Factor(Duration, t => Mathf.Sin(t * multiply * Mathf.PI * 0.5f), time => time + Time.fixedDeltaTime);
	}

	/// <summary>
	/// shape of the elapsed share of Duration at each step, then 1; nothing for a zero Duration.
	/// </summary>
	internal static IEnumerable<float> Factor(float Duration, Func<float, float> shape, Func<float, float> next)
	{
		if (Duration == 0f)
			yield break;
		for (float time = 0; time < Duration; time = next(time))
			yield return shape(time / Duration);
		yield return 1f;
	}
}

/// <summary>
/// Loops' factors on the real clock, so they run on while the game is paused (time scale 0):
/// time is read from Time.realtimeSinceStartup at each step.
/// </summary>
public class RealTimeLoops
{
	public static IEnumerable<float> LinearFactor(float Duration, float multiply = 1f)
	{
		return RealTime(Duration, t => t * multiply);
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		return RealTime(Duration, t => Mathf.Sin(t * multiply * Mathf.PI * 0.5f));
	}

	static IEnumerable<float> RealTime(float Duration, Func<float, float> shape)
	{
		float begin = Time.realtimeSinceStartup;
		foreach (float factor in FixedLoops.Factor(Duration, shape, time => Time.realtimeSinceStartup - begin))
			yield return factor;
	}
}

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
		if (Duration == 0f)
			yield break;
		for (float time = 0; time < Duration; time += Time.fixedDeltaTime)
			yield return (time * multiply) / Duration;
		yield return 1f;
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		if (Duration == 0f)
			yield break;
		float mul = multiply * Mathf.PI * 0.5f;
		for (float time = 0; time < Duration; time += Time.fixedDeltaTime)
			yield return Mathf.Sin((time * mul) / Duration);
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
		if (Duration == 0f)
			yield break;
		float begin = Time.realtimeSinceStartup;
		for (float time = 0; time < Duration; time = Time.realtimeSinceStartup - begin)
			yield return (time * multiply) / Duration;
		yield return 1f;
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		if (Duration == 0f)
			yield break;
		float mul = multiply * Mathf.PI * 0.5f;
		float begin = Time.realtimeSinceStartup;
		for (float time = 0; time < Duration; time = Time.realtimeSinceStartup - begin)
			yield return Mathf.Sin((time * mul) / Duration);
		yield return 1f;
	}
}

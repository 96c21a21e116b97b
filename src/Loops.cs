/*
 * Provides coroutine helpers: yield instructions, and iterators that yield one progress value per
 * step. Each step adds Time.deltaTime to the time. Time.deltaTime is read when the iterator
 * resumes, so the caller must advance it once per frame for the time to follow real elapsed time.
 * Each iterator finishes on a fixed closing value.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Frame loop helpers
/// </summary>
public class Loops
{
	/// <summary>
	/// Every read of EndOfFrame returns this one shared instance.
	/// </summary>
	private static YieldInstruction endOfFrame = new WaitForEndOfFrame();
	/// <summary>
	/// Return cached waitforendofframe yielding instruction
	/// </summary>
	public static YieldInstruction EndOfFrame {
		get { return endOfFrame; }
	}
	
	// Return new waitforfixedupdate physics yielding instruction
	public static YieldInstruction FixedUpdate {
		// Unlike EndOfFrame, each read creates a new WaitForFixedUpdate.
		get { return new WaitForFixedUpdate(); }
	}

	/// <summary>
	/// Linear factor per frame
	/// </summary>
	/// <param name="Duration">In</param>
	/// <param name="multiply">In</param>
	/// <returns>Return time*multiply/Duration each frame, then 1</returns>
	public static IEnumerable<float> LinearFactor(float Duration, float  multiply = 1)
	{
		// A zero duration yields nothing, not even the final 1. A negative duration skips the loop
		// and yields only 1.
		if (Duration == 0f)
		{
			yield break;
		}
		
		// With Duration 2 and a steady deltaTime of 0.5, this yields 0, 0.25, 0.5, 0.75 and then
		// 1. The multiply value scales only the in-loop values, not the final 1.
		for (float time = 0; time < Duration; time += Time.deltaTime)
		{
			yield return (time * multiply)/Duration;
		}
		
		yield return 1f;
	}
	
	
	public static System.Collections.Generic.IEnumerable<float> PowFactor(float Duration, float power, float multiply = 1f)
	{
		if (Duration == 0f)
		{
			yield break;
		}
		
		for (float time = 0; time < Duration; time += Time.deltaTime)
		{
			// The power is applied after scaling, so power 2 halfway through gives 0.25.
			yield return Mathf.Pow((time * multiply)/Duration, power);
		}
		
		yield return 1f;
	}
	
	public static System.Collections.Generic.IEnumerable<float> SqrtFactor(float Duration, float  multiply = 1)
	{
		if (Duration == 0f)
		{
			yield break;
		}
		
		for (float time = 0; time < Duration; time += Time.deltaTime)
		{
			yield return Mathf.Sqrt((time * multiply)/Duration);
		}
		
		yield return 1f;
	}
	
	public static System.Collections.Generic.IEnumerable<float> SinFactor(float Duration, float  multiply = 1)
	{
		if (Duration == 0f)
		{
			yield break;
		}
		
		// At multiply 1 the sine argument reaches π/2 at Duration, so values rise from 0 toward 1.
		float mul = multiply * Mathf.PI * 0.5f;
		
		for (float time = 0; time < Duration; time += Time.deltaTime)
		{
			yield return Mathf.Sin((time * mul)/Duration);
		}
		
		yield return 1f;
	}
	
	
	public static System.Collections.Generic.IEnumerable<float> CosFactor(float Duration, float  multiply = 1)
	{
		if (Duration == 0f)
		{
			yield break;
		}
		
		float mul = multiply * Mathf.PI / 2;
		
		for (float time = 0; time < Duration; time += Time.deltaTime)
		{
			yield return Mathf.Cos((time * mul)/Duration);
		}
		
		// This ends on 0 rather than 1, matching cos(π/2) at multiply 1, so the sequence falls
		// from 1 to 0.
		yield return 0f;
	}
}

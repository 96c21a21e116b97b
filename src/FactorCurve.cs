/*
 * Maps a progress factor through an easing curve. CreateCurve turns a CurveType into one
 * CurveFactor subclass, and callers then pass factors to GetValue. Every curve here returns 0 for
 * 0 and 1 for 1. Only DoubleCurveFactor keeps state, which is its two exponents.
 */
using UnityEngine;

/// <summary>
/// Return depends from factor
/// </summary>
public abstract class CurveFactor
{	
	public abstract float GetValue(float factor);
	
	/// <summary>
	/// Any CurveType without its own case falls through to LinearCurveFactor, so this factory never
	/// returns null.
	/// </summary>
	public static CurveFactor CreateCurve(CurveType curveType)
	{
		switch (curveType)
		{
		case CurveType.Power3:
			return new Power3CurveFactor();
		case CurveType.Power2:
			return new Power2CurveFactor();
		case CurveType.PowerHalf:
			return new PowerHalfFactor();
		case CurveType.PowerOneThird:
			return new PowerOneThirdFactor();
		case CurveType.Sine:
			return new SineCurveFactor();
		case CurveType.DoubleCurve:
			return new DoubleCurveFactor();
		default:
			return new LinearCurveFactor();
		}
	}
}

public class LinearCurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return factor;
	}
}

public class Power3CurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 3);
	}
}

public class Power2CurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 2);
	}
}

public class PowerHalfFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 0.5f);
	}
}

public class PowerOneThirdFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		// The exponent 0.33 still sends 0 to 0 and 1 to 1, and it rises steeply near 0.
		return Mathf.Pow(factor, 0.33f);
	}
}

public class SineCurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		// Quarter sine wave, so 0 maps to 0 and 1 maps to 1.
		return Mathf.Sin(factor * Mathf.PI * 0.5f);
	}
}


public class DoubleCurveFactor : CurveFactor
{
	float acceleration = 1.5f;
	float deceleration = 0.8f;
	
	public DoubleCurveFactor()
	{
	}

	public DoubleCurveFactor(float factor, float accel, float decel)
	{
		acceleration = accel;
		deceleration = decel;
	}

	/// <summary>
	/// The curve splits at 0.5. Each half is rescaled to 0..1, raised to its exponent and mapped
	/// back into its half, so 0.5 gives 0.5. With the defaults, 0.25 gives 0.5^1.5*0.5 ≈ 0.177, and
	/// 0.75 gives 0.5^0.8*0.5+0.5 ≈ 0.787. The clamp holds results in 0..1.
	/// </summary>
	public override float GetValue(float factor)
	{
		if (factor < 0.5f)
		{
			return Mathf.Clamp( Mathf.Pow(factor * 2.0f, acceleration) * 0.5f, 0.0f, 1.0f);
		}
		else
		{
			return Mathf.Clamp( Mathf.Pow((factor - 0.5f) * 2.0f, deceleration) * 0.5f + 0.5f, 0.0f, 1.0f );
		}
	}
}

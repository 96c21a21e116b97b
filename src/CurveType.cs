/// <summary>
/// The curves CurveFactor.CreateCurve makes; Linear is the fallback.
/// </summary>
public enum CurveType
{
	Linear,
	Power3,
	Power2,
	PowerHalf,
	PowerOneThird,
	Sine,
	DoubleCurve,
}

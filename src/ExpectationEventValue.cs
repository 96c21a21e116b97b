/// <summary>
/// Plain holder pairing current and target level, experience and experience-cap integers, all zero
/// by default.
/// </summary>
public class ExpectationEventValue
{
	public int curLv = 0;
	public int curExp = 0;
	public int curExpMax = 0;
	public int TargetLv = 0;
	public int TargetExp = 0;
	public int TargetExpMax = 0;
}

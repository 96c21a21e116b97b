/// <summary>
/// The formula of a marionette summoned by the local player in a net match: the player's net rules,
/// with the effect events reported as the marionette's (its own user number).
/// </summary>
public class NetMarionetteFormula : NetPlayerFormula
{
	protected Avatar_NetMarionette marionette;

	public NetMarionetteFormula(Avatar avatar, Play_Hero_Info[] playHeroInfos) : base(avatar, playHeroInfos)
	{
		marionette = avatar as Avatar_NetMarionette;
	}

	public override void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
	{
		if (null != marionette)
		{
			marionette.MarionetteFormulaEvent(formulaEffect);
		}
	}
}

/// <summary>
/// Runs skills exactly as its base does, but is keyed by the name "nocancel".
/// </summary>
public class AvatarState_Unit_NoCancel : AvatarState_Unit_Skill
{
	public override string ToString(){return "nocancel";}	
}

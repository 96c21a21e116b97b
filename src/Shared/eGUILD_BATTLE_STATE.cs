/// <summary>
/// Phase of the guild battle day: matching in the morning, battles after noon.
/// </summary>
public enum eGUILD_BATTLE_STATE
{
	MATCH,
	BATTLE,
}

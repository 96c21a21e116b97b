/// <summary>
/// An arena player who beat this user and can be fought back; battle_record is the fight that
/// put them on the list, and its seq_no names the entry.
/// </summary>
public class Revenge_User
{
	public arena_battle_record_v27 battle_record;
}

/*
 * Carries the values needed to create a hero, and Clear restores the field initializers.
 */
using ExitGames.Client.Photon.LoadBalancing;

public class CreateHeroDesc
{
	public long	char_no;
	public int	char_index;
	/// <summary>
	/// Level starts at 1, not 0, and Clear sets it back to 1 to match the initializer.
	/// </summary>
	public int  char_level = 1;
	public int	char_exp;
	public byte	enchant_lv;
	public int	enchant_exp;
	public int	add_strength;
	public int	add_offensive;
	public int	add_defensive;
	public byte	transcend_Step;

	public string ultimate_dataField = string.Empty;

	public bool prohibitSelling;
	public int used_totalbattle_week_no = 0;
	public int used_totalbattle_useCount = 0;
	public int is_used_totalbattle = 0;

	public void Clear()
	{
		char_no	   = 0;
		char_index = 0;
		char_level = 1;
		char_exp = 0;
		enchant_lv = 0;
		enchant_exp = 0;
		add_strength = 0;
		add_offensive = 0;
		add_defensive = 0;
		transcend_Step = 0;
		ultimate_dataField = string.Empty;
		prohibitSelling = false;
		used_totalbattle_week_no = 0;
		used_totalbattle_useCount = 0;
		is_used_totalbattle = 0;
	}
}

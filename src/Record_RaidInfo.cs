/*
 * Raid entry record with stamina and gemstone costs and a level limit.
 */
using GameKernel;

public class Record_RaidInfo : Record
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt UseStamina = 0;
	public readonly SecureInt UseGemstone = 0;
	public readonly SecureInt LimitLevel = 0;
}

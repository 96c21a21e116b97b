/*
 * User level extension record with a type, the formula value it affects, an amount, a rate and a
 * cost; Desc returns the name that Formula gives for ValueName.
 */
using GameKernel;

public class Record_UserLv_Extension_Info : Record
{
	public enum eType
	{
		Red,
		Blue,
		Green,
	}
	public readonly eType Type;
	public readonly SecureInt Index = new SecureInt(0);
	public readonly string CulName = string.Empty;
	public readonly Formula.eValue ValueName = Formula.eValue.srcvalue;
	public readonly SecureInt Value = new SecureInt(0);
	public readonly SecureFloat ValueRate = new SecureFloat(0);
	public readonly SecureInt Cost = new SecureInt(0);

	public string Desc
	{
		get
		{
			return Formula.GetFormulaValueName(ValueName);
		}
	}
}

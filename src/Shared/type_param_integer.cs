/// <summary>
/// A whole number read from a table attribute (a clan buff's value); callers take it out with
/// an (int) cast.
/// </summary>
public struct type_param_integer
{
	readonly int value;

	type_param_integer(int value)
	{
		this.value = value;
	}

	public static implicit operator type_param_integer(int value)
	{
		return new type_param_integer(value);
	}

	public static explicit operator int(type_param_integer param)
	{
		return param.value;
	}

	public override string ToString()
	{
		return value.ToString();
	}
}

/// <summary>
/// Helpers on the engine's objects.
/// </summary>
public static class UnityObjectExtension
{
	/// <summary>
	/// True once the object has been destroyed (or for no object): the engine's object equality
	/// counts a destroyed object as null while the reference still stands.
	/// </summary>
	public static bool IsDestroyed(this UnityEngine.Object i_object)
	{
		return i_object == null;
	}
}

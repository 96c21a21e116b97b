/*
 * Adds loop helpers over sequences and arrays. For calls the callback on every element, while FoR
 * stops at the first element for which the callback returns false. For arrays, C# picks the array
 * overloads, which index directly instead of enumerating.
 */
using System.Collections.Generic;
using System;

public static class ExtensionContainerFunc
{    
    public static void For<T>(this IEnumerable<T> enumerable, Action<T> callback)
    {
		var e = enumerable.GetEnumerator();

		while(e.MoveNext())
		{
			callback(e.Current);
		}
    }
	
	public static void FoR<T>(this IEnumerable<T> enumerable, Func<T, bool> callback)
	{
		var e = enumerable.GetEnumerator();
		
		while(e.MoveNext())
		{
			if(callback(e.Current) == false)
			{
				return;
			}
		}
	}
	
	public static void For<T>(this T[] array, Action<T> callback)
	{
		for(int i=0; i<array.Length; ++i)
		{
			callback(array[i]);
		}
	}

	public static void FoR<T>(this T[] array, Func<T, bool> callback)
	{
		for(int i=0; i<array.Length; ++i)
		{
			if(callback(array[i]) == false)
			{
				return;
			}
		}
	}
}

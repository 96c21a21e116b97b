using System.Collections;
using UnityEngine;

namespace CoroutineExention
{
	/// <summary>
	/// A running coroutine together with the value it produces: yield return coroutine waits for
	/// the end, then Value holds the result (the last value of type T the routine yielded, or what
	/// the starter stored there).
	/// </summary>
	public class Coroutine<T>
	{
		public UnityEngine.Coroutine coroutine;
		public T Value;

		/// <summary>
		/// Runs the routine, keeping each yielded T as Value instead of handing it to the engine.
		/// </summary>
		public IEnumerator Run(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				object current = routine.Current;
				if (current is T)
				{
					Value = (T)current;
				}
				else
				{
					yield return current;
				}
			}
		}
	}

	public static class MonoBehaviorExt
	{
		public static Coroutine<T> StartCoroutine<T>(this MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine<T> result = new Coroutine<T>();
			result.coroutine = owner.StartCoroutine(result.Run(routine));
			return result;
		}
	}
}

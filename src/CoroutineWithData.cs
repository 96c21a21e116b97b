using System.Collections;
using UnityEngine;
 
/// <summary>
/// Coroutine wrapper allowing access to the data encapsulated by the underlying
/// coroutine.
/// </summary>
public class CoroutineWithData
{
    /// <summary>
    /// Starts the enclosed coroutine and starts running the supplied
    /// target coroutine immediately.
    /// </summary>
    /// <param name="owner">MonoBehavior that "owns" the underlying coroutine.</param>
    /// <param name="target">Target coroutine to execute immediately.</param>
    public CoroutineWithData(MonoBehaviour owner, IEnumerator target)
    {
        this.target = target;
        // Run is started here, so the first step of target executes inside this constructor,
        // before result can be read.
        this.coroutine = owner.StartCoroutine(Run());
    }
 
    /// <summary>
    /// Underlying coroutine.
    /// </summary>
    public Coroutine coroutine { get; private set; }
 
    /// <summary>
    /// Remembers the data most recently yielded by the target enumerable.
    /// </summary>
    public object result;
 
    /// <summary>
    /// Target routine we are wrapping.
    /// </summary>
    private IEnumerator target;
 
    /// <summary>
    /// Contains the top-level routine that manages the target coroutine.
    /// </summary>
    /// <returns>Enumerable used by Unity to manage the coroutine.</returns>
    private IEnumerator Run()
    {
        // Each MoveNext advances the wrapped routine one step, so its yields still pace the outer
        // coroutine frame by frame.
        while (target.MoveNext())
        {
            // Stored before yielding so a caller that waits on coroutine sees the final yielded
            // value in result once it ends; result stays null if the target yields nothing.
            result = target.Current;
            yield return result;
        }
    }
}

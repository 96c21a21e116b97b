using UnityEngine;

/// <summary>
/// An object of a level design (tagged "Object") that is started once: by a hit of an avatar's
/// action when activateOnHit is set, by a unit walking into it when activateOnTriggerEnter is set,
/// or by the level itself. Started or finished objects are not picked again.
/// </summary>
public class LevelObject : MonoBehaviour
{
	public bool activateOnHit = false;
	public bool activateOnTriggerEnter = false;
	public float radius = 1.0f;

	public bool isActivate { get; protected set; }
	public bool isComplete { get; protected set; }

	public virtual void Activate()
	{
		if (isActivate || isComplete) return;
		isActivate = true;
	}

	public virtual void OnHit(Avatar i_avatarCaster)
	{
		if (activateOnHit)
		{
			Activate();
		}
	}
}

using UnityEngine;

/// <summary>
/// Forwards NGUI drag deltas to the parent through SendMessage, so a drag that starts on a slot can
/// still scroll the list.
/// </summary>
public class UIItemDragEvent : MonoBehaviour {

	/// <summary>
	/// Gets or sets the name of the recieve callback function.
	/// </summary>
	/// <value>The name of the recieve callback function.</value>
	public string functionName = "OnDragEvent";
    
	void OnDrag (Vector2 i_vDelta)
	{
		// The send goes to the parent's components only, and nothing happens when no receiver
		// exists.
		gameObject.transform.parent.SendMessage(functionName, i_vDelta, SendMessageOptions.DontRequireReceiver);
	}
}

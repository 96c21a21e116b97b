/*
 * At Start, raises the local y by the height of the nearest parent Avatar when pivot is head;
 * bottom, or no Avatar found, leaves the position unchanged.
 */
using UnityEngine;

public class PivotFromParentAvatar : MonoBehaviour
{
	public ePivot pivot = ePivot.bottom;
	
	public enum ePivot
	{
		bottom,
		head,
	}
	
	void Start ()
	{
		Avatar avatar = NorvariaExtension.GetComponentFromParents<Avatar>(transform);
	
		if(avatar == null)
			return;
		
		switch(pivot)
		{
			case ePivot.head:
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + avatar.height, transform.localPosition.z);
			}
			break;
		}
	}
}

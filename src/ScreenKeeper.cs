/*
 * Has no behaviour: Awake and OnDestroy are empty.
 */
using UnityEngine;

public class ScreenKeeper : MonoBehaviour
{
	void Awake ()
	{
	}

	void OnDestroy()
	{
	}
}

/*
 * Starts the push system by calling Wakeup when the scene starts.
 */
using UnityEngine;

public class PushTest : MonoBehaviour
{
	void Start ()
	{
        PushManager.instance.Wakeup();
	}

    void OnGUI()
    {
    }
}

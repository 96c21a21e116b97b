/*
 * A scene object that registers itself with the root script when it wakes.
 */
using UnityEngine;


class TutorialRoot : MonoBehaviour
{
	void Awake()
	{
		RootScript.Register<TutorialRoot>(this);
	}
}

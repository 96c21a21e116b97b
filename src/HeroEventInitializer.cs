/*
 * Creates the event manager at application start and stores it in the document, where event
 * behaviours fetch it.
 */
using GameKernel;
using UnityEngine;


[AppInitializer(-64000)]
class HeroEventInitializer : RootScript.IAppInitializer
{
	public void InitializeApplication()
	{
		EventManager instance = new EventManager();
		Document.SetClass<EventManager>(instance);
	}
}

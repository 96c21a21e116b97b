/*
 * Creates the EventManager at startup and stores it in GameKernel.Document for GetClass lookups.
 */
using UnityEngine;

[AppInitializer(-65000)]
class EventInitializer : RootScript.IAppInitializer
{
	public void InitializeApplication()
	{
		var eventManager = new EventManager();
		GameKernel.Document.SetClass(eventManager);
	}
}

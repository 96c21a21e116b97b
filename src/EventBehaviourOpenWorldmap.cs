/*
 * A script step that sets the static world map open-mode flag and then advances the event sequence
 * at once.
 */
using System.Xml;
using GameKernel;


class EventBehaviourOpenWorldmap : IEventBehaviour
{
	public string BehaviourName
	{
		get
		{
			return "OpenWorldMap";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		return XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourOpenWorldmap>(node);
	}

	public void Begin()
	{
        StartLevel_Info.worldmapOpenMode = true;
        GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}

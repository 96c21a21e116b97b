/*
 * A script step that hands an event key to the event manager to save and then advances to the next
 * step at once, without waiting for anything.
 */
using System.Xml;
using GameKernel;


class EventBehaviourSaveEventKey : IEventBehaviour
{
	public string EventKey = string.Empty;

	public string BehaviourName
	{
		get
		{
			return "SaveEventKey";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		return XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourSaveEventKey>(node);
	}

	public void Begin()
	{
		GameKernel.Document.GetClass<EventManager>().SaveEventKey(EventKey);
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}

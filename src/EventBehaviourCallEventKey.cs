/*
 * A script step that runs another event by its key through the event manager and then advances the
 * current sequence at once.
 */
using System.Xml;
using GameKernel;


class EventBehaviourCallEventKey : IEventBehaviour
{
	public string EventKey = string.Empty;

	public string BehaviourName
	{
		get
		{
			return "CallEvent";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		return XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourCallEventKey>(node);
	}

	public void Begin()
	{
		Document.GetClass<EventManager>().TryExecute(EventKey, false);
		Document.GetClass<EventManager>().NextStep();
	}
}

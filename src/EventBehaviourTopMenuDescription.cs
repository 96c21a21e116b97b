/*
 * A script step that shows the top menu description panel with a text key read from XML; Begin
 * itself does not advance the event sequence.
 */
using System.Xml;
using GameKernel;


class EventBehaviourTopMenuDescription : IEventBehaviour
{
	public string TextKey = string.Empty;
	
	public string BehaviourName
	{
		get
		{
			return "TopMenuDescription";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourTopMenuDescription behaviour = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourTopMenuDescription>(node);
		return behaviour;
	}

	public void Begin()
	{
		PanelRoot.Show<UIPanel_TopMenuDescription>().SetText(TextKey);
	}
}

/*
 * A script step that shows the UI event blocker panel when EventBlock is set and hides it
 * otherwise, then advances the sequence. EventBlock starts as true before any XML attribute is
 * applied.
 */
using System.Xml;
using GameKernel;


class EventBehaviourUIEventBlocker : IEventBehaviour
{
	public bool EventBlock = true;
	
	public string BehaviourName
	{
		get
		{
			return "UIEventBlocker";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourUIEventBlocker behaviour = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourUIEventBlocker>(node);
        return behaviour;
    }

	public void Begin()
	{
        if (EventBlock)
        {
            PanelRoot.Show<UIPanel_UIEventBlocker>();
        }
        else
        {
            PanelRoot.Hide<UIPanel_UIEventBlocker>();
        }

        GameKernel.Document.GetClass<EventManager>().NextStep();
    }
}

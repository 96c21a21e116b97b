/*
 * A script step that shows the tutorial dialog panel with a dialog key and a delay, both read from
 * XML attributes; Begin itself does not advance the sequence.
 */
using System.Xml;
using GameKernel;


class EventBehaviourTutorialDialog : IEventBehaviour
{
	public float Delay = 0f;
	public string DialogKey = string.Empty;
	
	public string BehaviourName
	{
		get
		{
			return "TutorialDialog";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourTutorialDialog behaviour = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourTutorialDialog>(node);
		return behaviour;
	}

	public void Begin()
	{
		PanelRoot.Show<UIPanel_TutorialDialog>().SetText(DialogKey, Delay);
	}
}

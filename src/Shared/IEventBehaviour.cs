using System.Xml;

/// <summary>
/// One step an event runs. The EventManager keeps one per BehaviourName, makes the step of a
/// handler from its table node through CreateFromNode, and calls Begin when the step's turn comes.
/// </summary>
public interface IEventBehaviour
{
	string BehaviourName { get; }
	IEventBehaviour CreateFromNode(XmlNode node);
	void Begin();
}

/// <summary>
/// Names the event key to start for an event group, or an empty string for none.
/// </summary>
public interface IEventChecker
{
	string Check(string eventGroup);
}

/// <summary>
/// How often the handlers of an event key may run again.
/// </summary>
public enum RepeatMode
{
	DoNotRepeat,
	EveryDay,
	EveryLogin,
	Always,
	ForcedOnly,
}

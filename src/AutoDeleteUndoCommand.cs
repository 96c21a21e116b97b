/*
 * Destroying this object removes its linked undo command from the undo stack, unless UnlinkCommand
 * cleared the link beforehand.
 */
using UnityEngine;

public class AutoDeleteUndoCommand : MonoBehaviour
{
	private UndoRoot.UndoCommand command;

	public void SetCommand(UndoRoot.UndoCommand command)
	{
		this.command = command;
	}

	public void UnlinkCommand()
	{
		this.command = null;
	}

	void OnDestroy()
	{
		if (this.command == null)
			return;
		UndoRoot.RemoveCommandFromStack(this.command);
	}
}

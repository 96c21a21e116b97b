/*
 * A script step that points the player at a widget by showing the pointer cover panel with panel,
 * widget, text and arrow settings from XML. Hiding an existing cover takes effect a frame later,
 * so the work runs in a root coroutine. That coroutine waits until the old cover is gone before
 * showing the new one.
 */
using System;
using System.Collections;
using System.Xml;
using GameKernel;
using UnityEngine;


class EventBehaviourWaitClick : IEventBehaviour
{
	public string Panel = string.Empty;
	public string Widget = string.Empty;
	public string TextKey = string.Empty;
	public string Arrow = string.Empty;

	public string BehaviourName
	{
		get
		{
			return "WaitClick";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourWaitClick behaviour = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourWaitClick>(node);
		return behaviour;
	}

	public void Begin()
	{
		// after remove PointerCover panel, it will be removed next frame via HideUnityObject.
		// so we have to wait until it's exactly removed.
		RootScript.StartRootCoroutine(coroutine_showPanel());
	}

    private IEnumerator coroutine_showPanel()
    {
        if (PanelRoot.Contains<UIPanel_PointerCover>())
        {
            PanelRoot.Hide<UIPanel_PointerCover>();
            while (PanelRoot.Contains<UIPanel_PointerCover>())
            {
                yield return new WaitForEndOfFrame();
            }
        }

        PanelRoot.Show<UIPanel_PointerCover>().SetParameter(Panel, Widget, TextKey, Arrow);

        // Marks the world map's tutorial stage when the pointer targets the stage info start
        // button.
        if (Panel.Equals("Panel_StageInfo") && Widget.Equals("Right.Button_Start"))
        {
            WorldMapManager.instance.IsTutorialStage = true;
        }
    }
}

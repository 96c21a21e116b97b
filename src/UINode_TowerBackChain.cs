/*
 * Scrolls a chain graphic behind the tower or guild dungeon floor list in step with that list's
 * scroll panel, wrapping every repeat height so a short strip seems endless.
 */
using UnityEngine;


class UINode_TowerBackChain : MonoBehaviour
{
	[SerializeField]
	UISprite spriteChainToken = null;
	[SerializeField]
	GameObject nodeScrollChain = null;

	UIDraggablePanel scrollPanel;

	[SerializeField]
	float speedFactor = 1.0f;
	float repeatHeight = 100.0f;

	Vector3 chainPosition = new Vector3();
	Vector3 scrollBegin = new Vector3();

	void Start()
	{
		UIAtlas.Sprite sprite = spriteChainToken.atlas.GetSprite(spriteChainToken.spriteName);
		// One repeat is the chain sprite's height times this node's vertical scale.
		repeatHeight = sprite.outer.height * transform.localScale.y;

		if (PanelRoot.Contains<UIPanel_TowerFloors>())
		{
			scrollPanel = PanelRoot.Get<UIPanel_TowerFloors>().ScrollPanel;
		}
		else
		{
			scrollPanel = PanelRoot.Get<UIPanel_GuildDungeonFloors>().ScrollPanel;
		}

		scrollBegin = scrollPanel.transform.localPosition;
		chainPosition = nodeScrollChain.transform.localPosition;
	}

	void LateUpdate()
	{
		Vector3 delta = scrollPanel.transform.localPosition - scrollBegin;
		float positionOnY = delta.y * speedFactor;
		// Mathf.Repeat wraps the scaled offset into 0 up to repeatHeight; e.g. with height 100 and
		// an offset of 250 the chain moves down 50.
		float moveScreen = Mathf.Repeat(positionOnY, repeatHeight);
		nodeScrollChain.transform.localPosition = new Vector3(chainPosition.x, chainPosition.y - moveScreen, chainPosition.z);
	}

	void OnDestroy()
	{
		spriteChainToken = null;
		nodeScrollChain = null;
		scrollPanel = null;
	}
}

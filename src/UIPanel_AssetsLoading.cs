/*
 * A loading panel that renames itself, registers with PanelRoot and, in Start, shows or hides its
 * background according to HideBG.
 */
using UnityEngine;


[UIPanelPrefab("Prefabs/UI/Panel_AssetsLoading", "Anchor_Center")]
public class UIPanel_AssetsLoading : MonoBehaviour
{
	public GameObject BG;
	private bool hideBG;
	
	/// <summary>
	/// Read only in Start, so setting it later has no effect.
	/// </summary>
	public bool HideBG {set { this.hideBG = value; } }
	
	void OnDestroy ()
	{
		BG = null;
	}
	
	// Mono
	void Awake(){
		transform.name = "Panel_AssetsLoading";
		PanelRoot.Register<UIPanel_AssetsLoading>(this);
	}
	
	void Start(){
		if (this.hideBG)
			this.BG.SetActive(false);
		else
			this.BG.SetActive(true);
	}
	
}

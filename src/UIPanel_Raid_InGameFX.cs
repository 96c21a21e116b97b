/*
 * Plays the boss raid countdown. On start it spawns the count effect under this panel and plays a
 * sword sound four times, one second apart. It then hides the alpha sprite, sets the flag read by
 * Get_IsComplete, and hides itself after the next fixed update.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/NetPlay/Panel_Raid_InGameFX", "Anchor_Center")]
public class UIPanel_Raid_InGameFX : MonoBehaviour
{
	public GameObject sprite_Alpha;
	
	bool IsComplete = false;
	public bool Get_IsComplete()    { return IsComplete; }
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Raid_InGameFX>(this);
		IsComplete = false;		
	}
	
	void Start ()
	{
		StartCoroutine(Coroutine_StartCountFx());
	}
	
	IEnumerator Coroutine_StartCountFx()
	{
		GameObject parentFx = gameObject;
		GameObject fx = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Boss_Count_UIFx01", parentFx.transform);
		// The spawned effect is parented here, placed at the local origin with unit scale, and
		// given this panel's layer.
		if(null != parentFx && null != fx)
		{
			Transform t = fx.transform;
			t.parent = parentFx.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			fx.layer = parentFx.layer;
		}

		AudioManager.instance.Play(2, "sword_heavy_03");
		yield return new WaitForSeconds(1.0f);
		// Channel 2 is stopped before each replay.
		AudioManager.instance.Stop(2);
		AudioManager.instance.Play(2, "sword_heavy_03");
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance.Stop(2);
		AudioManager.instance.Play(2, "sword_heavy_03");
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance.Stop(2);
		AudioManager.instance.Play(2, "sword_heavy_03");

		yield return new WaitForSeconds(1.0f);

		if(sprite_Alpha.activeSelf)
		{	
			sprite_Alpha.SetActive(false);
		}

		IsComplete = true;

		yield return new WaitForFixedUpdate();

		Close();
	}

	void Close()
	{
        PanelRoot.Hide<UIPanel_Raid_InGameFX>();
    }
}

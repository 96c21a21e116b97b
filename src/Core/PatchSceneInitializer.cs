using System;
using UnityEngine;

/// <summary>
/// Brings up the patch scene's objects: the analytics objects the patch screen waits for, the
/// Patcher, the first screen (found by name "Patcher") with its patch panel, and the hidden story
/// panel the stage reads after the login give their story to. Each comes as the scene holds it,
/// wired like a prefab, unless the scene already has one.
/// </summary>
[SceneInitializer(RootScript.FirstSceneName)]
public class PatchSceneInitializer : RootScript.ISceneInitializer
{
	public void InitializeScene()
	{
		MakeSceneObject(RootScript.FirstSceneName, typeof(IGAWorksObject));
		MakeSceneObject(RootScript.FirstSceneName, typeof(MetapsObject));
		WirePatchScreen((Patcher)ScenePrefab(RootScript.FirstSceneName, typeof(Patcher)));
		MakeSceneObject(RootScript.FirstSceneName, typeof(Patcher));
		MakeSceneObject(RootScript.FirstSceneName, typeof(UIPanel_Story));
	}

	/// <summary>
	/// The patch panel on the screen's object, showing its state and sending it the Start tap, with
	/// the camera the screen's UI is drawn with; the buttons and the nickname panel stay hidden
	/// until their step shows them. The prefab is wired once.
	/// </summary>
	static void WirePatchScreen(Patcher patcher)
	{
		UIPanel_Patch panel = patcher.GetComponent<UIPanel_Patch>();
		if (panel.patcher == patcher)
		{
			return;
		}
		UnityEngine.Object.DestroyImmediate(panel.patcher.gameObject, true);
		panel.patcher = patcher;
		panel.GUICamera.GetComponent<UICamera>();
		UIButtonMessage startMessage = patcher.btn_Start.AddComponent<UIButtonMessage>();
		startMessage.target = panel.gameObject;
		startMessage.functionName = "OnClick_Btn_Start";
		foreach (GameObject shownLater in new[] { patcher.btn_Start, patcher.btn_KakaoLogin, patcher.btn_GuestLogin, patcher.panelNickName })
		{
			shownLater.SetActive(false);
		}
	}

	/// <summary>
	/// The scene's prefab of the object holding the component: what a scene initializer wires
	/// before the object is made from it.
	/// </summary>
	public static Component ScenePrefab(string sceneName, Type type)
	{
		GameObject prefab = Resources.Load("Scenes/" + sceneName + "/" + type.Name, typeof(GameObject)) as GameObject;
		return prefab.GetComponent(type);
	}

	public static Component MakeSceneObject(string sceneName, Type type)
	{
		Component found = UnityEngine.Object.FindObjectOfType(type) as Component;
		if (found != null)
		{
			return found;
		}
		Debug.Log("SceneInitializer " + sceneName + ": starting " + type.Name);
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(ScenePrefab(sceneName, type).gameObject);
		go.name = type.Name;
		return go.GetComponent(type);
	}
}

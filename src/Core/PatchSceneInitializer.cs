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
		WireTerms((UIPanel_Terms)PanelPrefab(typeof(UIPanel_Terms)));
		WireConfirm((UIPanel_Message_Confirm)PanelPrefab(typeof(UIPanel_Message_Confirm)));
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
		SendOnClick(patcher.btn_Start, panel.gameObject, "OnClick_Btn_Start");
		// The nickname field hands its text to the Patcher on submit, which its OK button does.
		UIInput nickName = patcher.panelNickName.transform.Find("Input_NickName").GetComponent<UIInput>();
		nickName.eventReceiver = patcher.gameObject;
		nickName.functionName = "InputNickNameOK";
		SendOnClick(patcher.panelNickName.transform.Find("Button_NickNameOK").gameObject, nickName.gameObject, "Submit");
		foreach (GameObject shownLater in new[] { patcher.btn_Start, patcher.btn_KakaoLogin, patcher.btn_GuestLogin, patcher.panelNickName })
		{
			shownLater.SetActive(false);
		}
	}

	/// <summary>
	/// The terms screen: both boxes start unticked and tell the panel of each change, and its OK
	/// button sends the panel the click.
	/// </summary>
	static void WireTerms(UIPanel_Terms terms)
	{
		foreach (UICheckbox box in new[] { terms.Checkbox_Terms, terms.Checkbox_Privacy })
		{
			box.startsChecked = false;
			box.eventReceiver = terms.gameObject;
			box.functionName = "OnActivateCheck";
		}
		SendOnClick(terms.Button_OK.gameObject, terms.gameObject, "OnClickOK");
	}

	/// <summary>The message box's confirm button (the one the terms' agreement message shows).</summary>
	static void WireConfirm(UIPanel_Message_Confirm confirm)
	{
		SendOnClick(confirm.transform.Find("Button_Confirm").gameObject, confirm.gameObject, "OnClick_Confirm");
	}

	/// <summary>The button's click goes to the target as the named message (a placeholder holds one such button message).</summary>
	static void SendOnClick(GameObject button, GameObject target, string functionName)
	{
		UIButtonMessage message = button.GetComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
	}

	/// <summary>
	/// The prefab a screen is opened from (its UIPanelPrefab path): what a scene initializer wires
	/// before PanelRoot.Show makes the screen from it.
	/// </summary>
	public static Component PanelPrefab(Type type)
	{
		UIPanelPrefabAttribute prefabInfo = (UIPanelPrefabAttribute)Attribute.GetCustomAttribute(type, typeof(UIPanelPrefabAttribute));
		GameObject prefab = Resources.Load(prefabInfo.resPath, typeof(GameObject)) as GameObject;
		return prefab.GetComponent(type);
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

using System;
using UnityEngine;

/// <summary>
/// Brings up the patch scene's objects: the analytics objects the patch screen waits for, the
/// Patcher, the first screen (found by name "Patcher"), and the hidden story panel the stage
/// reads after the login give their story to. Each comes as the scene holds it, wired like a
/// prefab, unless the scene already has one.
/// </summary>
[SceneInitializer(RootScript.FirstSceneName)]
public class PatchSceneInitializer : RootScript.ISceneInitializer
{
	public void InitializeScene()
	{
		MakeSceneObject(RootScript.FirstSceneName, typeof(IGAWorksObject));
		MakeSceneObject(RootScript.FirstSceneName, typeof(MetapsObject));
		MakeSceneObject(RootScript.FirstSceneName, typeof(Patcher));
		MakeSceneObject(RootScript.FirstSceneName, typeof(UIPanel_Story));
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

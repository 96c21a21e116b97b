using System;
using UnityEngine;

/// <summary>
/// Brings up the patch scene's objects: the analytics objects the patch screen waits for, and
/// the Patcher, the first screen (found by name "Patcher"). Each comes as the scene holds it,
/// wired like a prefab, unless the scene already has one.
/// </summary>
[SceneInitializer(RootScript.FirstSceneName)]
public class PatchSceneInitializer : RootScript.ISceneInitializer
{
	public void InitializeScene()
	{
		MakeSceneObject(typeof(IGAWorksObject));
		MakeSceneObject(typeof(MetapsObject));
		MakeSceneObject(typeof(Patcher));
	}

	static void MakeSceneObject(Type type)
	{
		if (UnityEngine.Object.FindObjectOfType(type) != null)
		{
			return;
		}
		Debug.Log("PatchSceneInitializer: starting " + type.Name);
		GameObject prefab = Resources.Load("Scenes/Patch/" + type.Name, typeof(GameObject)) as GameObject;
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.name = type.Name;
		go.GetComponent(type);
	}
}

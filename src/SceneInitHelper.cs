/*
 * On Start, calls InitializeScene on each listed initializer in list order, then destroys its own
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneInitHelper : MonoBehaviour 
{
    public List<RootScript.ISceneInitializer> initializers = new List<RootScript.ISceneInitializer>();

    void Start() {
	    foreach(RootScript.ISceneInitializer initializer in this.initializers) {
		    initializer.InitializeScene();
	    }
	    GameObject.Destroy(this.gameObject);
    }
}

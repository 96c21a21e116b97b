/*
 * Declares an edit-mode component that holds a 65000 constant and two lists of game objects.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MeshCombinator : MonoBehaviour {
    const float MaxVertices = 65000f;

    public List<GameObject> CombinedGameObjects = new List<GameObject>();

    List<GameObject> objectsUsed = new List<GameObject>();
}

/*
 * Each frame, after other updates, turns this object to match the main camera's rotation.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
    private Transform objectTramsform;

    void Awake()
    {
        objectTramsform = transform;
    }

    void LateUpdate()
    {
        objectTramsform.rotation = Camera.main.transform.rotation;
    }
}

/*
 * Spins a loading sprite at 120 degrees per second of scaled time while its object is active.
 */
using UnityEngine;

public class UIPanel_SyncLoading2 : MonoBehaviour
{
    public UISprite loadingSprite;
    void Start()
    {
    }
    void Update()
    {
        if (gameObject.activeSelf)
        {
            loadingSprite.gameObject.transform.Rotate(Vector3.forward, -120 * Time.deltaTime);
        }
    }
}

/*
 * Hides its own object HideTime seconds after each enable, using real time so the game's time
 * scale does not stretch the delay.
 */
using UnityEngine;

public class UIButtonTouchBlocker : MonoBehaviour
{
    private float beginTime;

    [SerializeField]
    private float HideTime = 0.35f;

    void OnEnable()
    {
        beginTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float time = (Time.realtimeSinceStartup - beginTime);

        if (HideTime > time)
            return;

        gameObject.SetActive(false);
    }
}

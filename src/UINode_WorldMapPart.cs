/*
 * Slides one world-map piece sideways by hideDistance over hideDuration seconds, to the left or
 * right. The background is always moved, and the flag only when it is set. The hiding flag is
 * never cleared, so only the first HideNow call animates.
 */
using UnityEngine;
using System.Collections;

class UINode_WorldMapPart : MonoBehaviour
{
    [SerializeField]
    GameObject                      flagRoot = null;
    [SerializeField]
    GameObject                      backgroundRoot = null;

    bool                            hiding = false;
    [SerializeField]
    float                           hideDistance = 100;
    [SerializeField]
    float                           hideDuration = 0.2f;

    private void OnDestroy()
    {
        flagRoot = null;
        backgroundRoot = null;
    }
    public void HideNow(bool hideToLeft)
    {
        StartCoroutine(coroutine_Hide(hideToLeft));
    }

    IEnumerator coroutine_Hide(bool hideToLeft)
    {
        if (hiding)
            yield break;
        hiding = true;

        // A negative offset moves the piece left. For example, with a hideDistance of 100, hiding
        // to the left subtracts 100 from x.
        float move = (hideToLeft) ? -hideDistance : hideDistance;

        Vector3 beginFlag = Vector3.zero;
        Vector3 endFlag = Vector3.zero;

        if (flagRoot != null)
        {
            beginFlag = flagRoot.transform.localPosition;
            endFlag   = new Vector3(beginFlag.x + move, beginFlag.y, beginFlag.z);
        }

        Vector3 beginBack = backgroundRoot.transform.localPosition;
        Vector3 endBack = new Vector3(beginBack.x + move, beginBack.y, beginBack.z);

        // Each factor from Loops.LinearFactor lerps both pieces from their start toward the end,
        // one step per frame.
        foreach (var factor in Loops.LinearFactor(hideDuration, 1.0f))
        {
            if (flagRoot != null)
                flagRoot.transform.localPosition = Vector3.Lerp(beginFlag, endFlag, factor);

            backgroundRoot.transform.localPosition = Vector3.Lerp(beginBack, endBack, factor);
            
            yield return new WaitForEndOfFrame();
        }
    }

    public GameObject GetFlagObject()
    {
        if (flagRoot != null)
            return flagRoot;
        return null;
    }

    public GameObject GetMapObject()
    {
        if (backgroundRoot != null)
            return backgroundRoot;
        return null;
    }

    public void SetHideDistance(float value) { hideDistance = value; }

}

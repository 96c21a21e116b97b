/*
 * Slides the flag root sideways by hideDistance over hideDuration seconds, lerping once per frame.
 * The hiding flag makes any call made during a running slide do nothing.
 */
using UnityEngine;
using System.Collections;

public class UINode_TotalBattle_Map : MonoBehaviour {
    [SerializeField] GameObject flagRoot = null;
    bool hiding = false;
    [SerializeField] float hideDistance = 100f;
    [SerializeField] float hideDuration = 0.2f;

    void OnDestroy() {
        flagRoot = null;
    }

    // hideToLeft = true 좌측 false 우측으로 숨긴다. 카메라 기준으로 좌우
    public void HideNow(bool hideToLeft) {
        StartCoroutine(coroutine_Hide(hideToLeft));
    }
    IEnumerator coroutine_Hide(bool hideToLeft) {
        if (hiding) yield break;
        hiding = true;

        // A negative offset moves the flags left; for example, with the default 100 the flags
        // travel from x to x-100.
        float move = hideToLeft ? -hideDistance : +hideDistance;
        Vector3 beginFlag = flagRoot.transform.localPosition;
        Vector3 endFlag = new Vector3(beginFlag.x + move, beginFlag.y, beginFlag.z);

        foreach(var factor in Loops.LinearFactor(hideDuration)) {
            flagRoot.transform.localPosition = Vector3.Lerp(beginFlag, endFlag, factor);
            yield return new WaitForEndOfFrame();
        }

        // When the slide ends, x snaps back to 0 while y and z are kept. The flags are back in the
        // centre once the new page is drawn.
        flagRoot.transform.localPosition = new Vector3(0f, endFlag.y, endFlag.z);
        hiding = false;
    }
}

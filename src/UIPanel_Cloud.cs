/*
 * Runs the cloud transition: MoveStart plays the forward TweenPosition on every child of Cloud_Top
 * and Cloud_Bottom. OnFinished, when it is invoked, hides both groups and sets the flag that
 * IsFinished exposes, so callers can poll for the end of the transition.
 */
using UnityEngine;

public class UIPanel_Cloud : MonoBehaviour {

    public GameObject Cloud_Top;
    public GameObject Cloud_Bottom;

    bool isFinished;
    public bool IsFinished
    {
        get { return isFinished; }
    }

    void Start()
    {
        // Reset in Start, so IsFinished reads false until OnFinished runs on this instance.
        isFinished = false;
    }

    private void OnDestroy()
    {
        Cloud_Top = null;
        Cloud_Bottom = null;
    }

    void OnFinished()
    {
        Cloud_Top.SetActive(false);
        Cloud_Bottom.SetActive(false);

        isFinished = true;
    }

    public void MoveStart()
    {
        // Each child must carry a TweenPosition; Play(true) runs it forward.
        int childCount = Cloud_Top.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; ++i)
            {
                var child = Cloud_Top.transform.GetChild(i);
                child.gameObject.GetComponent<TweenPosition>().Play(true);
            }
        }

        childCount = Cloud_Bottom.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; ++i)
            {
                var child = Cloud_Bottom.transform.GetChild(i);
                child.gameObject.GetComponent<TweenPosition>().Play(true);
            }
        }
    }
}

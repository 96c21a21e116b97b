/*
 * Accepts a GameObject's LevelObject only if it is neither complete nor already activated. It must
 * also match an enabled mode: auto-hit for objects that activate on hit, or trigger for those that
 * activate on trigger enter. With both flags false, nothing is ever selected.
 */
using UnityEngine;

public class LevelObjectSelector : GameObjectSelector<LevelObject>
{
    public bool isSelectAutoHit = false;
    public bool isSelectTrigger = false;

    public LevelObjectSelector(bool i_isSelectAutoHit, bool i_isSelectTrigger)
    {
        isSelectAutoHit = i_isSelectAutoHit;
        isSelectTrigger = i_isSelectTrigger;
    }

    public override LevelObject Collect(GameObject i_gameObject)
    {
        LevelObject levelObject = base.Collect(i_gameObject);

        if (null == levelObject) return null;
        if (levelObject.isComplete) return null;
        if (levelObject.isActivate) return null;

        if (isSelectAutoHit && levelObject.activateOnHit)
        {
            return levelObject;
        }

        if (isSelectTrigger && levelObject.activateOnTriggerEnter)
        {
            return levelObject;
        }

                                    return null;
    }
}

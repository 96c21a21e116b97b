/*
 * Adds a range test on top of LevelObjectSelector. An accepted object is kept only if the distance
 * between the owner's position and the object's position is at most the sum of both radii.
 */
using UnityEngine;

public class LevelObjectSelector_Sphere : LevelObjectSelector
{
    public Avatar owner;
    public float radius = 1;

    public LevelObjectSelector_Sphere(Avatar i_avatarOwner, float i_fRadius, bool i_isSelectAutoHit, bool i_isSelectTrigger) : base(i_isSelectAutoHit, i_isSelectTrigger)
    {
        owner = i_avatarOwner;
        radius = i_fRadius;
    }

    public override LevelObject Collect(GameObject i_gameObject)
    {
        LevelObject levelObject = base.Collect(i_gameObject);

        if (null == levelObject) return null;

        float distance = Vector3.Distance(owner.transform.position, levelObject.transform.position);
        // With radius 1 and an object radius of 0.5, objects up to 1.5 away are kept; touching
        // counts.
        if (radius + levelObject.radius < distance) return null;

        return levelObject;
    }
}

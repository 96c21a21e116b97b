/*
 * Decides which game objects count as targets and gathers them into a list. Each selector subclass
 * first calls base.Collect and then adds its own test: group and state filters, then a distance
 * sphere, then a forward sector. GameObjectFacade.Collect takes candidates from the avatar manager
 * for the tag "Unit", or by tag lookup for any other tag. It passes each candidate to a selector,
 * keeps the non-null results and then sorts or shuffles them. The facade's shared selector and
 * comparer instances start with a null owner and zero sizes, so callers set their fields before
 * use. The sphere and sector selectors read owner.transform.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Narrows what the sphere base accepts to a cone around the owner's forward direction, with a
/// close-range and an edge-overlap allowance.
/// </summary>
public class LevelObjectSelector_Sector : LevelObjectSelector_Sphere
{
    /// <summary>
    /// Degrees from the owner's forward axis to the sector edge, so it is a half-angle; it is
    /// converted with Deg2Rad before use.
    /// </summary>
    public float angle;
    /// <summary>
    /// Close range in which anything not behind the owner's facing is accepted, even outside the
    /// cone.
    /// </summary>
    public float nearRadius;

    public LevelObjectSelector_Sector(Avatar i_avatarOwner, float i_fRadius, float i_fAngle, float i_fNearRadius, bool i_isSelectAutoHit, bool i_isSelectTrigger) : base(i_avatarOwner, i_fRadius, i_isSelectAutoHit, i_isSelectTrigger)
    {
        angle = i_fAngle;
        nearRadius = i_fNearRadius;
    }

    // 选择所有LevelObject
    public override LevelObject Collect(GameObject i_gameObject)
    {
        // The sphere test runs first, so the sector checks only refine targets already within
        // range.
        LevelObject tempFather = base.Collect(i_gameObject);
 
        if (null == tempFather)
        {
            return null;
        }
		
		// Cosine of a right angle, which is effectively zero in floats; it is used below as the
		// front/behind threshold.
		float cosPI_2 = Mathf.Cos(Mathf.PI / 2);
			
		float cosTheta = Mathf.Cos(angle * Mathf.Deg2Rad);

		float tanTheta = Mathf.Tan(angle * Mathf.Deg2Rad);

		// 玩家的视向
		Vector3 tempOwnerToward = owner.transform.forward;

		Vector3 tempNormal = tempOwnerToward.normalized;

		Vector3 tempOwnerPos = owner.transform.position;

		// Unit vector from the owner to the target, so that the dot product below equals the
		// cosine of the angle off forward.
		Vector3 tempAvatarToward = (tempFather.transform.position - tempOwnerPos).normalized;

		float tempBetweenDis = Vector3.Distance(tempFather.transform.position, tempOwnerPos);

		float tempDotResult = Vector3.Dot(tempNormal, tempAvatarToward);

		// Centre test: the target's centre is inside the cone. With angle 60, cosTheta is 0.5, so
		// a target 45 degrees off forward (dot about 0.707) passes.
		if(tempDotResult >= cosTheta)
		{
			return tempFather;
		}

		float y = tempFather.radius;

		// Near test: a target not behind the owner's facing passes if its distance is within
		// nearRadius plus its own radius.
		if((tempDotResult >= cosPI_2) && 		((nearRadius + y) >= tempBetweenDis))
		{
			return tempFather;
        }

		// Edge test: a is the target's distance from the forward axis, and b is the cone's
		// half-width at the target's depth along that axis. With angle 30 (tan about 0.577),
		// distance 10 and dot 0.8, sin is 0.6, a is 6 and b is about 4.62. A radius of 2 gives 4 <
		// 4.62, so the target passes, although the centre test failed because 0.8 < 0.866.
		float sinTheta = Mathf.Sqrt(1 - tempDotResult * tempDotResult);
		float a = tempBetweenDis * sinTheta;
		float b = tempBetweenDis * tempDotResult * tanTheta;

		// The edge test runs only below 90 degrees, where tan is finite and positive.
		if((angle < 90) && ((a - y) < b))
		{
			return tempFather;
		}



        // Reached only when the centre, near and edge tests all fail.
        return null;
    }
}


// 人物选择器
public class AvatarSelector : GameObjectSelector<Avatar>
{
    /// <summary>
    /// The reference point for the owner exclusion and group comparison here, and for position and
    /// facing in subclasses.
    /// </summary>
    public Avatar       owner;
    /// <summary>
    /// When false, Collect rejects the owner's own avatar.
    /// </summary>
    public bool         isIncludeOwner;

    /// <summary>
    /// Target groups relative to owner.Group: any group, the owner's group, or a different group.
    /// </summary>
    public enum eSelectGroup
    {
        all     = 0,
        same    = 1,
        other   = 2,
    }

    public eSelectGroup selectGroup;

    public AvatarSelector(Avatar i_avatarOwner    // 人物容器寻找所属人物 一旦确定 不能自己手动设置
                        , bool i_isIncludeOwner
                        , eSelectGroup i_eSelectGroup)
    {
        owner               = i_avatarOwner;
        isIncludeOwner      = i_isIncludeOwner;
        selectGroup         = i_eSelectGroup;
    }

    // 选择所有人物
    public override Avatar Collect(GameObject i_gameObject)
    {
        // 查找动态对象
        Avatar tempAvatar = AvatarManager.instance.FindAvatar(i_gameObject);
        
        // Objects the avatar manager does not map to an avatar are rejected.
        if (null == tempAvatar)
        {
            return null;
        }

        // Identity comparison; with a null owner this never matches, so nothing is skipped as the
        // owner.
        if (owner == tempAvatar)
        {
            if (!isIncludeOwner)
            {
                return null;
            }
        }

        // 条件1 - 判断目标是否已经死亡
        if (tempAvatar.formula.isDead)
        {
            return null;
        }

        // 条件2 - 判断目标是否是隐身状态
        if(tempAvatar.excludingTargetBySearch)
        {
            return null;
        }

        // 条件3 - 判断目标是友方还是敌方
        switch (selectGroup)
        {
            // The checks run in order: owner, dead, excluded from search, then group. A rejection
            // at any step returns null.
            case eSelectGroup.all:
                break;
            case eSelectGroup.same:
                // The same and other cases read owner.Group, so they need a non-null owner.
                if (owner.Group != tempAvatar.Group)
                {
                    return null;
                }
                break;
            case eSelectGroup.other:
                if (owner.Group == tempAvatar.Group)
                {
                    return null;
                }
                break;
        }
        
        return tempAvatar;
    }
}

public class AvatarSelector_Sphere : AvatarSelector
{
    public float radius;

    public AvatarSelector_Sphere(Avatar i_avatarOwner
                               , bool i_isIncludeOwner
                               , AvatarSelector.eSelectGroup i_eSelectGroup
                               , float i_fRadius) : base(i_avatarOwner, i_isIncludeOwner, i_eSelectGroup)
    {
        radius = i_fRadius;
    }

    // 选择所有人物
    public override Avatar Collect(GameObject i_gameObject)
    {
        // Besides the base filters, a figure is required, because the distance is measured to its
        // targeting pivot.
        Avatar tempAvatar = base.Collect(i_gameObject);

        if (null == tempAvatar || null == tempAvatar.figure)
        {
            return null;
        }

        // 条件4 - 两点距离
        float   tempBetweenDis = Vector3.Distance(owner.transform.position, tempAvatar.figure.targetingPivotTransform.position);

        // Spheres overlap when the centre distance is at most the sum of the radii. With radius 5
        // and target radius 1, a distance of 5.8 passes and 6.5 fails.
        if ((radius + tempAvatar.radius) < tempBetweenDis)
        {
            return null;
        }

        return tempAvatar;
    }
}

// 从指定点搜索大球
public class AvatarSelector_SphereFromPosition : AvatarSelector
{
    public float radius;
    /// <summary>
    /// Centre of the search sphere, used instead of the owner's position. The owner is read only
    /// for the group and owner checks.
    /// </summary>
    public Vector3 position = Vector3.zero;

    public AvatarSelector_SphereFromPosition(Avatar i_avatarOwner
                               , bool i_isIncludeOwner
                               , AvatarSelector.eSelectGroup i_eSelectGroup
                               , float i_fRadius
                               , Vector3 i_vPosition) : base(i_avatarOwner, i_isIncludeOwner, i_eSelectGroup)
    {
        radius = i_fRadius;
        position = i_vPosition;
   }

    // 选择所有人物
    public override Avatar Collect(GameObject i_gameObject)
    {
        Avatar tempAvatar = base.Collect(i_gameObject);

        if (null == tempAvatar || null == tempAvatar.figure)
        {
            return null;
        }

        // Same overlap rule as AvatarSelector_Sphere, measured from position.
        float tempBetweenDis = Vector3.Distance(position, tempAvatar.figure.targetingPivotTransform.position);

        if ((radius + tempAvatar.radius) < tempBetweenDis)
        {
            return null;
        }

        return tempAvatar;
    }
}

/// <summary>
/// Avatar version of the sector test. It applies the same three acceptance tests after the sphere
/// range check.
/// </summary>
public class AvatarSelector_Sector : AvatarSelector_Sphere
{
    public float angle;
    public float nearRadius;

    public AvatarSelector_Sector(Avatar i_avatarOwner
                               , bool i_isIncludeOwner
                               , AvatarSelector.eSelectGroup i_eSelectGroup
                               , float i_fRadius
                               , float i_fAngle
                               , float i_fNearRadius) : base(i_avatarOwner, i_isIncludeOwner, i_eSelectGroup, i_fRadius)
    {
        angle           = i_fAngle;
        nearRadius      = i_fNearRadius;
    }

    // 选择所有人物
    public override Avatar Collect(GameObject i_gameObject)
    {
        // The base has already applied the group filters and the sphere range, and has required a
        // figure.
        Avatar tempAvatar = base.Collect(i_gameObject);

        if (null == tempAvatar)
        {
            return null;
        }

        float cosPI_2 = Mathf.Cos(Mathf.PI / 2);
			
		float cosTheta = Mathf.Cos(angle * Mathf.Deg2Rad);

		float tanTheta = Mathf.Tan(angle * Mathf.Deg2Rad);

		// 玩家的视向
		Vector3 tempOwnerToward = owner.transform.forward;

		Vector3 tempNormal = tempOwnerToward.normalized;

		Vector3 tempOwnerPos = owner.transform.position;

		// Direction and distance here use the avatar's transform, while the range check in the
		// base used the figure's targeting pivot.
		Vector3 tempAvatarToward = (tempAvatar.transform.position - tempOwnerPos).normalized;

		float tempBetweenDis = Vector3.Distance(tempAvatar.transform.position, tempOwnerPos);

		float tempDotResult = Vector3.Dot(tempNormal, tempAvatarToward);

		// Centre test, as in LevelObjectSelector_Sector.
		if(tempDotResult >= cosTheta)
		{
			return tempAvatar;
		}

		float y = tempAvatar.radius;

		// Near test: not behind the facing and within nearRadius plus the target radius.
		if((tempDotResult >= cosPI_2) && 		((nearRadius + y) >= tempBetweenDis))
		{
			return tempAvatar;
        }

		// Edge test: a is the distance off the axis and b is the cone half-width at that depth;
		// see the worked example in LevelObjectSelector_Sector.
		float sinTheta = Mathf.Sqrt(1 - tempDotResult * tempDotResult);
		float a = tempBetweenDis * sinTheta;
		float b = tempBetweenDis * tempDotResult * tanTheta;

		// Only below 90 degrees, where tan is finite and positive.
		if((angle < 90) && ((a - y) < b))
		{
			return tempAvatar;
		}

        return null;
    }
}


/// <summary>
/// Orders avatars by ascending distance from position, so List.Sort puts the nearest first.
/// </summary>
public class AvatarComparer_Nearest_ForNetPlay : IComparer<Avatar_NetRaid>
{
    public Vector3             position;    // 距离原始位置

    public AvatarComparer_Nearest_ForNetPlay(Vector3 i_vPosition)
    {
        position = i_vPosition;
    }

    public virtual int Compare(Avatar_NetRaid i_avatarA, Avatar_NetRaid i_avatarB)
    {
        float tempDistantA = Vector3.Distance(position, i_avatarA.transform.position);
        float tempDistanntB = Vector3.Distance(position, i_avatarB.transform.position);

        // Equal distances return 0. List.Sort is unstable, so ties may come back in any order.
        if (tempDistantA == tempDistanntB)
        {
            return 0;
        }

        if (tempDistantA > tempDistanntB)
        {
            return 1;
        }

        // A is closer, so it sorts before B.
        return -1;
    }
}

// 人物选择器
public class AvatarSelector_ForNetPlay : GameObjectSelector<Avatar_NetRaid>
{
    /// <summary>
    /// Typed Avatar even though the constructor takes Avatar_NetRaid; the checks below compare and
    /// read Group through it.
    /// </summary>
    public Avatar owner;
    public bool isIncludeOwner;

    /// <summary>
    /// Extra filter for the same group: when positive, only avatars whose net user ID equals it are
    /// kept. The default of -1 turns it off.
    /// </summary>
    public long SelectorUnitID = -1;

    public enum eSelectGroup
    {
        all = 0,
        same = 1,
        other = 2,
    }

    public eSelectGroup selectGroup;

    public AvatarSelector_ForNetPlay(Avatar_NetRaid i_avatarOwner    // 人物容器寻找所属人物 一旦确定 不能自己手动设置
                        , bool i_isIncludeOwner
                        , eSelectGroup i_eSelectGroup)
    {
        owner = i_avatarOwner;
        isIncludeOwner = i_isIncludeOwner;
        selectGroup = i_eSelectGroup;
    }

    // 选择所有人物
    public override Avatar_NetRaid Collect(GameObject i_gameObject)
    {
        // 查找动态对象
        Avatar_NetRaid tempAvatar = AvatarManager.instance.FindAvatar(i_gameObject) as Avatar_NetRaid;

        if (null == tempAvatar)
        {
            return null;
        }

        if (owner == tempAvatar)
        {
            if (!isIncludeOwner)
            {
                return null;
            }
        }

        // 条件1 - 判断目标是否已经死亡
        if (tempAvatar.formula.isDead)
        {
            return null;
        }

        // 条件2 - 判断目标是否是隐身状态
        if (tempAvatar.excludingTargetBySearch)
        {
            return null;
        }

        // 条件3 - 判断目标是友方还是敌方
        switch (selectGroup)
        {
            case eSelectGroup.all:
                break;
            case eSelectGroup.same:
                {
                    if (owner.Group != tempAvatar.Group               
                        )
                    {
                        return null;
                    }

                    // Runs after the group check, and only in the same case; the other and all
                    // cases ignore SelectorUnitID.
                    if (SelectorUnitID > 0 && tempAvatar.GetNetInfo().GetNetID().GetUserID() != SelectorUnitID)
                    {
                        return null;
                    }
                    break;
                }
            case eSelectGroup.other:
                if (owner.Group == tempAvatar.Group)
                {
                    return null;
                }
                break;
        }

        return tempAvatar;
    }
}

/// <summary>
/// Net-play version of AvatarSelector_Sphere, with the same figure requirement and overlap rule.
/// </summary>
public class AvatarSelector_Sphere_ForNetPlay : AvatarSelector_ForNetPlay
{
    public float radius;

    public AvatarSelector_Sphere_ForNetPlay(Avatar_NetRaid i_avatarOwner
                               , bool i_isIncludeOwner
                               , AvatarSelector_ForNetPlay.eSelectGroup i_eSelectGroup
                               , float i_fRadius) : base(i_avatarOwner, i_isIncludeOwner, i_eSelectGroup)
    {
        radius = i_fRadius;
    }

    // 选择所有人物
    public override Avatar_NetRaid Collect(GameObject i_gameObject)
    {
        Avatar_NetRaid tempAvatar = base.Collect(i_gameObject);

        if (null == tempAvatar || null == tempAvatar.figure)
        {
            return null;
        }

        // 条件4 - 两点距离
        float tempBetweenDis = Vector3.Distance(owner.transform.position, tempAvatar.figure.targetingPivotTransform.position);

        // Overlap when the centre distance is at most radius plus the target radius.
        if ((radius + tempAvatar.radius) < tempBetweenDis)
        {
            return null;
        }

        return tempAvatar;
    }
}

/// <summary>
/// Net-play version of AvatarSelector_Sector, with the same three acceptance tests after the sphere
/// range check.
/// </summary>
public class AvatarSelector_Sector_ForNetPlay : AvatarSelector_Sphere_ForNetPlay
{
    public float angle;
    public float nearRadius;

    public AvatarSelector_Sector_ForNetPlay(Avatar_NetRaid i_avatarOwner
                               , bool i_isIncludeOwner
                               , AvatarSelector_ForNetPlay.eSelectGroup i_eSelectGroup
                               , float i_fRadius
                               , float i_fAngle
                               , float i_fNearRadius) : base(i_avatarOwner, i_isIncludeOwner, i_eSelectGroup, i_fRadius)
    {
        angle = i_fAngle;
        nearRadius = i_fNearRadius;
    }

    // 选择所有人物
    public override Avatar_NetRaid Collect(GameObject i_gameObject)
    {
        // The base already applied the group, user-ID and range filters.
        Avatar_NetRaid tempAvatar = base.Collect(i_gameObject);

        if (null == tempAvatar)
        {
            return null;
        }

        float cosPI_2 = Mathf.Cos(Mathf.PI / 2);

        float cosTheta = Mathf.Cos(angle * Mathf.Deg2Rad);

        float tanTheta = Mathf.Tan(angle * Mathf.Deg2Rad);

        // 玩家的视向
        Vector3 tempOwnerToward = owner.transform.forward;

        Vector3 tempNormal = tempOwnerToward.normalized;

        Vector3 tempOwnerPos = owner.transform.position;

        Vector3 tempAvatarToward = (tempAvatar.transform.position - tempOwnerPos).normalized;

        float tempBetweenDis = Vector3.Distance(tempAvatar.transform.position, tempOwnerPos);

        float tempDotResult = Vector3.Dot(tempNormal, tempAvatarToward);

        if (tempDotResult >= cosTheta)
        {
            return tempAvatar;
        }

        float y = tempAvatar.radius;

        if ((tempDotResult >= cosPI_2) && ((nearRadius + y) >= tempBetweenDis))
        {
            return tempAvatar;
        }

        float sinTheta = Mathf.Sqrt(1 - tempDotResult * tempDotResult);
        float a = tempBetweenDis * sinTheta;
        float b = tempBetweenDis * tempDotResult * tanTheta;

        if ((angle < 90) && ((a - y) < b))
        {
            return tempAvatar;
        }

        return null;
    }
}


/// <summary>
/// Shared static selectors and comparers are reused between calls. Their state persists, so each
/// caller sets owner, radii, angles or positions first.
/// </summary>
public class GameObjectFacade
{
    public static LevelObjectComparer_Nearest   levelObjectComparerNearest
                                                    = new LevelObjectComparer_Nearest(Vector3.zero);

    public static AvatarComparer_Nearest        avatarComparerNearest
                                                    = new AvatarComparer_Nearest(Vector3.zero);

    public static LevelObjectComparer_Farthest  levelObjectComparerFarthest
                                                    = new LevelObjectComparer_Farthest(Vector3.zero);

    public static AvatarComparer_Farthest       avatarComparerFarthest
                                                    = new AvatarComparer_Farthest(Vector3.zero);

    public static LevelObjectComparer_Random    levelObjectComparerRandom
                                                    = new LevelObjectComparer_Random();

    public static AvatarComparer_Random         avatarComparerRandom
                                                    = new AvatarComparer_Random();

    /// <summary>
    /// Created with a null owner and zero radius; Collect would read owner.transform and fail until
    /// owner is assigned.
    /// </summary>
    public static AvatarSelector_Sphere         avatarSelectorSphere
                                                    = new AvatarSelector_Sphere(null, false, AvatarSelector.eSelectGroup.all, 0);

    public static AvatarSelector_SphereFromPosition avatarSelectorSphereFromPosition
                                                    = new AvatarSelector_SphereFromPosition(null, false, AvatarSelector.eSelectGroup.all, 0, Vector3.zero);

    public static AvatarSelector_Sector         avatarSelectorSector
                                                    = new AvatarSelector_Sector(null, false, AvatarSelector.eSelectGroup.all, 0, 0, 0);

    public static LevelObjectSelector_Sphere    levelObjectSelectorSphere
                                                    = new LevelObjectSelector_Sphere(null, 0, false, false);

    public static LevelObjectSelector_Sector    levelObjectSelectorSector
                                                    = new LevelObjectSelector_Sector(null, 0, 0, 0, false, false);

    public static AvatarSelector_Sphere_ForNetPlay avatarSelectorSphereForNetPlay
                                                    = new AvatarSelector_Sphere_ForNetPlay(null, false, AvatarSelector_ForNetPlay.eSelectGroup.all, 0);

    public static AvatarComparer_Nearest_ForNetPlay avatarComparerNearestForNetPlay
                                                    = new AvatarComparer_Nearest_ForNetPlay(Vector3.zero);

    public static AvatarSelector_Sector_ForNetPlay  avatarSelectorSectorForNetPlay
                                                    = new AvatarSelector_Sector_ForNetPlay(null, false, AvatarSelector_ForNetPlay.eSelectGroup.all, 0, 0, 0);

    /// <summary>
    /// Orders in place with the comparer, or shuffles when no comparer is given.
    /// </summary>
    private static void Sort<T>(List<T> list, IComparer<T> i_sortComparer) where T : MonoBehaviour
    {
        if (null != i_sortComparer)
        {
            list.Sort(i_sortComparer);
        }
        else
        {
            // Shuffle: runs list.Count times, each time moving a randomly chosen element to the
            // end. Range's integer maximum is exclusive, so the index stays valid. An empty list
            // does nothing.
            for (int i = 0; i < list.Count; ++i)
            {
                T tempCandidate = list[UnityEngine.Random.Range(0, list.Count)];
                list.Remove(tempCandidate);
                list.Add(tempCandidate);
            }
        }
    }

    /// <summary>
    /// Appends accepted candidates to collectingDataList without clearing it, then sorts the whole
    /// list, including anything already in it.
    /// </summary>
    public static void Collect<T>(List<T> collectingDataList, string i_stringTag, GameObjectSelector<T> i_gameObjectSelector, IComparer<T> i_sortComparer) where T : MonoBehaviour
    {
        // A null selector leaves the list untouched and skips sorting too.
        if (null == i_gameObjectSelector)
        {
            return;
        }

        // The tag "Unit" in any letter case reads the avatar manager's entries instead of a tag
        // lookup.
        if (i_stringTag.Equals("Unit", StringComparison.OrdinalIgnoreCase))
        {
            // 读取动态对象
            var iter = AvatarManager.instance.avatarEnumerator;

            while (iter.MoveNext())
            {
                // Each entry's Key is the GameObject passed to the selector; rejected candidates
                // come back as null.
                T tempCandidate = i_gameObjectSelector.Collect(iter.Current.Key);

                if (null == tempCandidate)
                {
                    continue;
                }

                collectingDataList.Add(tempCandidate);
            }
        }
        else
        {
            // 静态对象查询
            GameObject[] tempGameObjectArray = GameObject.FindGameObjectsWithTag(i_stringTag);

            // Every other tag is searched with Unity's tag lookup, and each object found goes
            // through the same selector.
            for (int i = 0; i < tempGameObjectArray.Length; ++i)
            {
                T tempCandidate = i_gameObjectSelector.Collect(tempGameObjectArray[i]);

                if (null == tempCandidate)
                {
                    continue;
                }

                collectingDataList.Add(tempCandidate);
            }
        }

        // Sorting happens once after collection, in either branch.
        Sort(collectingDataList, i_sortComparer);
    }
}

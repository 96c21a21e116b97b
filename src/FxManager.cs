/*
 * Spawns effect GameObjects under a parent at a position. It prefers an existing PoolManager pool
 * named after the asset and otherwise creates the object through ResourceManager. CreateFx first
 * maps an effect info name to an asset name through Table_Fx_Info, while CreateFxByAssetName uses
 * the asset name directly. CreateFxChildren finds a named transform under the parent and hands it
 * to CreateFx as the new parent. The static isCreateFx flag switches all three off and makes them
 * return null.
 */
using UnityEngine;

class FxManager
{
    private static FxManager _instance = null;

    public static bool isCreateFx = true;

    public FxManager()
    {
        _instance = this;
    }

    /// <summary>
    /// Any constructor call replaces the stored instance, and the getter builds one on first use
    /// when none exists.
    /// </summary>
    public static FxManager instance { get { if(_instance == null)new FxManager(); return _instance; } }


    public GameObject CreateFxByAssetName(string i_stringFxName, Transform i_transformParent, Vector3 i_vPosition)
    {
        if (false == isCreateFx)
        {
            return null;
        }

        if (string.IsNullOrEmpty(i_stringFxName))
        {
            return null;
        }

        // Pooling needs both a live PoolManager and a pool named exactly after the asset;
        // otherwise a new object is created.
        if (null != PoolManager.Instance && true == PoolManager.PoolExists(i_stringFxName))
        {
            return PoolManager.Spawn(i_stringFxName, i_transformParent, i_vPosition);
        }

        return ResourceManager.instance.CreateObject<GameObject>(i_stringFxName, i_transformParent, i_vPosition);
    }


    public GameObject CreateFx(string i_stringFxInfoName, Transform i_transformParent, Vector3 i_vPosition)
    {
        if (false == isCreateFx)
        {
            return null;
        }

        if (string.IsNullOrEmpty(i_stringFxInfoName))
        {
            return null;
        }

        Record_Fx_Info recordFxInfo = GameKernel.GameDatabase.FindRecord("Table_Fx_Info", i_stringFxInfoName) as Record_Fx_Info;
        if (null == recordFxInfo)
        {
            Debug.LogWarning("Find failed!! Record_Fx_Info : " + i_stringFxInfoName);
            return null;
        }


        if (null != PoolManager.Instance && true == PoolManager.PoolExists(recordFxInfo.FxName))
        {
            return PoolManager.Spawn(recordFxInfo.FxName, i_transformParent, i_vPosition);
        }

        return ResourceManager.instance.CreateObject<GameObject>(recordFxInfo.FxName, i_transformParent, i_vPosition);
    }

    public GameObject CreateFxChildren(string i_stringFxInfoName, Transform i_transformParent, string i_stringChildrenName, Vector3 i_vPosition)
    {
        if (false == isCreateFx)
        {
            return null;
        }

        if (string.IsNullOrEmpty(i_stringChildrenName))
        {
            return null;
        }

        if (null == i_transformParent)
        {
            return null;
        }


        // Unity's GetComponentsInChildren includes the parent's own transform and, by default,
        // only active objects. The first name match in that order wins, and the info name is
        // checked later by CreateFx.
        Transform[] transformChildrenList = i_transformParent.GetComponentsInChildren<Transform>();

        foreach (Transform transformChildren in transformChildrenList)
        {
            if (i_stringChildrenName == transformChildren.name)
            {
                return CreateFx(i_stringFxInfoName, transformChildren, i_vPosition);
            }

        }

        Debug.LogWarning("Find failed children transform - " + i_stringChildrenName);

        return null;
    }
}

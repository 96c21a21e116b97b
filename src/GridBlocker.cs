/*
 * Marks the A* graph nodes under this object unwalkable with gridTag, refreshing at most about
 * every updateTime seconds of fixed steps and only after the object has moved. Each refresh first
 * restores the previously marked nodes to walkable with tag 0, then collects and marks the new
 * set. Disable and destroy also restore them. Objects tagged Unit or Player block the single node
 * at their position; others sample their collider bounds on a 0.5-unit grid. Nodes that are
 * already unwalkable, or whose height differs by skipHeight or more, are skipped.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public class GridBlocker : MonoBehaviour
{
	public int gridTag = 1;
	public float skipHeight;
	public float updateTime = 0.2f;

	private Collider	m_col;
	private bool		m_isStarted;
	private bool		isAvatar;
    private bool        isUpdate;
	private float		updateTimeAcc = 0.0f;

	/// <summary>
	/// Nodes this object currently marks; they are restored on the next refresh, disable or
	/// destroy.
	/// </summary>
	List<GraphNode>		listNode = new List<GraphNode>(16);

    //--
    private Vector3     oldPostion = new Vector3(float.MinValue, float.MinValue, float.MinValue);
	
	private Transform objectTransform;
	void Awake()
	{
		objectTransform = this.transform;
	}

	void Start()
	{
		m_col = this.collider;
		// Without a collider the component disables itself and never blocks anything.
		if(null == m_col)
		{
			this.enabled = false;
			return;
		}

		m_isStarted	= true;

		if (this.gameObject.tag.Equals("Unit") || this.gameObject.tag.Equals("Player"))
		{
			isAvatar	= true;
		}

        isUpdate = true;
	}

    void OnEnable()
    {
        if (!m_isStarted)
        {
            return;
        }

        isUpdate = true;
        // Resets the last position to the sentinel so the first update after re-enabling re-marks
        // nodes instead of skipping as unmoved.
        oldPostion = new Vector3(float.MinValue, float.MinValue, float.MinValue);
    }

	void OnDestroy()
	{
		if (null == m_col || null == AstarPath.active)
			return;

        isUpdate = false;

		// Restored nodes get tag 0, not whatever tag they had before marking. Clearing the list
		// makes a second call, such as OnDisable followed by OnDestroy, do nothing.
		SetNode(listNode, true, 0);
		listNode.Clear();
	}

    void OnDisable()
    {
        OnDestroy();
    }

	void FixedUpdate()
	{
		if(false == enabled)
			return;

        FixedUpdateGridBlocker(true);
	}

    void FixedUpdateGridBlocker(bool termCheck = true)
    {
        if (!isUpdate)
        {
            return;
        }

        // With updateTime 0.2 and a 0.02 fixed step, about ten calls only add time before one does
        // the work.
        if (termCheck && updateTimeAcc < updateTime)
        {
            updateTimeAcc += Time.fixedDeltaTime;
            return;
        }
        
        if (null == Level.instance || !Level.instance.isScanPath)
        {
            updateTimeAcc   = 0.0f;
            return;
        }

        // 전과 동일한 위치면 스킵하자..
        if (this.oldPostion == objectTransform.position)
        {
            updateTimeAcc = 0.0f;
            return;
        }
        oldPostion = objectTransform.position;
        
        // Restore before collecting so nodes this object marked last time are walkable again and
        // can pass the walkability check.
        SetNode(listNode, true, 0);
        listNode.Clear();
        Calculate_StandNodes(listNode);
        SetNode(listNode, false, (int)gridTag);
        updateTimeAcc = 0.0f;
    }

	void SetNode(List<GraphNode> i_listNode, bool i_isWalkable, int i_iTag)
	{	
		for(int i=0; i< i_listNode.Count; i++)
		{
			i_listNode[i].Walkable	= i_isWalkable;
			i_listNode[i].Tag		= (uint)i_iTag;
		}
	}

	void Calculate_StandNodes(List<GraphNode> listNode)
	{
		if (isAvatar)
		{
			var node = AstarPath.active.FindNode( objectTransform.position );
			
			if (node != null)
			{
				if (!node.Walkable) {
					// 걸을수 없는 지역이므로 처리하지 않는다..
					return;
				}
				
                if (skipHeight > 0.0f) {
                    if (Mathf.Abs(((Vector3)node.position).y - objectTransform.position.y) >= skipHeight) {
                        // 기준 높이도 큰 경우..
                        return;
                    }
                }
                
				// check를 통과하였으면, list에 추가하자..
				this.listNode.Add(node);
			}
		}
		else
		{
			// Samples from min to max inclusive, so bounds spanning x 0 to 1 give columns at 0,
			// 0.5 and 1. Two samples may hit the same node, which is then just written twice.
			for (float z = m_col.bounds.min.z; z <= m_col.bounds.max.z; z += 0.5f) {
				for (float x = m_col.bounds.min.x; x <= m_col.bounds.max.x; x += 0.5f) {
					var pos	= Vector3.zero;
					pos.x	= x;
					pos.z	= z;
					pos.y	= objectTransform.position.y;
					var node = AstarPath.active.FindNode(pos);
					if(node != null)
					{
						if (!node.Walkable) {
							// 걸을수 없는 지역이므로 처리하지 않는다..
							continue;
						}
						
						if (skipHeight > 0.0f) {
							if (Mathf.Abs(((Vector3)node.position).y - objectTransform.position.y) >= skipHeight) {
								// 기준 높이도 큰 경우..
								continue;
							}
						}
						
						// check를 통과하였으면, list에 추가하자..
						this.listNode.Add(node);
					}
				}
			}
		}
	}
}

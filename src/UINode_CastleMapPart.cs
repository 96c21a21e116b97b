/*
 * Owns one part of the castle map. HideNow slides flagRoot sideways by hideDistance over
 * hideDuration, and coroution_RefreshCastleInfo calls UpdateItem on each castle in m_CastleList
 * and ends in the same step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UINode_CastleMapPart : MonoBehaviour
{
	[SerializeField]
	private GameObject flagRoot;
	
	private bool hiding;
	
	[SerializeField]
	private float hideDistance = 100;
	
	[SerializeField]
	private float hideDuration = 0.2f;
	
	[SerializeField]
	private List<UIItem_GuildCastle> m_CastleList = new List<UIItem_GuildCastle>();
	
	private void OnDestroy()
	{
		flagRoot = null;
		
		m_CastleList = null;
	}
	
	public void HideNow(bool hideToLeft)
	{
		StartCoroutine(coroutine_Hide(hideToLeft));
	}

	private IEnumerator coroutine_Hide(bool hideToLeft)
	{
		// hiding is never cleared in this class, so only the first hide on an instance moves the
		// flags; later calls end at once.
		if (this.hiding)
		{
			yield break;
		}
		this.hiding = true;
		
		// Hiding to the left means a negative x offset; for example, hideDistance 100 moves x from
		// 20 to -80.
		float move = hideToLeft ? -this.hideDistance : this.hideDistance;		
		Vector3 beginFlag = this.flagRoot.transform.localPosition;
		Vector3 endFlag = new Vector3(beginFlag.x + move, beginFlag.y, beginFlag.z);
		
		foreach (var factor in Loops.LinearFactor(this.hideDuration, 1f))
		{
			this.flagRoot.transform.localPosition = Vector3.Lerp(beginFlag, endFlag, factor);

			yield return new WaitForEndOfFrame();
		}
		yield break;
	}
	
	public IEnumerator coroution_RefreshCastleInfo()
	{
		for( int iCount = 0; iCount < m_CastleList.Count; iCount++ )
		{
			m_CastleList[iCount].UpdateItem();
		}
		yield break;
	}
}

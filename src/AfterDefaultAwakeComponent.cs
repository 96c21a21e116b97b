using UnityEngine;

/// <summary>
/// LastAwakeComponent 보다 먼저 Awake, Start() 처리.
/// 따라서 order of execution setting에 대한 추가 설정 없이 awake함수를 두번 실행 가능
/// </summary>
class AfterDefaultAwakeComponent : MonoBehaviour
{
	/// <summary>
	/// Left empty on purpose: only declaring Awake lets execution order place this component.
	/// </summary>
	void Awake()
	{
	}

	void Start ()
	{
	}
}

using UnityEngine;

/// <summary>
/// Appy 클래스에 의해 GameObject를 삭제하자 동료 컴포넌트들이 상속받은 MonoBehaviour에 정의되지 않은 Awake(), Start()를 호출하면서 에러 발생.
/// Appy 클래스보다 나중에 호출될 수 있도록 처리.
/// </summary>
class LastAwakeComponent : MonoBehaviour
{
	/// <summary>
	/// Left empty on purpose: declaring Awake and Start gives this component a slot in execution
	/// order.
	/// </summary>
	void Awake()
	{

	}

	void Start()
	{

	}
}

using UnityEngine;

//! [NcDontActive] delete gameobject effects component.
//! [NcDontActive] 이펙트 컴포넌트 삭제
public class NcDontActive : NcEffectBehaviour
{
	void Awake()
	{
		//! [NcDontActive] Delete the Effect's gameObject.
		//! [NcDontActive] 이펙트의 GameObject 를 삭제합니다
		Destroy(gameObject);
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so this can still run once before removal.
	/// </summary>
	void OnEnable()
	{
	}
}

using UnityEngine;

/// <summary>
/// Passes this effect's speed changes on to m_LinkGameObject.
/// </summary>
public class NcDetachObject : NcEffectBehaviour
{
	/*! \if ENGLISH
		\en @var public GameObject m_LinkGameObject
		@brief Specify the ParticleSystem component you want to detach. You can specify multiple components as a collection.
		\_en
		\ko @var public GameObject m_LinkGameObject
		@brief 분리시킬 원하는 ParticleSystem 컴퍼넌트를 지정합니다. 여럿인 경우 컨테이너로 지정하면 여럿을 일괄로 지정할 수 있습니다.
		\_ko
		\endif
		\~
	*/
	public GameObject			m_LinkGameObject;

	/*! \if ENGLISH
		\en @fn public static void Create(GameObject parentObj, GameObject linkObject)
		Create the NcDetachObject Component, having specified a GameObject.
		@param[in] parentObj the owner GameObject
		@param[in] linkObject specify the ParticleSystem component you want to detach. You can specify multiple components as a collection.
		\_en
		\ko @fn public static void Create(GameObject parentObj, GameObject linkObject)
		지정한 GameObject에 NcDetachObject Component를 생성합니다.
		@param[in] parentObj 대상이 될 GameObject
		@param[in] linkObject 분리시킬 원하는 ParticleSystem 컴퍼넌트를 지정합니다. 여럿인 경우 컨테이너로 지정하면 여럿을 일괄로 지정할 수 있습니다.
		\_ko
		\endif
		\~
		@see NcParticleSystem
	*/	
	public static	void Create(GameObject parentObj, GameObject linkObject)
	{
		// There is no check for an existing component, so calling this twice adds a second one.
		NcDetachObject kTarget = parentObj.AddComponent<NcDetachObject>();
		kTarget.m_LinkGameObject = linkObject;
	}

	//! for editor
	public override void	OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime = true)
	{
		// Editor calls with bRuntime false do nothing here.
		if (bRuntime)
			AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
	}

}

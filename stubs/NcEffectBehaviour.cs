// Stand-in for the effect plug-in's base class: the speed hooks that its effect scripts override and call.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour {
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) {
	}

	// Sets the speed rate on the target and its children: their animators, and their effect components.
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate) {
		foreach (Component c in target.components.ToArray()) {
			if (c is Animator a)
				a.speed = fSpeedRate;
			if (c is NcEffectBehaviour e)
				e.OnUpdateEffectSpeed(fSpeedRate, true);
		}
		foreach (Transform child in target.transform.children.ToArray())
			AdjustSpeedRuntime(child.gameObject, fSpeedRate);
	}
}

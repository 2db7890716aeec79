// Stand-in for the pathfinding plug-in's AIFollow: walks its object straight at the target at a steady
// pace through its CharacterController, which stops it at contact and tells its scripts.
using UnityEngine;

public class AIFollow : MonoBehaviour {
	public Transform target;
	public float speed = 2;

	void Update() {
		if (target == null)
			return;
		Vector3 d = target.position - transform.position;
		d.y = 0;
		if (d.magnitude > 0.01f)
			GetComponent<CharacterController>().Move(d * (speed * Time.deltaTime / d.magnitude));
	}
}

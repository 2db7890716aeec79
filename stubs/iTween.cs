// Stand-in for the iTween tweening library: MoveBy moves evenly over iTween's default time of one second,
// after its delay, and ends exactly at the start plus the amount; ease and loop types are left out.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 start, amount;
	float delay, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.start = target.transform.position;
		tween.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		tween.delay = Get(args, "delay");
	}

	static float Get(Hashtable args, string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float f = Math.Clamp(elapsed - delay, 0, 1);
		transform.position = start + amount * f;
		if (f == 1)
			enabled = false;
	}
}

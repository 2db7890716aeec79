/*
 * Handles clicks on a credits screen. Each mouse press is raycast up to 100 units from the main
 * camera and the hit collider's name is logged. Two tags each open an external web page, and the
 * "ok" tag only logs.
 */
using UnityEngine;

public class DeveloperCourtesy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			Vector3 p = Input.mousePosition;
			p.z = 20f;
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(p);
			
			Debug.DrawRay(new Vector3(0,0,-10), mousePosition, Color.red);
			
			if(Physics.Raycast(ray, out hit, 100)){
				Debug.Log("hit with "+hit.collider.name);
				if(hit.collider.tag=="ok"){
					Debug.Log("ok");
				}else if(hit.collider.tag=="jaldalia"){
					Debug.Log("jaldalia");
					Application.OpenURL("http://www.first-studio.example");
				}else if(hit.collider.tag=="lanvivo"){
					Debug.Log("lanvivo");
					Application.OpenURL("http://www.second-studio.example");
				}
			}
		}else if(Input.GetMouseButtonUp(0)){
		
		}
	}
}

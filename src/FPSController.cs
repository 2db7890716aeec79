/*
 * Logs contacts with objects tagged Spider or Zombie, whether they come from the character
 * controller's movement or from a physics collision; other contacts are ignored.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {

	void OnControllerColliderHit (ControllerColliderHit other){
		if(other.collider.tag=="Spider"){
			Debug.Log("hit with Spider by controller collider");
		}else if(other.collider.tag=="Zombie"){
			Debug.Log("hit with zombie by controller collider");
		}else{
		}
	}
	
	void OnCollisionEnter(Collision other){
		if(other.collider.tag=="Spider"){
			Debug.Log("hit with Spider by collision enter");
		}else if(other.collider.tag=="Zombie"){
			Debug.Log("hit with zombie by collision enter");
		}else{
		}
	}

}

using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Reloads the game scene only once its stream progress reaches 1, that is, fully
		// available.
		if(Application.GetStreamProgressForLevel("SaveMyHome")==1){
			Debug.Log("loading...");
			Destroy(this.gameObject);
			Application.LoadLevel("SaveMyHome");
		}
	}
}

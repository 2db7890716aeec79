using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds the game scene to this one and removes itself once the GameController object exists.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public Text txtMessage;

	// Use this for initialization
	void Start () {
		Application.LoadLevelAdditive("SaveMyHome");
	}
	
	// Update is called once per frame
	void Update () {
		// GameObject.Find returns null until the additive load has created the object.
		if(GameObject.Find("GameController")!=null){
			Debug.Log("Game controller loaded!!");
			Destroy(this.gameObject);
		}else{
			Debug.Log("Game controller not loaded!!");
		}
	}
}

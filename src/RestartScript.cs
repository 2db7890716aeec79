/*
 * Every frame shows CURRENTSCORE and, when it is higher, copies it into HIGHSCORE, so the best
 * score is kept between games. The buttons reload the current scene, load the game scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartScript : MonoBehaviour {

	public Text txtScore;
	public Text txtHighScore;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		txtScore.text = "Score: "+PlayerPrefs.GetInt("CURRENTSCORE");
		
		if(PlayerPrefs.GetInt("CURRENTSCORE")>PlayerPrefs.GetInt("HIGHSCORE")){
			PlayerPrefs.SetInt("HIGHSCORE",PlayerPrefs.GetInt("CURRENTSCORE"));
		}
		
		txtHighScore.text = "High Score: "+PlayerPrefs.GetInt("HIGHSCORE");
	}
	
	public void RestartButton(){
		Debug.Log("Restart");
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void PlayButton(){
		Debug.Log("Play");
		Application.LoadLevel("SaveMyHome");
	}
	
	public void Quit(){
		Application.Quit();
	}
}

/*
 * Switches between paused and running by setting Time.timeScale to 0 or 1, pausing or resuming the
 * music when Music is 1, and swapping the sprite on Btn_PausePlay. The static paused flag, set
 * from togglePause's result, lets scripts such as the back-view button ignore input while paused.
 */
using UnityEngine;

public class PausePlay : MonoBehaviour {

	public GameObject goAudio;
	public static bool paused = false;
	public Sprite spritePlay;
	public Sprite spritePause;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Returns the new paused state: true when it has just paused.
	/// </summary>
	public bool togglePause(){
		if (Time.timeScale == 0){
			if(PlayerPrefs.GetInt("Music")==1){
				if(goAudio.audio.isPlaying==false){
					goAudio.audio.Play();	
				}
			}
			GameObject.Find("Btn_PausePlay").GetComponent<UnityEngine.UI.Image>().sprite = spritePause;
			// This object is the pause overlay, active only while paused.
			this.gameObject.SetActive(false);
			Time.timeScale = 1;
			return false;	
		}else{
			if(PlayerPrefs.GetInt("Music")==1){
				if(goAudio.audio.isPlaying==true){
					// Pause rather than Stop, so resuming continues the track from the same point.
					goAudio.audio.Pause();	
				}
			}
			GameObject.Find("Btn_PausePlay").GetComponent<UnityEngine.UI.Image>().sprite = spritePlay;
			this.gameObject.SetActive(true);
			Time.timeScale = 0;			
			return true;	
		}			
	}

	public void PausePlayClick(){
		paused = togglePause();
	}
}

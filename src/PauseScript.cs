/*
 * Pauses and resumes the game by switching Time.timeScale between 0 and 1, from the Escape key or
 * a touch on the play/pause GUI texture. Each switch swaps that button's image and, when the Music
 * preference is 1, pauses or resumes the music. togglePause returns the new paused state, which
 * Update keeps in the static paused flag.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	public Texture2D texPlayBtn;
	public Texture2D texPauseBtn;
	public GameObject goPlayPause;
	public GameObject goMusic;


	public static bool paused = false;
	// Use this for initialization
	void Start () {
	}
	bool togglePause()
	{
		if (Time.timeScale == 0.0f)
		{
			goPlayPause.guiTexture.texture = texPauseBtn;
			if (PlayerPrefs.GetInt ("Music") == 1 && goMusic.audio.isPlaying == false) {				
				goMusic.audio.Play();
			}			
			Time.timeScale = 1.0f;
			return false;
		}
		else
		{
			goPlayPause.guiTexture.texture = texPlayBtn;
			if (PlayerPrefs.GetInt ("Music") == 1 && goMusic.audio.isPlaying == true) {				
				goMusic.audio.Pause();
			}						
			Time.timeScale = 0.0f;
			return true;
		}
	}
	// Update is called once per frame
	void Update () {
		Debug.Log( "Paused by pause script: " + paused );

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			paused = togglePause();
		}
		if (Input.touches.Length > 0)
		{
			for(int i = 0; i < Input.touchCount; ++i) {
				if (goPlayPause.guiTexture.HitTest(Input.GetTouch(i).position)) {
					// Only the Began phase toggles, so a finger held on the button does not flip
					// the pause every frame.
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						if (goPlayPause.guiTexture.texture == texPauseBtn)
						{
							paused = togglePause();
						}
						else
						{
							goPlayPause.guiTexture.texture = texPlayBtn;
							if (texPlayBtn) {
								paused = togglePause();
							}
						}
					}
				}
			}
		}
	}
}

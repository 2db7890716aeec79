/*
 * Keeps three UI toggles and the Music, Sound and BackView PlayerPrefs keys in step, and plays or
 * stops this object's own audio source to match music. Start writes 1 for any missing key and
 * pushes the stored values onto the toggles. After that, Update writes each toggle back every
 * frame, so the toggles become the source of truth.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSFX : MonoBehaviour {

	public Toggle 	tglMusic;
	public Toggle 	tglSFX;
	public Toggle 	tglBackView;
		
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("BackView")){
			PlayerPrefs.SetInt("BackView",1);
		}
		
		if(!PlayerPrefs.HasKey("Sound")){
			Debug.Log("first time and now setting sound key");
			PlayerPrefs.SetInt("Sound",1);
		}else{
			Debug.Log("not first time and it has sound key");
		}
		
		if(!PlayerPrefs.HasKey("Music")){
			Debug.Log("first time and now setting music key");
			PlayerPrefs.SetInt("Music",1);
		}else{
			Debug.Log("not first time and it has music key");
		}
		
		SetCheckbox();
	}
	
	void SetCheckbox(){
		if(PlayerPrefs.GetInt("Music")==0){
			tglMusic.isOn= false;
		}else if(PlayerPrefs.GetInt("Music")==1){
			tglMusic.isOn= true;
			
			if(this.audio.isPlaying==false){
				this.audio.Play();
			}
		}
		
		if(PlayerPrefs.GetInt("Sound")==0){
			tglSFX.isOn= false;
		}else if(PlayerPrefs.GetInt("Sound")==1){
			tglSFX.isOn= true;
		}
		
		if(PlayerPrefs.GetInt("BackView")==0){
			tglBackView.isOn= false;
		}else if(PlayerPrefs.GetInt("BackView")==1){
			tglBackView.isOn= true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The music is started or stopped here as well, so flipping the toggle is heard at once.
		if(tglMusic.isOn){
			PlayerPrefs.SetInt("Music",1);
			
			if(this.audio.isPlaying==false){
				this.audio.Play();	
			}
		}else{
			PlayerPrefs.SetInt("Music",0);
			
			if(this.audio.isPlaying==true){
				this.audio.Stop();	
			}
		}
		
		if(tglSFX.isOn){
			PlayerPrefs.SetInt("Sound",1);
		}else{
			PlayerPrefs.SetInt("Sound",0);
		}
		
		if(tglBackView.isOn){
			PlayerPrefs.SetInt("BackView",1);
		}else{
			PlayerPrefs.SetInt("BackView",0);
		}
	}
}

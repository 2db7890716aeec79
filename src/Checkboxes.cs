/*
 * Runs a settings screen of three 3D checkboxes, for music, sound and back view, each shown by a
 * renderer texture and stored as an integer PlayerPrefs key. Start writes 1 for any key not yet
 * stored, then SetCheckbox copies the stored values onto the textures and starts the music if it
 * is on. Update raycasts each mouse press from the main camera. It flips the checkbox whose tag
 * was hit and saves the new value.
 */
using UnityEngine;

public class Checkboxes : MonoBehaviour {

	public GameObject goMusic;
	public GameObject goSound;
	public GameObject goBackView;
	public GameObject goAudio;
	public Texture2D texChecked;
	public Texture2D texUnchecked;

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
	
	/// <summary>
	/// Only 0 and 1 are handled; any other stored value leaves that checkbox's texture as set in
	/// the scene.
	/// </summary>
	void SetCheckbox(){
		if(PlayerPrefs.GetInt("Music")==0){
			goMusic.renderer.material.mainTexture = texUnchecked;
		}else if(PlayerPrefs.GetInt("Music")==1){
			goMusic.renderer.material.mainTexture = texChecked;
			if(goAudio.audio.isPlaying==false){
				goAudio.audio.Play();
			}
		}
		
		if(PlayerPrefs.GetInt("Sound")==0){
			goSound.renderer.material.mainTexture = texUnchecked;
		}else if(PlayerPrefs.GetInt("Sound")==1){
			goSound.renderer.material.mainTexture = texChecked;
		}
		
		if(PlayerPrefs.GetInt("BackView")==0){
			goBackView.renderer.material.mainTexture = texUnchecked;
		}else if(PlayerPrefs.GetInt("BackView")==1){
			goBackView.renderer.material.mainTexture = texChecked;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			// The world point at depth 20 only feeds the debug ray; the hit test uses the ray
			// itself.
			Vector3 p = Input.mousePosition;
			p.z = 20f;
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(p);
			
			Debug.DrawRay(new Vector3(0,0,-10), mousePosition, Color.red);
			
			// Colliders more than 100 units from the camera are not hit.
			if(Physics.Raycast(ray, out hit, 100)){
				if(hit.collider.tag=="ChkMusic"){
					// The texture is read back as the checkbox state, so a texture that is neither
					// checked nor unchecked makes the click do nothing.
					if(goMusic.renderer.material.mainTexture == texChecked){
						goMusic.renderer.material.mainTexture = texUnchecked;
						PlayerPrefs.SetInt("Music",0);
						
						// Unlike the other two boxes, the music box acts on the audio source at
						// once as well as saving the setting.
						if(goAudio.audio.isPlaying==true){
							goAudio.audio.Stop();
						}
					}else if(goMusic.renderer.material.mainTexture == texUnchecked){
						goMusic.renderer.material.mainTexture = texChecked;
						PlayerPrefs.SetInt("Music",1);
						
						if(goAudio.audio.isPlaying==false){
							goAudio.audio.Play();
						}
					}
				}else if(hit.collider.tag=="ChkSound"){
					if(goSound.renderer.material.mainTexture == texChecked){
						goSound.renderer.material.mainTexture = texUnchecked;
						PlayerPrefs.SetInt("Sound",0);
					}else if(goSound.renderer.material.mainTexture == texUnchecked){
						goSound.renderer.material.mainTexture = texChecked;
						PlayerPrefs.SetInt("Sound",1);
					}
				}else if(hit.collider.tag=="ChkBackView"){
					if(goBackView.renderer.material.mainTexture == texChecked){
						goBackView.renderer.material.mainTexture = texUnchecked;
						PlayerPrefs.SetInt("BackView",0);
					}else if(goBackView.renderer.material.mainTexture == texUnchecked){
						goBackView.renderer.material.mainTexture = texChecked;
						PlayerPrefs.SetInt("BackView",1);
					}
				}
			}
		}
	}
}

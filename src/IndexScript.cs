/*
 * Runs the main menu. Each mouse press is raycast from the main camera, and the hit tag picks an
 * action: load the game scene, quit after a short delay, or slide the settings or developer panel
 * in or out with iTween. A pressed button takes its hover texture until the mouse is released,
 * when every button is reset. Start plays the menu music if Music is 1.
 */
using UnityEngine;
using System.Collections;

public class IndexScript : MonoBehaviour {

	public GameObject goPlayBtn;
	public GameObject goExitBtn;
	public GameObject goSettingBtn;
	public GameObject goDeveloperBtn;
	public GameObject goDeveloperIcon;
	public Texture2D texPlayBtn;
	public Texture2D texPlayBtnHover;
	public Texture2D texClose;
	public Texture2D texCloseHover;
	public Texture2D texSettingBtn;
	public Texture2D texSettingBtnHover;
	public Texture2D texExitBtn;
	public Texture2D texExitBtnHover;
	public Texture2D texDeveloperBtn;
	public Texture2D texDeveloperBtnHover;
	public Texture2D texDeveloperIcon;
	public Texture2D texDeveloperIconHover;
	public GameObject goSettingScreen;
	public GameObject goDeveloperScreen;
	public GameObject goCloseSettingScreen;
	public GameObject goCloseDeveloperScreen;
	public GameObject goAudio;
	
	public GameObject goLoading;
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Music")==1){
			goAudio.audio.Play();
		}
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
				if(hit.collider.tag=="PlayBtn"){
					// Play and exit are ignored while the settings panel's y is 0. Opening moves
					// the panel down 10 units and closing moves it back up 10, so its position
					// stands for whether it is open.
					if(goSettingScreen.transform.position.y!=0){
						// The loading object is shown before LoadLevel, which replaces the menu
						// scene.
						goLoading.SetActive(true);
						Debug.Log("Play");
						goPlayBtn.renderer.material.mainTexture = texPlayBtnHover;
						Application.LoadLevel("SaveMyHome");
					}
				}else if(hit.collider.tag=="ExitBtn"){
					if(goSettingScreen.transform.position.y!=0){
						Debug.Log("Exit");
						goExitBtn.renderer.material.mainTexture = texExitBtnHover;
						// The coroutine delays Application.Quit by half a second, so the hover
						// texture is seen first.
						StartCoroutine(GameExit());
					}
				}else if(hit.collider.tag=="SettingBtn"){
					Debug.Log("Setting");
					goSettingBtn.renderer.material.mainTexture = texSettingBtnHover;
					// The same y check keeps a second press from sliding the settings panel
					// another 10 units down.
					if(goSettingScreen.transform.position.y!=0){
						goSettingBtn.renderer.material.mainTexture = texSettingBtnHover;
						iTween.MoveBy(goSettingScreen,iTween.Hash("y",-10f,"easeType","easeInOutCirc","loopType","none","delay",.1));
					}
				}else if(hit.collider.tag=="DeveloperBtn"){
					Debug.Log("Developer");
					goDeveloperBtn.renderer.material.mainTexture = texDeveloperBtnHover;
					goDeveloperIcon.renderer.material.mainTexture = texDeveloperIconHover;
					// This panel has no position check: each press slides it 15 units right, and
					// its close button slides it 15 back.
					iTween.MoveBy(goDeveloperScreen,iTween.Hash("x",15f,"easeType","easeInOutCirc","loopType","none","delay",.1));
				}else if(hit.collider.tag=="CloseSettingScreen"){
					Debug.Log("close setting screen");
					goCloseSettingScreen.renderer.material.mainTexture = texCloseHover;
					// Reverses the settings slide by moving the panel 10 units back up.
					iTween.MoveBy(goSettingScreen,iTween.Hash("y",10f,"easeType","easeInOutCirc","loopType","none","delay",.1));
				}else if(hit.collider.tag=="CloseDeveloperScreen"){
					Debug.Log("close developer screen");
					goCloseDeveloperScreen.renderer.material.mainTexture = texCloseHover;
					iTween.MoveBy(goDeveloperScreen,iTween.Hash("x",-15f,"easeType","easeInOutCirc","loopType","none","delay",.1));
				}
			}
		}else if(Input.GetMouseButtonUp(0)){
			// Every texture is reset on release, whichever button was pressed.
			goPlayBtn.renderer.material.mainTexture = texPlayBtn;
			goExitBtn.renderer.material.mainTexture = texExitBtn;
			goSettingBtn.renderer.material.mainTexture = texSettingBtn;
			goCloseSettingScreen.renderer.material.mainTexture = texClose;
			goCloseDeveloperScreen.renderer.material.mainTexture = texClose;
			goDeveloperBtn.renderer.material.mainTexture = texDeveloperBtn;
			goDeveloperIcon.renderer.material.mainTexture = texDeveloperIcon;
		}
	}

	/// <summary>
	/// Waits half a second of scaled time, then quits; Application.Quit does nothing in the editor.
	/// </summary>
	IEnumerator GameExit(){
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
	}
}

/*
 * Shows or hides a rear-view camera when this object's GUITexture is tapped. Update flips the
 * texture between the open and close images, and the current texture is the toggle's only state.
 * Update also caches the camera, which OnGUI then outlines with an empty box.
 */
using UnityEngine;

public class BackViewGuiBtn : MonoBehaviour {

	public GameObject 	goBackViewCmr;
	public Texture2D 	texBackView;
	public Texture2D 	texBackViewClose;

	private Camera cmrBackView;

	// Use this for initialization
	void Start () {
	
	}

	void OnGUI(){
		if(PausePlay.paused==false && GameController.isGameOver==false){
			if(goBackViewCmr.activeInHierarchy){
				// GUI y runs down from the top while camera pixel rects run up from the bottom, so
				// the box top is Screen.height minus yMax; e.g. height 480 and yMax 400 gives y
				// 80.
				GUI.Box(new Rect(cmrBackView.pixelRect.x, Screen.height - cmrBackView.pixelRect.yMax, cmrBackView.pixelWidth, cmrBackView.pixelHeight), string.Empty);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PausePlay.paused==false){
			if (Input.touches.Length > 0){
				
				for(int i=0 ; i < Input.touchCount ; ++i)
					if (guiTexture.HitTest(Input.GetTouch(i).position)){
						// Only the Began phase toggles, so a finger held on the button switches
						// the view once.
						if(Input.GetTouch(i).phase == TouchPhase.Began){				
							if(guiTexture.texture==texBackView){
								goBackViewCmr.SetActive(true);
								cmrBackView = goBackViewCmr.transform.camera;
								guiTexture.texture=texBackViewClose;
							}
							else if(guiTexture.texture==texBackViewClose){
								goBackViewCmr.SetActive(false);
								guiTexture.texture=texBackView;
							}
					}
				}
			}
		}
	}
}

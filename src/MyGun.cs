/*
 * Fires the player's gun. A mouse press sets the shoot animation and calls Shoot, which spawns
 * smoke, plays the gun sound if Sound is 1 and raycasts from the screen centre. Hitting a Spider
 * or Zombie adds blood and the enemy's sound, adds scoreValue to the score and destroys the enemy
 * half a second later. Each score change is copied into the CURRENTSCORE key, which the restart
 * screen reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyGun : MonoBehaviour {
	
	public GameObject goParticleSmoke;
	public GameObject goParticlePos;

	public SpiderController spiderController;
	public ZombieController[] zombieController;
	private Animator anim;
	private Animator spiderAnim;
	private Animator zombieAnim;
	public GameObject goParticleBlood;
	
	public Text txtScore;
	public int scoreValue;
	private int score;
	
	public AudioClip adoGun;
	public AudioClip adoSpider;
	public AudioClip adoZombie;
	
	// Use this for initialization
	void Start () {
		score = 0;
		UpdateScore();
		// The animator sits on the second child of the first child; GetChild throws if that
		// hierarchy is missing.
		anim = gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
	}
	
	void UpdateScore(){
		PlayerPrefs.SetInt("CURRENTSCORE",score);
		txtScore.text = "SCORE:\n" + score;
	}
	
	// Update is called once per frame
	void Update () {
		EditorInput();
	}

	void EditorInput(){
		if(Input.GetMouseButtonDown(0)){
			anim.SetBool("isShoot",true);
			Shoot();
		}else if(Input.GetMouseButtonUp(0)){
			anim.SetBool("isShoot",false);
		}
	}
	
	public void Shoot(){
		Instantiate(goParticleSmoke, goParticlePos.transform.position, Quaternion.identity);
		if(PlayerPrefs.GetInt("Sound")==1){
			audio.PlayOneShot(adoGun);
		}
			
		// Aims through the screen centre, not the press point; integer division on 800x480 gives
		// pixel (400, 240).
		Ray screenRay = Camera.main.ScreenPointToRay(new Vector3((Screen.width/2), (Screen.height/2),0));
		RaycastHit screenRayHit;
		
		Vector3 p = new Vector3((Screen.width/2), (Screen.height/2),0);
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(p);
		
		Debug.DrawRay(transform.position, mousePosition, Color.red);
		
		// This raycast has no distance limit, unlike the 100-unit menu raycasts.
		if(Physics.Raycast(screenRay,out screenRayHit)){
			
			if(screenRayHit.collider.gameObject.tag=="Spider" || screenRayHit.collider.gameObject.tag=="Zombie"){
				Debug.Log(screenRayHit.collider.gameObject.tag);
				
				GameObject goPB = Instantiate(goParticleBlood,screenRayHit.point,screenRayHit.collider.gameObject.transform.rotation) as GameObject;
				// Parenting makes the blood follow the enemy and be destroyed along with it.
				goPB.transform.parent = screenRayHit.collider.gameObject.transform;
				
				if(screenRayHit.collider.gameObject.tag=="Spider" && PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(adoSpider);
				}
				
				if(screenRayHit.collider.gameObject.tag=="Zombie" && PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(adoZombie);
				}
				
				// The score rises by scoreValue per kill; e.g. with scoreValue 10 the third kill
				// makes it 30.
				score += scoreValue;
				UpdateScore();
				
				// The half-second delay lets the blood and sound play; the enemy's collider is off
				// until then, so a second shot does not hit it again.
				screenRayHit.collider.enabled = false;
				Destroy(screenRayHit.collider.gameObject,0.5f);
			}else{
				Debug.Log(screenRayHit.collider.gameObject.name);
			}
		}
	}
}

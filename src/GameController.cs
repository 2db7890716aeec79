/*
 * Runs one round. Start resets the static wave, game-over flag and health, then requests an
 * interstitial ad. StartGame, meant for a button, shows the controls and starts the Spawn
 * coroutine. Update checks health and refreshes the enemy counts each frame. The static
 * myPlayerHealth and isGameOver let other scripts change health and read game over, and setting
 * isGameOver also ends Spawn's loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameController : MonoBehaviour {

	public Transform[] spawnPoints;
	public Transform goMyPlayer;
	public GameObject[] goEnemies;
	private GameObject goEnemy;

	public int 		wave;
	public static bool isGameOver;
	
	public static int myPlayerHealth;
	
	public Slider sliderHealth;
	
	private GameObject[] goSpiders;
	private GameObject[] goZombies;
	
	public Text 	txtSpiders;
	public Text 	txtZombies;
	
	public Canvas canvasRestart;
	
	public GameObject goMusic;
	
	public GameObject goBackViewCmr;
	private Camera cmrBackView;
	public GUISkin mySkin;
	
	public GameObject goBackViewBtn;
	public GameObject goLJoystick;
	public GameObject goRJoystick;
	public GameObject goShoot;
	public GameObject goCrosshair;
	public GameObject goGun;
	public GameObject goStartButton;
	
	public GameObject goPausePlay;
	
	// Use this for initialization
	void Start () {
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
		
		wave = 1;
		isGameOver = false;
		
		myPlayerHealth = 100;
		
		UpdateHealth();
		
		canvasRestart.enabled=false;
		
		if(PlayerPrefs.GetInt("Music")==1){
			if(goMusic.audio.isPlaying==false){
				goMusic.audio.Play();	
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The isGameOver guard makes this block run once; health is clamped to 0 so the slider
		// never shows a negative value.
		if(myPlayerHealth<=0 && !isGameOver){
			myPlayerHealth=0;
			UpdateHealth();
			isGameOver=true;
			canvasRestart.enabled=true;
			
			goPausePlay.SetActive(false);
			
			goMyPlayer.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
			goMyPlayer.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
			
			AdMobAndroid.createBanner( "YOUR_ADMOB_BANNER_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter );

			// If the interstitial requested in Start is not loaded by now, game over passes
			// without showing it.
			if ( AdMobAndroid.isInterstitalReady() ) {
				AdMobAndroid.displayInterstital();
			}

		}
		
		// Spawn reads these arrays; its first two-second wait lets Update fill them before the
		// first check.
		goSpiders = GameObject.FindGameObjectsWithTag ("Spider");
		goZombies = GameObject.FindGameObjectsWithTag ("Zombie");
		
		txtSpiders.text = goSpiders.Length.ToString();
		txtZombies.text = goZombies.Length.ToString();
	}

	public void StartGame(){
		goPausePlay.SetActive(true);
		
		goStartButton.SetActive(false);
		
		AdMobAndroid.destroyBanner();

		goLJoystick.SetActive(true);
		goRJoystick.SetActive(true);
		goCrosshair.SetActive(true);
		goGun.SetActive(true);
		goShoot.SetActive(true);
	
		// The back-view button appears only when the BackView setting is 1.
		if(PlayerPrefs.GetInt("BackView")==1){
			goBackViewBtn.SetActive(true);
		}

		StartCoroutine (Spawn());
	}

	public void UpdateHealth(){
		sliderHealth.value = myPlayerHealth;
	}
	
	public IEnumerator Spawn(){
		yield return new WaitForSeconds(2);
		
		while (!isGameOver){
			goEnemy = goEnemies[Random.Range(0,goEnemies.Length)];
			Vector3 spawnPosition = spawnPoints[Random.Range(0,spawnPoints.Length)].position;
			Quaternion spawnRotation = Quaternion.identity;
			// A new enemy appears only while there are fewer than 3 spiders and fewer than 3
			// zombies; e.g. 3 spiders and 0 zombies skips this cycle.
			if(goSpiders.Length<3 && goZombies.Length<3){
				GameObject goEnemyInstd = Instantiate (goEnemy, spawnPosition, spawnRotation) as GameObject;
				goEnemyInstd.GetComponent<AIFollow>().target = goMyPlayer;
			}
			// The float overload of Random.Range gives a pause between 2 and 4 seconds before the
			// next try.
			yield return new WaitForSeconds (Random.Range(2f, 4f));
		}
		
		yield return new WaitForSeconds(2);
	 	wave++;
	}
}

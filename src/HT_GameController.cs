/*
 * Runs one timed round. StartGame shows the player, crosshair and both spider groups, hides the
 * start button and starts the Spawn coroutine. Spawn waits two seconds, then lets FixedUpdate
 * count timeLeft down. Once timeLeft hits zero, Spawn waits two more seconds, hides the player and
 * crosshair, and shows the game-over text and restart button.
 */
using UnityEngine;
using System.Collections;

public class HT_GameController : MonoBehaviour 
{
    public Camera cam;
    public float timeLeft;
    public GUIText timerText;
    public GameObject gameOverText;
    public GameObject restartButton;
    public GameObject startButton;
    bool counting = false;
    public GameObject goMyPlayer;
    public GameObject goSpidersSlow;
    public GameObject goSpidersFast;
    public GameObject goFPC;
    public GameObject goCrosshair;

    void OnApplicationPause(bool pauseStatus) {
        Debug.Log( "on app pause = " + pauseStatus );
    }

    // Use this for initialization
    void Start () 
    {
        if (cam == null)
        {
            cam = Camera.main;                
        }

        timerText.text = "TIME LEFT:\n" + Mathf.RoundToInt(timeLeft);                
    }

    // Physics update, called at a fixed rate
    void FixedUpdate ()
    {
        if (counting)
        {
            // In FixedUpdate, Time.deltaTime gives the fixed step, so the countdown follows game
            // time and halts while timeScale is 0.
            timeLeft -= Time.deltaTime;
            
            // Clamping keeps the display from showing a negative time.
            if (timeLeft < 0f)
                timeLeft = 0f;
                
            timerText.text = "TIME LEFT:\n" + Mathf.RoundToInt(timeLeft);
        }
    }

    public IEnumerator Spawn()
    {
        yield return new WaitForSeconds(2);
        counting = true;
        while (timeLeft > 0f)
        {
            yield return new WaitForSeconds(1);
        }

        yield return new WaitForSeconds(2);
        goMyPlayer.SetActive(false);
        goCrosshair.SetActive(false);
        gameOverText.SetActive(true);
        restartButton.SetActive(true);
    }

    public void StartGame()
    {
        goMyPlayer.SetActive(true);
        goCrosshair.SetActive(true);
        goSpidersSlow.SetActive(true);
        goSpidersFast.SetActive(true);
        startButton.SetActive(false);
        StartCoroutine(Spawn());
    }


}

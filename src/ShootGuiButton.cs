/*
 * Acts as an on-screen fire button. Each touch that begins inside this GUITexture sets the
 * animator bool "isShoot" and calls MyGun.Shoot once. A touch in the button that is stationary or
 * has ended clears the bool again. All input is ignored while PausePlay.paused is set.
 */
using UnityEngine;

public class ShootGuiButton : MonoBehaviour {
    public GameObject myGun;
    private MyGun myGunScript;
    public Animator anim;
    private void Start() {
        // Update depends on this cached component, so myGun must carry a MyGun.
        myGunScript = myGun.GetComponent<MyGun>();
    }

    private void Update() {
        if (!PausePlay.paused && Input.touches.Length > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                if (guiTexture.HitTest(Input.GetTouch(i).position)) {
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        Debug.Log("Shoot");
                        anim.SetBool("isShoot", true);
                        myGunScript.Shoot();
                    }
                    // A moving touch leaves "isShoot" as it was.
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
                        anim.SetBool("isShoot", false);
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended) {
                        anim.SetBool("isShoot", false);
                    }
                }
            }
        }
    }

}

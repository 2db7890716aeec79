/*
 * Controls a zombie enemy in the same way as the spider. Each frame, the stage is written to the
 * animator integer "zStage", with ATTACK1 as the starting stage. Contact with a "MyPlayer"
 * collider switches to ATTACK2 and deals damage once. Contact with anything else returns it to
 * ATTACK1.
 */
using System.Collections;
using UnityEngine;

public class ZombieController : MonoBehaviour {
    private GameController gameController;
    private Animator anim;
    private int lockDamage;
    public int damageValue;
    public ZombieStages zombieStages;
    private void Start() {
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        anim = GetComponent<Animator>();
        zombieStages = ZombieStages.ATTACK1;
        ZombieControllerProp();
    }

    private void ZombieControllerProp() {
        switch (zombieStages) {
        case ZombieStages.ATTACK1:
            anim.SetInteger("zStage", 1);
            break;
        case ZombieStages.ATTACK2:
            anim.SetInteger("zStage", 2);
            break;
        case ZombieStages.DEATH:
            anim.SetInteger("zStage", 0);
            break;
        }
    }

    private void Update() {
        ZombieControllerProp();
    }

    private void OnControllerColliderHit(ControllerColliderHit other) {
        if (other.collider.tag == "MyPlayer") {
            Debug.Log("hit with player");
            zombieStages = ZombieStages.ATTACK2;
            // lockDamage is never cleared in this class, so each zombie subtracts damageValue from
            // the shared static health only once.
            if (lockDamage == 0 && GameController.myPlayerHealth > 0) {
                StartCoroutine(DamageHealthByZombie());
            }
        } else {
            zombieStages = ZombieStages.ATTACK1;
        }
    }

    public IEnumerator DamageHealthByZombie() {
        // This step runs at once inside StartCoroutine, before the 0.01-second wait, which has
        // nothing after it. A hit at 3 health with a damageValue of 5 leaves health at -2.
        GameController.myPlayerHealth -= damageValue;
        gameController.UpdateHealth();
        lockDamage = 1;
        yield return new WaitForSeconds(0.01f);
    }

    public enum ZombieStages {
        ATTACK1 = 1,
        ATTACK2 = 2,
        DEATH = 0
    }
}

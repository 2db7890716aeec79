/*
 * Controls a spider enemy through collisions of its CharacterController. Each frame, the current
 * stage is written to the animator integer "myStage" using the same numbers as the enum. Touching
 * a collider tagged "MyPlayer" switches it to ATTACK and deals damage once. Any other collider
 * switches it back to WALK.
 */
using System.Collections;
using UnityEngine;

public class SpiderController : MonoBehaviour {
    private Animator anim;
    private GameController gameController;
    private int lockDamage;
    public int damageValue;
    public SpiderStages spiderStages;
    private void Start() {
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        anim = GetComponent<Animator>();
        spiderStages = SpiderStages.WALK;
        SpiderControllerProp();
    }

    private void SpiderControllerProp() {
        switch (spiderStages) {
        case SpiderStages.WALK:
            anim.SetInteger("myStage", 1);
            break;
        case SpiderStages.ATTACK:
            anim.SetInteger("myStage", 2);
            break;
        case SpiderStages.DEATH:
            anim.SetInteger("myStage", 0);
            break;
        }
    }

    private void Update() {
        SpiderControllerProp();
    }

    private void OnControllerColliderHit(ControllerColliderHit other) {
        if (other.collider.tag == "MyPlayer") {
            Debug.Log("hit with player");
            spiderStages = SpiderStages.ATTACK;
            // lockDamage is set on the first hit and nothing in this class clears it, so each
            // spider subtracts health at most once.
            if (lockDamage == 0 && GameController.myPlayerHealth > 0) {
                StartCoroutine(DamageHealthBySpider());
            }
        } else {
            spiderStages = SpiderStages.WALK;
        }
    }

    public IEnumerator DamageHealthBySpider() {
        // This code runs at once when StartCoroutine is called, before the yield, so the lock is
        // already set when the next collision arrives. The guard only checks health > 0, so with 5
        // health and a damageValue of 10, health ends at -5.
        GameController.myPlayerHealth -= damageValue;
        gameController.UpdateHealth();
        lockDamage = 1;
        yield return new WaitForSeconds(0.01f);
    }

    public enum SpiderStages {
        WALK = 1,
        ATTACK = 2,
        DEATH = 0
    }
}

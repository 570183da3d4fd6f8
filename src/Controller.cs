/*
 * Drives the player's Animator from the parent PlayerController's input and from flags that other
 * scripts set. isHit and actDir act as one-frame triggers that Update consumes. isDed is held for
 * about a quarter second by a coroutine and then cleared. The action direction is also passed on
 * to a child WeaponDraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controller : MonoBehaviour {
    protected Animator animator;
    public string actDir;
    public bool isHit;
    public bool isDed;

    // Use this for initialization
    void Start () {
        animator = this.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        animator.SetFloat("YDir", GetComponentInParent<PlayerController>().inputY);
        animator.SetFloat("XDir", GetComponentInParent<PlayerController>().inputX);

        // The coroutine clears isDed 0.25 s after it starts, so the isDed animator bool stays true
        // for roughly that long.
        if (isDed == true) {
            animator.SetBool("isDed", true);
            StartCoroutine(MakeSureTheFuckerGetsIt());
        }
        else {
            animator.SetBool("isDed", false);
        }

        // isHit is reset on the same frame, so Hit is true for one frame per hit, such as one set
        // by EnemyAI's attack.
        if (isHit == true) {
            animator.SetBool("Hit", true);
            isHit = false;
        }
        else {
            animator.SetBool("Hit", false);
        }

        // The direction reaches WeaponDraw before it is replaced below, and the replacement value
        // is never forwarded.
        if (actDir != "peruna") {
            GetComponentInChildren<WeaponDraw>().actingDir = actDir;
        }
        if (actDir == "up") {
            animator.SetBool("ActUp", true);
            animator.SetBool("ActLeft", false);
            animator.SetBool("ActDown", false);
            animator.SetBool("ActRight", false);
            // Setting actDir to a value that matches no direction sends the next frame into the
            // else branch, so each Act bool stays true for one frame only.
            actDir = "peruna";
        } 
        else if (actDir == "left") {
            animator.SetBool("ActUp", false);
            animator.SetBool("ActLeft", true);
            animator.SetBool("ActDown", false);
            animator.SetBool("ActRight", false);
            actDir = "peruna";
        }
        else if (actDir == "down") {
            animator.SetBool("ActUp", false);
            animator.SetBool("ActLeft", false);
            animator.SetBool("ActDown", true);
            animator.SetBool("ActRight", false);
            actDir = "peruna";
        }
        else if (actDir == "right") {
            animator.SetBool("ActUp", false);
            animator.SetBool("ActLeft", false);
            animator.SetBool("ActDown", false);
            animator.SetBool("ActRight", true);
            actDir = "peruna";
        }
        else {
            animator.SetBool("ActUp", false);
            animator.SetBool("ActLeft", false);
            animator.SetBool("ActDown", false);
            animator.SetBool("ActRight", false);
        }
    }

    IEnumerator MakeSureTheFuckerGetsIt() {
        yield return new WaitForSeconds(0.25f);
        isDed = false;
    }
}

/*
 * Drives a zombie's Animator from fields that EnemyAI and EnemyStats set: death and hit flags, a
 * one-shot attack direction, and movement offsets for facing. Each flag is consumed on the frame
 * it is read, so its animator bool is true for one frame only.
 */
using UnityEngine;

public class ZombieController : MonoBehaviour {
    protected Animator animator;
    public string actDir;
    public float YMove;
    public float XMove;
    public bool isHit;
    public bool isDed;

    // Use this for initialization
    void Start () {
        animator = this.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        // Clearing IsDed first switches off a death set on the previous frame, which makes it a
        // one-frame pulse. This parameter name differs in case from the player's isDed and must
        // match this Animator's parameter exactly.
        if (animator.GetBool("IsDed")) {
            animator.SetBool("IsDed", false);
        }
        if (isDed == true) {
            animator.SetBool("IsDed", true);
            isDed = false;
        }

        if (isHit == true) {
            animator.SetBool("Hit", true);
            isHit = false;
        }
        else {
            animator.SetBool("Hit", false);
        }

        // actDir comes from EnemyAI's bite. After use it gets a value that matches no direction,
        // so on the next frame all four Act bools go false.
        if (actDir == "up") {
            animator.SetBool("ActUp", true);
            animator.SetBool("ActLeft", false);
            animator.SetBool("ActDown", false);
            animator.SetBool("ActRight", false);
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

        // XMove and YMove hold the last offset that EnemyAI wrote, and they keep that value while
        // EnemyAI is not moving the zombie.
        animator.SetFloat("YDir", YMove);
        animator.SetFloat("XDir", XMove);
    }
}

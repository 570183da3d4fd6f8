/*
 * Each frame copies currentMelee from the player's child PlayerEquipment into this Animator's
 * MeleeIndex integer, finding the player by tag every time.
 */
using UnityEngine;

public class MeleeSwitch : MonoBehaviour {
    protected Animator animator;

    private void Start() {
        animator = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {
        animator.SetInteger("MeleeIndex", GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().currentMelee);
    }
}

/*
 * Each frame copies currentRanged from the player's child PlayerEquipment into this Animator's
 * RangeIndex integer, finding the player by tag every time.
 */
using UnityEngine;

public class RangeSwitch : MonoBehaviour {
    protected Animator animator;

    private void Start() {
        animator = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {
        animator.SetInteger("RangeIndex", GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().currentRanged);
    }
}

/*
 * Shows the player's ammo for the equipped ranged weapon in this object's Text. Every frame it
 * finds the Player-tagged object and reads the child PlayerEquipment again.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoCounter : MonoBehaviour {
    Text txt;
    int equipIndex;

    // Use this for initialization
    void Start() {
        txt = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update() {
        equipIndex = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().currentRanged;
        // Index 1 shows pistol ammo, 2 shotgun and 3 rifle. Any other index leaves the previous
        // text in place, so the label is not cleared.
        if (equipIndex == 1) {
            txt.text = "Ammo: " + GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().pistolAmmo;
        }
        if (equipIndex == 2) {
            txt.text = "Ammo: " + GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().shotgunAmmo;
        }
        if (equipIndex == 3) {
            txt.text = "Ammo: " + GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerEquipment>().rifleAmmo;
        }
    }
}

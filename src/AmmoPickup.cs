/*
 * Adds ammo when the object holding this script touches a tagged pickup: pistol +12, shotgun +6,
 * rifle +5. That object must also carry PlayerEquipment.
 */
using UnityEngine;

public class AmmoPickup : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D (Collider2D other) {
        if (other.tag == "PistolAmmo") {
            GetComponent<PlayerEquipment>().pistolAmmo += 12;
            // The pickup is hidden and its collider switched off rather than destroyed, so it
            // cannot trigger a second time.
            other.GetComponent<SpriteRenderer>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
        }
        if (other.tag == "ShotgunAmmo") {
            GetComponent<PlayerEquipment>().shotgunAmmo += 6;
            other.GetComponent<SpriteRenderer>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
        }
        if (other.tag == "RifleAmmo") {
            GetComponent<PlayerEquipment>().rifleAmmo += 5;
            other.GetComponent<SpriteRenderer>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}

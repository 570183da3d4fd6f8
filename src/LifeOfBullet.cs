/*
 * Ends a bullet's life: the bullet is destroyed two seconds after its first frame, or when it hits
 * most colliders. On an Enemy hit, damage depends on the player's WeaponSwich state at impact, not
 * at firing: index 1 deals 10, 2 deals 30 and 3 deals 40.
 */
using UnityEngine;

public class LifeOfBullet : MonoBehaviour {

    GameObject player;
    float pistolDmg = 10;
    float shotgunDmg = 30;
    float rifleDmg = 40;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        //Deletes bullets automatically after a set amount of time
        Destroy(this.gameObject,2f);
	}

    
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemy" && player.GetComponent<WeaponSwich>().currentWeapon == "projectile" && player.GetComponent<WeaponSwich>().weaponProjectile == 1) {
            other.gameObject.GetComponent<EnemyStats>().ApplyDamage(pistolDmg);
            Destroy(this.gameObject);
        }
        else if(other.tag == "Enemy" && player.GetComponent<WeaponSwich>().currentWeapon == "projectile" && player.GetComponent<WeaponSwich>().weaponProjectile == 2) {
            other.gameObject.GetComponent<EnemyStats>().ApplyDamage(shotgunDmg);
            Destroy(this.gameObject);
        }
        else if(other.tag == "Enemy" && player.GetComponent<WeaponSwich>().currentWeapon == "projectile" && player.GetComponent<WeaponSwich>().weaponProjectile == 3) {
            other.gameObject.GetComponent<EnemyStats>().ApplyDamage(rifleDmg);
            Destroy(this.gameObject);
        }
        else if(other.tag != "Player" && other.tag != "EnemyAttackBox"){
            Destroy(this.gameObject);
        }
    }
    
}

/*
 * Tracks which weapon type is active and which melee and projectile weapon the player holds, and
 * swaps them with pickups. Q toggles the type and moves the UI pointer; E opens a 0.1 s window in
 * which a touched pickup swaps indices. Trigger callbacks keep foundWeapon set to the pickup being
 * touched.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponSwich : MonoBehaviour
{
    private bool pressedE = false;
    private bool pickable = false;

    public string currentWeapon;
    
    public int weaponMelee = 1;
    /*
    1 - fist
    2 - sword
    3 - cricket bat
    4 - crowbar
    */
    
    public int weaponProjectile = 1;
    /*
    1 - pistol
    2 - shotgun
    3 - rifle
    */

    public GameObject foundWeapon;
    public GameObject Pointer;

    // Start is called before the first frame update
    void Start()
    {
        currentWeapon = "melee";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            if (currentWeapon == "melee")
            {
                currentWeapon = "projectile";
                Debug.Log("Projectile!");
                Pointer.GetComponent<Image>().transform.position = new Vector2(141, 104);
            }
            else if (currentWeapon == "projectile")
            {
                currentWeapon = "melee";
                Debug.Log("Melee!");
                Pointer.GetComponent<Image>().transform.position = new Vector2(86, 104);
            }
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            pressedE = true;
            // Invoke finds Delay by its name as a string, so renaming that method breaks this
            // call.
            Invoke("Delay", 0.1f);
        }

        // foundWeapon is cleared when leaving the pickup's trigger, so only a touched pickup swaps.
        if (foundWeapon && foundWeapon.gameObject.tag == "WeaponPickup" && pressedE)
        {
            if (foundWeapon.GetComponentInParent<WeaponPickup>().weaponType == "range")
            {
                // Example: holding the shotgun (2) and taking a rifle pickup (3) leaves
                // weaponProjectile at 3 and the pickup at 2, which WeaponPickup then draws as a
                // shotgun.
                int oldW = weaponProjectile;
                weaponProjectile = foundWeapon.GetComponentInParent<WeaponPickup>().weaponI;
                foundWeapon.GetComponentInParent<WeaponPickup>().weaponI = oldW;
                Debug.Log("Gun picked");
                // Cleared at once so one press swaps only once; otherwise the pair would swap back
                // on the next frame inside the window.
                pressedE = false;
            }
            else if (foundWeapon.GetComponentInParent<WeaponPickup>().weaponType == "melee")
            {
                int oldW = weaponMelee;
                weaponMelee = foundWeapon.GetComponentInParent<WeaponPickup>().weaponI;
                // Swapping away the fist leaves the pickup at index 1, and WeaponPickup destroys
                // such a pickup.
                foundWeapon.GetComponentInParent<WeaponPickup>().weaponI = oldW;
                Debug.Log("Melee picked!");
                pressedE = false;
            }
        }
    }

    void Delay()
    {
        pressedE = false;
    }
    
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "WeaponPickup")
        {
            pickable = true;
            foundWeapon = col.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Clears only when the leaving collider is the stored one, so leaving some other pickup
        // keeps the current one.
        if (col.gameObject == foundWeapon)
        {
            foundWeapon = null;
        }
    }
}

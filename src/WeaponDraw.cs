/*
 * Shows a short sprite flash for the player's current weapon in the direction held by actingDir.
 * Each frame Update reads the weapon type and index from the WeaponSwich on a parent, and when
 * actingDir names a direction it starts flashThatWeapon. That coroutine first overwrites actingDir
 * with a value matching no direction, which stops Update from starting it again. It then waits,
 * enables the matching object and disables it later. The nine melee and nine projectile objects
 * are assigned in the inspector, one for each weapon and direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponDraw : MonoBehaviour
{
    /// <summary>
    /// Index within the current weapon type; if WeaponSwich reports a type other than melee or
    /// projectile, it keeps its previous value.
    /// </summary>
    private int weaponIndex;
    private string weaponType;

    /// <summary>
    /// Public and written from outside this class; only left, right and down start a flash, and any
    /// other value is ignored.
    /// </summary>
    public string actingDir;

    /// <summary>
    /// Every object reachable by a weapon and direction must be assigned, since calling SetActive
    /// on an unassigned field throws.
    /// </summary>
    public GameObject swordLeft, swordDown, swordRight;
    public GameObject cricketLeft, cricketDown, cricketRight;
    public GameObject crowbarLeft, crowbarDown, crowbarRight;

    public GameObject pistolLeft, pistolDown, pistolRight;
    public GameObject shotgunLeft, shotgunDown, shotgunRight;
    public GameObject rifleLeft, rifleDown, rifleRight;
    
    // Start is called before the first frame update
    void Start()
    {
        // Only a default for the time before the first Update, which overwrites it from
        // WeaponSwich.
        weaponType = "melee";
    }

    // Update is called once per frame
    void Update()
    {
        // GetComponentInParent also searches this object itself before walking up the hierarchy.
        weaponType = GetComponentInParent<WeaponSwich>().currentWeapon;

        if (weaponType == "melee")
        {
            weaponIndex = GetComponentInParent<WeaponSwich>().weaponMelee;
        }
        else if (weaponType == "projectile")
        {
            weaponIndex = GetComponentInParent<WeaponSwich>().weaponProjectile;
        }

        // StartCoroutine runs the coroutine up to its first yield right away, so actingDir is
        // already cleared when this Update returns, and one direction value gives one flash.
        if (actingDir == "left" || actingDir == "right" || actingDir == "down")
        {
            Debug.Log("Swhing!");
            StartCoroutine(flashThatWeapon());
        }
    }

    /// <summary>
    /// The branch is picked from weaponType, weaponIndex and actingDir when the coroutine starts,
    /// so later changes to them during the waits do not change which object is shown. A new
    /// direction set during the waits starts a second coroutine that runs alongside this one.
    /// </summary>
    IEnumerator flashThatWeapon()
    {
        if (weaponType == "melee")
        { 
            // Melee indices match WeaponSwich: 1 fist, 2 sword, 3 cricket bat, 4 crowbar. The fist
            // has no sprite: its swing only clears actingDir.
            if (weaponIndex == 1)
            {
                actingDir = "peruna";
            }
            else if (weaponIndex == 2)
            {
                if (actingDir == "left")
                {
                    // Cleared before the first yield; if it were cleared after the wait, every
                    // frame of the 0.125 s delay would start another coroutine.
                    actingDir = "peruna";
                    // Timing example: the sword appears 0.125 s after the swing starts and
                    // disappears at 0.375 s, and every weapon and direction below uses the same
                    // timing.
                    yield return new WaitForSeconds(0.125f);
                    swordLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    // The object is only hidden again here, so one that starts active in the scene
                    // stays visible until its first flash.
                    swordLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    swordDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    swordDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    swordRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    swordRight.SetActive(false);
                }
            }

            else if (weaponIndex == 3)
            {
                // Index 3 is the cricket bat set, with the same clear, wait, show and hide steps
                // as the sword.
                if (actingDir == "left")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    cricketLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    cricketLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    cricketDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    cricketDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    cricketRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    cricketRight.SetActive(false);
                }
            }

            else if (weaponIndex == 4)
            {
                // Index 4 uses the crowbar objects.
                if (actingDir == "left")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    crowbarLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    crowbarLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    crowbarDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    crowbarDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    crowbarRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    crowbarRight.SetActive(false);
                }
            }
        } else if (weaponType == "projectile")
        {
            // Projectile indices follow WeaponSwich's numbering: 1 pistol, 2 shotgun, 3 rifle;
            // unlike the fist, index 1 here has an object for each direction.
            if (weaponIndex == 1)
            {
                if (actingDir == "left")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    pistolLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    pistolLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    pistolDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    pistolDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    pistolRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    pistolRight.SetActive(false);
                }
            }

            else if (weaponIndex == 2)
            {
                if (actingDir == "left")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    shotgunLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    shotgunLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    shotgunDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    shotgunDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    shotgunRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    shotgunRight.SetActive(false);
                }
            }

            else if (weaponIndex == 3)
            {
                // The rifle is the last projectile index; this class only flashes a sprite and
                // does not touch any ammo count.
                if (actingDir == "left")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    rifleLeft.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    rifleLeft.SetActive(false);
                }
                else if (actingDir == "down")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    rifleDown.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    rifleDown.SetActive(false);
                }
                else if (actingDir == "right")
                {
                    actingDir = "peruna";
                    yield return new WaitForSeconds(0.125f);
                    rifleRight.SetActive(true);
                    yield return new WaitForSeconds(0.25f);
                    rifleRight.SetActive(false);
                }
            }
        }
    }
}

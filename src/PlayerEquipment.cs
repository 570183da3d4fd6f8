/*
 * Mirrors the weapon selection held by the WeaponSwich on a child object and keeps one ammo count
 * per gun, which Start sets to 12, 5 and 5.
 */
using UnityEngine;

public class PlayerEquipment : MonoBehaviour
{
    public string currentWeapon;
    
    public int currentMelee;
    public int currentRanged;

    public int pistolAmmo;
    public int shotgunAmmo;
    public int rifleAmmo;

    // Start is called before the first frame update
    void Start()
    {
        pistolAmmo = 12;
        shotgunAmmo = 5;
        rifleAmmo = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // All three values are copied again every frame, so they follow any switch or pickup made
        // in WeaponSwich without a callback.
        currentWeapon = GetComponentInChildren<WeaponSwich>().currentWeapon;
        currentMelee = GetComponentInChildren<WeaponSwich>().weaponMelee;
        currentRanged = GetComponentInChildren<WeaponSwich>().weaponProjectile;

        if (currentWeapon == "melee")
        {
        } 
        else if (currentWeapon == "projectile")
        {
        }
    }
}

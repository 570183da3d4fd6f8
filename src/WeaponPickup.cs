/*
 * Gives a weapon pickup on the ground the sprite of the weapon it holds, rechecking every frame so
 * a swap made by WeaponSwich shows at once.
 */
using UnityEngine;

public class WeaponPickup : MonoBehaviour
{
    public int weaponI;
    public string weaponType;
    public SpriteRenderer image;
    
    private Object[] Sprites;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<SpriteRenderer>();

        // Sprites are chosen by position in this array, so adding or renaming assets under
        // Resources/Weapons can shift which sprite each index below gets.
        Sprites = Resources.LoadAll("Weapons");
    }

    // Update is called once per frame
    void Update()
    {
        if (weaponType == "range")
        {
            if (weaponI == 1)
            {
                image.sprite = Sprites[13] as Sprite;
            }

            if (weaponI == 2)
            {
                image.sprite = Sprites[21] as Sprite;
            }

            if (weaponI == 3)
            {
                image.sprite = Sprites[17] as Sprite;
            }
        } else if (weaponType == "melee")
        {
            if (weaponI == 1)
            {
                // A melee index of 1, the fist, removes the pickup; a swap that hands over the
                // fist ends here.
                Destroy(gameObject);
            }

            if (weaponI == 2)
            {
                image.sprite = Sprites[25] as Sprite; 
            }

            if (weaponI == 3)
            {
                image.sprite = Sprites[4] as Sprite;
            }

            if (weaponI == 4)
            {
                image.sprite = Sprites[8] as Sprite;
            }
        }
    }
}

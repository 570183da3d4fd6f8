// The game's build list. Each scene is built from src/'s components as the engine would load it from
// a scene file: the objects, their components and public fields, and the names and tags the scripts use.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each scene's place in this list is its build index: Main Menu 0, Level 1 1, Level 2 2,
    /// Credits 3, GameOver 4. Host.Load builds by this index and passes it to OnLevelWasLoaded.
    /// </summary>
    public static void Register() => Host.SetBuildList(
        ("Main Menu", () => Menu("Zombie survival: StartGame, Credits, QuitGame")),
        ("Level 1", () => Level(true)),
        ("Level 2", () => Level(false)),
        ("Credits", () => Menu("Credits: thanks for playing. QuitToMenu, QuitGame")),
        ("GameOver", () => Menu("Game over: QuitToMenu, QuitGame")));

    /// <summary>
    /// A menu scene is a single object. The click command finds its PauseMenuController, and the
    /// Text lists the buttons for the printout.
    /// </summary>
    private static void Menu(string buttons)
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<PauseMenuController>();
        menu.AddComponent<Text>().text = buttons;
    }

    /// <summary>
    /// The player starts at the origin: food and the goal lie up the y axis, ammo to the left, weapons
    /// down and the zombie to the right. Level 2 has no player of its own: the one Goal keeps comes along.
    /// </summary>
    private static void Level(bool withPlayer)
    {
        GameObject player = withPlayer ? Player() : null;
        // The z of -10 is dropped when Program prints the camera's position.
        new GameObject("Main Camera").AddComponent<CameraFollow>().transform.position = new Vector3(0, 0, -10);
        foreach (string sound in new[] { "ShotgunSound", "RifleSound", "MeleeSound" }) new GameObject(sound).AddComponent<AudioSource>();
        GameObject pointer = Canvas();
        // The Pointer is wired only to a player built in this call.
        if (withPlayer) player.GetComponent<WeaponSwich>().Pointer = pointer;
        // Five food items lie at (0, 2), (0, 4) and so on up to (0, 10), below the goal at (0,
        // 12).
        for (int i = 1; i <= 5; i++) Item("Food", 0, 2 * i);
        Item("PistolAmmo", -2, 0);
        Item("ShotgunAmmo", -4, 0);
        Item("RifleAmmo", -6, 0);
        // Pickup ignores x and puts every pickup at x 0. Melee indices 2, 3 and 4 lie at y -2, -4
        // and -6, and range indices 2 and 3 at y -8 and -10.
        Pickup("melee", 2, -2);
        Pickup("melee", 3, -4);
        Pickup("melee", 4, -6);
        Pickup("range", 2, -8);
        Pickup("range", 3, -10);

        // The zombie's box is neither a trigger nor on a body. Host's physics step only reports
        // pairs with a trigger and a body, so the zombie gets contacts from bullet copies but
        // never from the player, whose box is not a trigger either.
        GameObject zombie = new GameObject("Zombie") { tag = "Enemy" };
        zombie.transform.position = new Vector2(10, 0);
        zombie.AddComponent<BoxCollider2D>();
        zombie.AddComponent<EnemyStats>();
        zombie.AddComponent<EnemyAI>();
        // Child puts the body at the zombie's position, (10, 0), and it follows the zombie from
        // then on.
        GameObject zombieBody = Child(zombie, "Body");
        zombieBody.AddComponent<Animator>();
        zombieBody.AddComponent<ZombieController>();

        // Item gives the goal the tag "Goal" and a trigger box, which the player's body can touch.
        Item("Goal", 0, 12).AddComponent<Goal>().nextStartPos = new Vector2(3, -3);
    }

    private static GameObject Player()
    {
        // The bullet is an asset, so this prefab never runs LifeOfBullet or collides. Only its
        // Instantiate copies do, and Clone gives each copy unstarted scripts.
        GameObject bullet = Host.Asset("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        BoxCollider2D bulletBox = bullet.AddComponent<BoxCollider2D>();
        // A trigger on a body reports overlaps with every enabled box, including the zombie's and
        // the items'.
        bulletBox.isTrigger = true;
        bulletBox.size = new Vector2(0.2f, 0.2f);
        bullet.AddComponent<LifeOfBullet>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerCombat>().bullet = bullet;
        player.AddComponent<WeaponSwich>();
        player.AddComponent<PlayerEquipment>();
        player.AddComponent<PlayerHealth>();
        player.AddComponent<Hunger>();
        player.AddComponent<FoodConsumption>();
        player.AddComponent<AmmoPickup>();
        GameObject body = Child(player, "Body");
        body.AddComponent<Animator>();
        body.AddComponent<Controller>();
        WeaponDraw draw = Child(body, "WeaponDraw").AddComponent<WeaponDraw>();
        // The eighteen attack sprites, each named after its field and hidden until a swing shows it.
        foreach (FieldInfo field in typeof(WeaponDraw).GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            GameObject sprite = Child(draw.gameObject, field.Name);
            sprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = field.Name };
            // Inactive sprites are not Live, so Show does not print them and
            // GetComponentInChildren passes over them.
            sprite.SetActive(false);
            field.SetValue(draw, sprite);
        }
        return player;
    }

    /// <summary>The UI; returns the Pointer that marks the selected weapon slot.</summary>
    private static GameObject Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Pause>();
        // In levels this is the PauseMenuController that the click command reaches, since the
        // player, made earlier, has none.
        canvas.AddComponent<PauseMenuController>();
        Label(canvas, "AmmoCounter", "").AddComponent<AmmoCounter>();
        Label(canvas, "FoodCounter", "").AddComponent<FoodCounter>();
        Label(canvas, "Objective", "").AddComponent<Objective>();
        Bar(canvas, "HealthBar").AddComponent<HealthCounter>();
        Bar(canvas, "HungerBar").AddComponent<HungerCounter>();
        GameObject pointer = Child(canvas, "Pointer");
        pointer.AddComponent<Image>();
        pointer.transform.position = new Vector2(86, 104);
        GameObject meleeSlot = Child(canvas, "MeleeSlot");
        meleeSlot.AddComponent<Animator>();
        meleeSlot.AddComponent<MeleeSwitch>();
        GameObject rangeSlot = Child(canvas, "RangeSlot");
        rangeSlot.AddComponent<Animator>();
        rangeSlot.AddComponent<RangeSwitch>();
        // These three labels are plain Text objects. Their words are what the printout shows for
        // pause, how-to and controls.
        Label(canvas, "PauseMenu", "Paused: Escape resumes");
        Label(canvas, "HowToCanvas", "How to play: gather food, then reach the exit (click Controls)");
        Label(canvas, "ControlsCanvas", "Controls: axes walk, arrows attack, Q weapon kind, E pick up, F eat, Escape pause (click StartJourney)");
        return pointer;
    }

    private static GameObject Bar(GameObject canvas, string name)
    {
        GameObject bar = Child(canvas, name);
        GameObject fill = Child(bar, "Fill");
        fill.AddComponent<Image>();
        // The fill is a child, so it sits on the bar and moves with it.
        bar.AddComponent<Slider>().fillRect = fill.transform;
        return bar;
    }

    private static GameObject Label(GameObject canvas, string name, string text)
    {
        GameObject label = Child(canvas, name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    private static GameObject Item(string name, float x, float y)
    {
        // The tag equals the name, so all weapon pickups share the tag "WeaponPickup" and differ
        // only in their WeaponPickup fields.
        GameObject item = new GameObject(name) { tag = name };
        item.transform.position = new Vector2(x, y);
        item.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        // A trigger without a body only reports contacts with boxes that have one, which here are
        // the player and bullet copies.
        item.AddComponent<BoxCollider2D>().isTrigger = true;
        return item;
    }

    private static void Pickup(string weaponType, int weaponI, float y)
    {
        WeaponPickup pickup = Item("WeaponPickup", 0, y).AddComponent<WeaponPickup>();
        pickup.weaponType = weaponType;
        pickup.weaponI = weaponI;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        // The parent setter keeps the world position, so a new child at the origin first gets a
        // local offset of minus the parent's position. For a parent at (10, 0) the offset is (-10,
        // 0), and this line makes it (0, 0) so the child sits on the parent.
        child.transform.position = parent.transform.position;
        return child;
    }
}

/*
 * Drives the game frame by frame or seconds at a time through its scenes, and checks each gameplay
 * rule by the state it leaves behind. The constructor starts every test in Level 1 with the player
 * found. Helpers hold an axis for a while, press a key for one frame, or look objects up in the
 * host's list. A scene load is only recorded when requested, so tests run a frame before reading
 * the active scene. All tests share the static host and Time.timeScale, which is why parallel test
 * runs are turned off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One short test a job of the game, played through the example's scenes.</summary>
public class GameTests
{
    /// <summary>
    /// This same GameObject carries over into Level 2, as the goal test checks with Assert.Same.
    /// </summary>
    private readonly GameObject player;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test begins from a fresh start of Level
    /// 1, with one frame run before Player is looked up.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        Host.Start("Level 1");
        Host.Frame();
        player = GameObject.Find("Player");
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    private T Of<T>() => player.GetComponent<T>();

    /// <summary>
    /// Resets the axis to 0 afterwards, so the next step starts with no movement input held.
    /// </summary>
    private static void Walk(string axis, float value, float seconds)
    {
        Host.SetAxis(axis, value);
        Host.Run(seconds);
        Host.SetAxis(axis, 0);
    }

    /// <summary>
    /// Input.GetKeyDown is true only in the frame the key went down, so the key counts for just the
    /// one frame run here. thenSeconds gives shots and swings time to play out.
    /// </summary>
    private static void Press(KeyCode key, float thenSeconds = 0)
    {
        Host.Press(key);
        Host.Frame();
        Host.Run(thenSeconds);
    }

    /// <summary>
    /// Single throws unless exactly one object has that name at that exact y, so same-named pickups
    /// are told apart by placement, e.g. the sword at -2 and the shotgun at -8.
    /// </summary>
    private static GameObject At(string name, float y) => Host.Objects.Single(o => o.name == name && o.transform.position.y == y);

    /// <summary>
    /// First throws if no object carries a PauseMenuController.
    /// </summary>
    private static PauseMenuController Menu() => Host.Objects.Select(o => o.GetComponent<PauseMenuController>()).First(c => c != null);

    [Fact]
    public void WalkingMovesThePlayerAndTheCameraFollows()
    {
        // Starting from x = 0, one second at full right input must end within 0.1 of x = 3. The
        // camera then gets three more seconds and must match the player's x while staying at z =
        // -10.
        Walk("Horizontal", 1, 1);
        Assert.Equal(3, player.transform.position.x, 0.1);
        Host.Run(3);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.Equal(player.transform.position.x, camera.position.x, 0.01);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void QFlipsTheWeaponCategoryAndMovesThePointer()
    {
        Transform pointer = GameObject.Find("Pointer").transform;
        // Each Q toggles between melee and projectile. The pointer position and ammo text are
        // checked in the projectile state, and the pointer again after toggling back.
        Press(KeyCode.Q);
        Assert.Equal("projectile", Of<WeaponSwich>().currentWeapon);
        Assert.Equal(new Vector2(141, 104), (Vector2)pointer.position);
        Assert.Equal("Ammo: 12", GameObject.Find("AmmoCounter").GetComponent<Text>().text);
        Press(KeyCode.Q);
        Assert.Equal("melee", Of<WeaponSwich>().currentWeapon);
        Assert.Equal(new Vector2(86, 104), (Vector2)pointer.position);
    }

    [Fact]
    public void EAtAPickupSwapsTheWeapons()
    {
        GameObject sword = At("WeaponPickup", -2), shotgun = At("WeaponPickup", -8);
        Walk("Vertical", -1, 0.7f);
        Press(KeyCode.E, 0.1f);
        // E at the sword sets melee weapon 2 and destroys that pickup, which the negated Object
        // check below confirms.
        Assert.Equal(2, Of<WeaponSwich>().weaponMelee);
        Assert.True(!sword);
        Walk("Vertical", -1, 2);
        // At the shotgun the swap leaves the old weapon behind: the pickup now holds weapon 1 with
        // the pistol sprite. One more second to the right is out of reach, so the third E changes
        // nothing.
        Press(KeyCode.E);
        Assert.Equal(2, Of<WeaponSwich>().weaponProjectile);
        Assert.Equal(1, shotgun.GetComponent<WeaponPickup>().weaponI);
        Assert.Equal("13_pistol", shotgun.GetComponent<SpriteRenderer>().sprite.name);
        Walk("Horizontal", 1, 1);
        Press(KeyCode.E);
        Assert.Equal(2, Of<WeaponSwich>().weaponProjectile);
    }

    [Fact]
    public void MeleeHitsTheZombieOnlyWithinReach()
    {
        EnemyStats zombie = GameObject.Find("Zombie").GetComponent<EnemyStats>();
        Press(KeyCode.RightArrow, 0.2f);
        // At the start the zombie is out of reach and keeps all 50 health. After closing in, one
        // swing takes 5, leaving 45.
        Assert.Equal(50, zombie.currentHealth);
        Walk("Horizontal", 1, 1.8f);
        Host.Run(0.6f);
        Press(KeyCode.RightArrow, 0.2f);
        Assert.Equal(45, zombie.currentHealth);
    }

    [Fact]
    public void MeleeSwingsShowTheirSpriteAndEnd()
    {
        WeaponDraw draw = player.GetComponentInChildren<WeaponDraw>();
        Press(KeyCode.RightArrow, 0.1f);
        // With weapon 1 a swing sets actingDir to "peruna". With weapon 2 the right sword shows at
        // 0.2 s and is hidden 0.3 s later.
        Assert.Equal("peruna", draw.actingDir);
        Of<WeaponSwich>().weaponMelee = 2;
        Press(KeyCode.RightArrow, 0.2f);
        Assert.True(draw.swordRight.activeSelf);
        Host.Run(0.3f);
        Assert.False(draw.swordRight.activeSelf);
    }

    [Fact]
    public void AShotSpendsARoundAndItsBulletHurtsTheZombie()
    {
        EnemyStats zombie = GameObject.Find("Zombie").GetComponent<EnemyStats>();
        PlayerEquipment equipment = Of<PlayerEquipment>();
        Press(KeyCode.Q);
        Press(KeyCode.RightArrow, 1);
        // One pistol shot takes ammo from 12 to 11 and the zombie from 50 to 40. With 0 rounds
        // nothing fires. With 1 round, two quick presses still end at 0.
        Assert.Equal(11, equipment.pistolAmmo);
        Assert.Equal(40, zombie.currentHealth);
        equipment.pistolAmmo = 0;
        Press(KeyCode.RightArrow, 1);
        Assert.Equal(0, equipment.pistolAmmo);
        Assert.Equal(40, zombie.currentHealth);
        equipment.pistolAmmo = 1;
        Press(KeyCode.RightArrow, 0.05f);
        Press(KeyCode.RightArrow, 1);
        Assert.Equal(0, equipment.pistolAmmo);
    }

    [Fact]
    public void AShotgunShellFiresThreeBulletsAndStopsThePlayer()
    {
        Of<WeaponSwich>().weaponProjectile = 2;
        Press(KeyCode.Q);
        Press(KeyCode.DownArrow, 0.1f);
        // One shell yields three bullet clones and sets movement speed to 0, which is back at 2.5
        // half a second later.
        Assert.Equal(4, Of<PlayerEquipment>().shotgunAmmo);
        Assert.Equal(3, Host.Objects.Count(o => o.name == "Bullet(Clone)"));
        Assert.Equal(0, Of<PlayerController>().movementSpeed);
        Host.Run(0.5f);
        Assert.Equal(2.5f, Of<PlayerController>().movementSpeed);
    }

    [Fact]
    public void WalkingOntoAmmoAddsItsRoundsOnce()
    {
        Walk("Horizontal", -1, 2.2f);
        Walk("Horizontal", 1, 2.2f);
        PlayerEquipment equipment = Of<PlayerEquipment>();
        // After a trip left and back, pistol ammo has gone from 12 to 24, and every collected box
        // has its sprite disabled.
        Assert.Equal((24, 11, 10), (equipment.pistolAmmo, equipment.shotgunAmmo, equipment.rifleAmmo));
        Assert.All(new[] { "PistolAmmo", "ShotgunAmmo", "RifleAmmo" }, name => Assert.False(GameObject.Find(name).GetComponent<SpriteRenderer>().enabled));
    }

    [Fact]
    public void FoodIsCountedAndEatenWithF()
    {
        FoodConsumption food = Of<FoodConsumption>();
        PlayerHealth health = Of<PlayerHealth>();
        Hunger hunger = Of<Hunger>();
        Walk("Vertical", 1, 0.6f);
        // Walking up for 0.6 s collects the food at y = 2. Each F eats one: hp goes 50 to 60 and
        // hunger 50 to 70. With no food left, F changes nothing. From 95 and 90, both stop at 100.
        Assert.Equal(1, food.foodAmount);
        Assert.False(At("Food", 2).GetComponent<SpriteRenderer>().enabled);
        health.hp = 50;
        hunger.hunger = 50;
        Press(KeyCode.F);
        Assert.Equal((0, 60f, 70f), (food.foodAmount, health.hp, hunger.hunger));
        Press(KeyCode.F);
        Assert.Equal((0, 60f, 70f), (food.foodAmount, health.hp, hunger.hunger));
        Walk("Vertical", 1, 0.7f);
        health.hp = 95;
        hunger.hunger = 90;
        Press(KeyCode.F);
        Assert.Equal((0, 100f, 100f), (food.foodAmount, health.hp, hunger.hunger));
    }

    [Fact]
    public void HungerDropsEveryFourSecondsStopsWhilePausedAndStarves()
    {
        Hunger hunger = Of<Hunger>();
        Host.Run(4.1f);
        // 4.1 s costs exactly one point. Eight paused seconds cost none. From 1, the next drop
        // leads to GameOver.
        Assert.Equal(99, hunger.hunger);
        Press(KeyCode.Escape, 8);
        Assert.Equal(99, hunger.hunger);
        Press(KeyCode.Escape);
        hunger.hunger = 1;
        Host.Run(4.1f);
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void StarvingAfterTheGoalLoadsGameOverOnce()
    {
        Of<FoodConsumption>().foodAmount = 5;
        player.transform.position = GameObject.Find("Goal").transform.position;
        Host.Frame();
        // Five food at the goal reaches Level 2 within one frame. Starving there still loads
        // GameOver, and quitting from it reaches Main Menu.
        Assert.Equal("Level 2", Scene);
        Of<Hunger>().hunger = 1;
        Host.Run(4.1f);
        Assert.Equal("GameOver", Scene);
        Menu().QuitToMenu();
        Host.Frame();
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void AtZeroHealthTheControlsStopAndGameOverFollows()
    {
        Of<PlayerHealth>().hp = 0;
        Host.Frame();
        // One frame after hp reaches 0, both control components are off. GameOver is loaded
        // between 0.9 and 1.1 seconds later.
        Assert.False(Of<PlayerController>().enabled);
        Assert.False(Of<PlayerCombat>().enabled);
        Host.Run(0.9f);
        Assert.Equal("Level 1", Scene);
        Host.Run(0.2f);
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void TheZombieChasesBitesAndDies()
    {
        GameObject zombie = GameObject.Find("Zombie");
        Walk("Horizontal", 1, 1.5f);
        Host.Run(0.5f);
        // Two seconds in, the zombie is still at x = 10. Once chasing, it stops 0.85 to the
        // player's right, and a bite 1.2 s later takes hp from 100 to 80.
        Assert.Equal(10, zombie.transform.position.x);
        Walk("Horizontal", 1, 0.3f);
        Host.Run(0.7f);
        Assert.Equal(player.transform.position.x + 0.85, zombie.transform.position.x, 0.01);
        Assert.Equal(100, Of<PlayerHealth>().hp);
        Host.Run(1.2f);
        Assert.Equal(80, Of<PlayerHealth>().hp);
        zombie.GetComponent<EnemyStats>().ApplyDamage(50);
        Host.Frame();
        // ApplyDamage(50) takes the zombie's 50 health, and by the next frame its AI and collider
        // are off.
        Assert.False(zombie.GetComponent<EnemyAI>().enabled);
        Assert.False(zombie.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void TheZombieTurnsToWhereItLastSawThePlayer()
    {
        Transform zombie = GameObject.Find("Zombie").transform;
        Press(KeyCode.Q);
        Walk("Horizontal", 1, 1.8f);
        // The bullet in flight hides the player, so the chasing zombie heads for where it saw them.
        Press(KeyCode.RightArrow, 1);
        // An up vector with x between -1 and -0.2 means the zombie faces left.
        Assert.InRange(zombie.up.x, -1, -0.2f);
    }

    [Fact]
    public void TheGoalNeedsEnoughFoodAndLeadsToLevelTwo()
    {
        Assert.Equal("Objectives\n- Gather 5 or more food\n- Get to the exit!", GameObject.Find("Objective").GetComponent<Text>().text);
        FoodConsumption food = Of<FoodConsumption>();
        Walk("Vertical", 1, 3.4f);
        Assert.Equal(5, food.foodAmount);
        food.foodAmount = 4;
        Walk("Vertical", 1, 0.6f);
        Assert.Equal(("Level 1", 4), (Scene, food.foodAmount));
        Walk("Vertical", -1, 0.6f);
        food.foodAmount = 6;
        Host.SetAxis("Vertical", 1);
        // The player must reach the goal and a frame must end before the load applies. So frames
        // run one at a time, at most 60, and stop once the scene changes.
        for (int i = 0; i < 60 && Scene == "Level 1"; i++) Host.Frame();
        // Five food are spent at the goal, so 6 leaves 1. The same player arrives at (3, -3); with
        // 4 food the goal did nothing.
        Assert.Equal(("Level 2", 1), (Scene, food.foodAmount));
        Assert.Same(player, GameObject.Find("Player"));
        Assert.Equal(new Vector2(3, -3), (Vector2)player.transform.position);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseMenu"));
        Walk("Horizontal", 1, 1);
        // With timeScale at 0, a second of walking leaves the player at x = 0.
        Assert.Equal(0, player.transform.position.x);
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseMenu"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // Replaces the constructor's Level 1 start with Main Menu.
        Host.Start("Main Menu");
        Menu().StartGame();
        // LoadScene only records the request, so a frame must end before the active scene changes.
        Host.Frame();
        Assert.Equal("Level 1", Scene);
        Menu().Controls();
        // Controls and StartJourney are checked only by which canvas can no longer be found.
        Assert.Null(GameObject.Find("HowToCanvas"));
        Menu().StartJourney();
        Assert.Null(GameObject.Find("ControlsCanvas"));
        Menu().Credits();
        Host.Frame();
        Assert.Equal("Credits", Scene);
        Menu().QuitToMenu();
        Host.Frame();
        Assert.Equal("Main Menu", Scene);
        Menu().QuitGame();
        // Application.Quit only sets Host.QuitCalled, which is what this reads.
        Assert.True(Host.QuitCalled);
    }
}

/*
 * Turns arrow-key presses into attacks with whichever weapon the WeaponSwich component reports as
 * current. Update starts the matching coroutine every frame, and each coroutine acts only if an
 * arrow key went down in that frame. When one does, the coroutine sets the direction on the
 * Controller child and waits 0.1s. It then either spawns clones of the bullet prefab or casts a
 * short ray and damages an Enemy-tagged hit through EnemyStats. Ranged shots share the attackStart
 * gate, spend ammo held in PlayerEquipment and zero PlayerController's movementSpeed for a
 * per-weapon time; melee attacks have no gate and cost nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Needs WeaponSwich, PlayerEquipment, PlayerController and, for the pistol, an AudioSource on the
/// same object, plus a Controller somewhere in its children, since every attack path reads or
/// writes them.
/// </summary>
public class PlayerCombat : MonoBehaviour {

	/// <summary>
	/// Prefab cloned for every shot; it must carry a Rigidbody2D because each clone's velocity is
	/// set through it. Clones take the player's rotation but fly along world axes.
	/// </summary>
	public GameObject bullet;
	
	/// <summary>
	/// Time before which ranged attacks are blocked. Only the ranged branches set it, at the key
	/// press and again 0.1s later, so melee has no cooldown of its own.
	/// </summary>
	private float attackStart=0f;
	
	public int nextStartPosX;

	public int nextStartPosY;
	
	/// <summary>
	/// World units per second; a left shot gets velocity (-20, 0).
	/// </summary>
	private float bulletSpeed = 20f;
	
	/// <summary>
	/// Press at t=10.0 sets attackStart to 10.5; the shot at 10.1 sets it to 10.6, so the next
	/// ranged attack can start once Time.time passes 10.6.
	/// </summary>
	private float attackCooldown = 0.5f;
	
	/// <summary>
	/// Ray lengths in world units, measured from the player's pivot for the matching melee weapon.
	/// </summary>
	private float fistAttackRange = 0.55f;

	private float swordAttackRange = 1.25f;

	private float cricketbatAttackRange = 0.85f;

	private float crowbarAttackRange = 0.75f;
	
	/// <summary>
	/// Passed unchanged to EnemyStats.ApplyDamage, once per swing, because the ray reports only the
	/// first collider it meets.
	/// </summary>
	private float fistDmg = 5f;

	private float swordDmg = 25f;

	private float cricketbatDmg = 10f;

	private float crowbarDmg = 15f;

	/// <summary>
	/// A coroutine runs synchronously up to its first yield, so one started in a frame with no
	/// arrow press ends at once and does nothing. currentWeapon holds one value, so at most one of
	/// the seven branches starts a coroutine per frame.
	/// </summary>
	void Update(){			
		if(Time.time > attackStart) {
			// Ammo is checked here, before the 0.1s wait, and spent after it; the press blocks
			// new shots through that wait.
			if (GetComponent<WeaponSwich> ().currentWeapon == "projectile" && GetComponent<WeaponSwich> ().weaponProjectile == 1){
				// With 1 pistol round, a press passes this check; the round is spent at +0.1s, and
				// the gate stops a second start before then, so the count ends at 0.
				if(GetComponent<PlayerEquipment>().pistolAmmo > 0){
					StartCoroutine (DoPistolPewPew ());
				}			
			}
			if (GetComponent<WeaponSwich> ().currentWeapon == "projectile" && GetComponent<WeaponSwich> ().weaponProjectile == 2){
				if(GetComponent<PlayerEquipment>().shotgunAmmo > 0){
					StartCoroutine (DoShotgunPewPew ());
				}			
			}
			if (GetComponent<WeaponSwich> ().currentWeapon == "projectile" && GetComponent<WeaponSwich> ().weaponProjectile == 3){
				if(GetComponent<PlayerEquipment>().rifleAmmo > 0){
					StartCoroutine (DoRiflePewPew ());
				}			
			}
		}
		// Melee is checked every frame outside the time gate, so each new press starts its own
		// swing even while an earlier one is still waiting.
		if(GetComponent<WeaponSwich> ().currentWeapon == "melee" && GetComponent<WeaponSwich> ().weaponMelee == 1){
			StartCoroutine (DoPunchStuff ());
		}
		if(GetComponent<WeaponSwich> ().currentWeapon == "melee" && GetComponent<WeaponSwich> ().weaponMelee == 2){
			StartCoroutine (DoSwordStuff ());
		}
		if(GetComponent<WeaponSwich> ().currentWeapon == "melee" && GetComponent<WeaponSwich> ().weaponMelee == 3){
			StartCoroutine (DoCricketBatStuff ());
		}
		if(GetComponent<WeaponSwich> ().currentWeapon == "melee" && GetComponent<WeaponSwich> ().weaponMelee == 4){
			StartCoroutine (DoCrowbarStuff ());
		}
	}
	
	/// <summary>
	/// The four key checks run in a fixed order. Once a branch yields, the checks after it run in a
	/// later frame and respond only to a key pressed in that exact frame.
	/// </summary>
	private IEnumerator DoPistolPewPew(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			// Plays this object's own AudioSource at the press, before the wind-up, unlike the
			// shotgun and rifle, which look up named scene objects.
			GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "left";
			// Blocks further shots through the wait; the shot sets the cooldown anew.
			attackStart = Time.time + attackCooldown;
			
			// Wind-up: movementSpeed is still untouched here, so the player can move before the
			// bullet spawns at the position reached.
			yield return new WaitForSeconds(0.1f);
			
			GetComponent<PlayerEquipment>().pistolAmmo -= 1;
			// PlayerController multiplies axis input by this value and FixedUpdate writes it to
			// the velocity, so zero holds the player still.
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate (bullet, transform.position, transform.rotation) as GameObject;
			// Vector2.left is a world axis, so the shot ignores the player's rotation.
			bulletClone.GetComponent<Rigidbody2D> ().velocity = Vector2.left * bulletSpeed;
			
			yield return new WaitForSeconds(0.3f);
			// Restores a fixed 2.5, not the value held before the shot, ending a 0.3s freeze.
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence as the left branch, with the bullet sent along world up.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "up";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);
			GetComponent<PlayerEquipment>().pistolAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.up * bulletSpeed;
			
			yield return new WaitForSeconds(0.3f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		
		// Same sequence, firing along world right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "right";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);
			GetComponent<PlayerEquipment>().pistolAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.right * bulletSpeed;
			
			yield return new WaitForSeconds(0.3f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence, firing along world down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "down";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);
			GetComponent<PlayerEquipment>().pistolAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.down * bulletSpeed;
			
			yield return new WaitForSeconds(0.3f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
	}

	/// <summary>
	/// One shell spends one ammo and fires three pellets. The sound comes from a scene object found
	/// by name on each press; GameObject.Find sees only active objects.
	/// </summary>
	private IEnumerator DoShotgunPewPew(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GameObject.Find("ShotgunSound").GetComponent<AudioSource>().Play ();

			GetComponentInChildren<Controller>().actDir = "left";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().shotgunAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			// The offset steps 0.4, 0.0, -0.4 over the three passes, spreading the pellets 0.4
			// units either side of the player's centre.
			float bulletOffset = 0.4f;
			for (int i = 0; i < 3; i++ ){
				// For horizontal shots the spread runs along y: origins at y-0.4, y and y+0.4.
				Vector2 bulletOrigin = new Vector2(transform.position.x, transform.position.y - bulletOffset);
				GameObject bulletClone = Instantiate(bullet, bulletOrigin, transform.rotation) as GameObject;
				bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.left * bulletSpeed;
				bulletOffset -= 0.4f;
			}
			
			// A shot at t=10.1 freezes the player until 10.6, the same moment attackStart lets the
			// next ranged attack start.
			yield return new WaitForSeconds(attackCooldown);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence as the left branch, firing along world up.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			GameObject.Find("ShotgunSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "up";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().shotgunAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			float bulletOffset = 0.4f;
			for (int i = 0; i < 3; i++ ){
				// For vertical shots the spread runs along x: origins at x-0.4, x and x+0.4.
				Vector2 bulletOrigin = new Vector2(transform.position.x - bulletOffset, transform.position.y);
				GameObject bulletClone = Instantiate(bullet, bulletOrigin, transform.rotation) as GameObject;
				bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.up * bulletSpeed;
				bulletOffset -= 0.4f;
			}
			
			yield return new WaitForSeconds(attackCooldown);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		
		// Same sequence as the left branch, firing along world right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GameObject.Find("ShotgunSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "right";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().shotgunAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			float bulletOffset = 0.4f;
			for (int i = 0; i < 3; i++ ){
				Vector2 bulletOrigin = new Vector2(transform.position.x, transform.position.y - bulletOffset);
				GameObject bulletClone = Instantiate(bullet, bulletOrigin, transform.rotation) as GameObject;
				bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.right * bulletSpeed;
				bulletOffset -= 0.4f;
			}
			yield return new WaitForSeconds(attackCooldown);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence as the up branch, firing along world down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GameObject.Find("ShotgunSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "down";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().shotgunAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			float bulletOffset = 0.4f;
			for (int i = 0; i < 3; i++ ){
				Vector2 bulletOrigin = new Vector2(transform.position.x - bulletOffset, transform.position.y);
				GameObject bulletClone = Instantiate(bullet, bulletOrigin, transform.rotation) as GameObject;
				bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.down * bulletSpeed;
				bulletOffset -= 0.4f;
			}
			yield return new WaitForSeconds(attackCooldown);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
	}

	/// <summary>
	/// Same flow as the pistol, but with a named RifleSound object and a 0.6s freeze. That freeze
	/// outlasts the 0.5s gate, so a new shot can start before movement returns. Whichever coroutine
	/// restores movementSpeed last sets the final value.
	/// </summary>
	private IEnumerator DoRiflePewPew(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GameObject.Find("RifleSound").GetComponent<AudioSource>().Play ();

			GetComponentInChildren<Controller>().actDir = "left";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().rifleAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate (bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D> ().velocity = Vector2.left * bulletSpeed;
			
			// A shot at t=10.1 keeps the player still until 10.7, while the gate opens at 10.6.
			yield return new WaitForSeconds(0.6f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence as the left branch, firing along world up.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			GameObject.Find("RifleSound").GetComponent<AudioSource>().Play ();

			GetComponentInChildren<Controller>().actDir = "up";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);
			GetComponent<PlayerEquipment>().rifleAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.up * bulletSpeed;
			
			yield return new WaitForSeconds(0.6f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		
		// Same sequence as the left branch, firing along world right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GameObject.Find("RifleSound").GetComponent<AudioSource>().Play ();

			GetComponentInChildren<Controller>().actDir = "right";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().rifleAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.right * bulletSpeed;
			
			yield return new WaitForSeconds(0.6f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
		// Same sequence as the left branch, firing along world down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GameObject.Find("RifleSound").GetComponent<AudioSource>().Play ();

			GetComponentInChildren<Controller>().actDir = "down";
			attackStart = Time.time + attackCooldown;
			
			yield return new WaitForSeconds(0.1f);

			GetComponent<PlayerEquipment>().rifleAmmo -= 1;
			GetComponent<PlayerController>().movementSpeed = 0;
			attackStart = Time.time + attackCooldown;
			GameObject bulletClone = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
			bulletClone.GetComponent<Rigidbody2D>().velocity = Vector2.down * bulletSpeed;
			
			yield return new WaitForSeconds(0.6f);
			GetComponent<PlayerController>().movementSpeed = 2.5f;
		}
	}

	/// <summary>
	/// Fist attack: no sound, no ammo, no movement freeze and no time gate. The damage lands 0.1s
	/// after the press, from wherever the player stands by then.
	/// </summary>
	private IEnumerator DoPunchStuff(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GetComponentInChildren<Controller>().actDir = "left";
			yield return new WaitForSeconds(0.1f);

			// -transform.right is the player's local left, so melee rays turn with the player's
			// rotation while bullets do not. A wall or other collider nearer than the enemy takes
			// the hit instead.
			RaycastHit2D punchLeft = Physics2D.Raycast(transform.position, -transform.right, fistAttackRange);
			if ( punchLeft.collider != null ) {
				// An Enemy-tagged collider needs EnemyStats on itself or an ancestor, since
				// GetComponentInParent searches upward from the hit object.
				if (punchLeft.collider.tag == "Enemy") {
					Debug.Log ("hitted");
					punchLeft.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (fistDmg);
				}
			}
			// This trailing wait only delays this coroutine's later key checks; new presses are
			// handled by coroutines started in later frames.
			yield return new WaitForSeconds(0.1f);
		}
		// Same steps as the left punch, with the ray cast along the player's local up.
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			GetComponentInChildren<Controller>().actDir = "up";
			yield return new WaitForSeconds(0.1f);

			RaycastHit2D punchUp = Physics2D.Raycast(transform.position, transform.up, fistAttackRange);
			if ( punchUp.collider != null ) {
				if (punchUp.collider.tag == "Enemy") {
					punchUp.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (fistDmg);
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
		// Same steps, ray along local right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GetComponentInChildren<Controller>().actDir = "right";
			yield return new WaitForSeconds(0.1f);

			RaycastHit2D punchRight = Physics2D.Raycast(transform.position, transform.right, fistAttackRange);
			if ( punchRight.collider != null ) {
				if (punchRight.collider.tag == "Enemy") {
					punchRight.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (fistDmg);
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
		// Same steps, ray along local down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GetComponentInChildren<Controller>().actDir = "down";
			yield return new WaitForSeconds(0.1f);

			RaycastHit2D punchDown = Physics2D.Raycast(transform.position, -transform.up, fistAttackRange);
			if ( punchDown.collider != null ) {
				if (punchDown.collider.tag == "Enemy") {
					punchDown.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (fistDmg);
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Sword: longest reach (1.25) and most damage (25) of the melee weapons. It plays the shared
	/// MeleeSound object at the press and holds the coroutine 0.2s after the hit.
	/// </summary>
	private IEnumerator DoSwordStuff(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "left";
			yield return new WaitForSeconds(0.1f);

			RaycastHit2D punchLeft = Physics2D.Raycast(transform.position, -transform.right, swordAttackRange);
			if ( punchLeft.collider != null ) {
				if (punchLeft.collider.tag == "Enemy") {
					punchLeft.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (swordDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps as the left swing, ray along local up.
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "up";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchUp = Physics2D.Raycast(transform.position, transform.up, swordAttackRange);
			if ( punchUp.collider != null ) {
				if (punchUp.collider.tag == "Enemy") {
					punchUp.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (swordDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps, ray along local right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "right";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchRight = Physics2D.Raycast(transform.position, transform.right, swordAttackRange);
			if ( punchRight.collider != null ) {
				if (punchRight.collider.tag == "Enemy") {
					punchRight.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (swordDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps, ray along local down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "down";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchDown = Physics2D.Raycast(transform.position, -transform.up, swordAttackRange);
			if ( punchDown.collider != null ) {
				if (punchDown.collider.tag == "Enemy") {
					punchDown.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (swordDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Cricket bat: 0.85 reach and 10 damage, with the same MeleeSound and 0.1s wind-up as the
	/// sword.
	/// </summary>
	private IEnumerator DoCricketBatStuff(){		
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "left";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchLeft = Physics2D.Raycast(transform.position, -transform.right, cricketbatAttackRange);
			if ( punchLeft.collider != null ) {
				if (punchLeft.collider.tag == "Enemy") {
					punchLeft.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (cricketbatDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps as the left swing, ray along local up.
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "up";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchUp = Physics2D.Raycast(transform.position, transform.up, cricketbatAttackRange);
			if ( punchUp.collider != null ) {
				if (punchUp.collider.tag == "Enemy") {
					punchUp.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (cricketbatDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps, ray along local right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "right";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchRight = Physics2D.Raycast(transform.position, transform.right, cricketbatAttackRange);
			if ( punchRight.collider != null ) {
				if (punchRight.collider.tag == "Enemy") {
					punchRight.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (cricketbatDmg);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		// Same steps, ray along local down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "down";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchDown = Physics2D.Raycast(transform.position, -transform.up, cricketbatAttackRange);
			if ( punchDown.collider != null ) {
				if (punchDown.collider.tag == "Enemy") {
					punchDown.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (cricketbatDmg);
				}
			}
			// The down swing ends with 0.1s where the other three directions wait 0.2s.
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Crowbar: 0.75 reach and 15 damage, with a 0.3s hold after each hit.
	/// </summary>
	private IEnumerator DoCrowbarStuff(){
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "left";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchLeft = Physics2D.Raycast(transform.position, -transform.right, crowbarAttackRange);
			if ( punchLeft.collider != null ) {
				if (punchLeft.collider.tag == "Enemy") {
					punchLeft.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (crowbarDmg);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
		// Same steps as the left swing, ray along local up.
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "up";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchUp = Physics2D.Raycast(transform.position, transform.up, crowbarAttackRange);
			if ( punchUp.collider != null ) {
				if (punchUp.collider.tag == "Enemy") {
					punchUp.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (crowbarDmg);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
		// Same steps, ray along local right.
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "right";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchRight = Physics2D.Raycast(transform.position, transform.right, crowbarAttackRange);
			if ( punchRight.collider != null ) {
				if (punchRight.collider.tag == "Enemy") {
					punchRight.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (crowbarDmg);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
		// Same steps, ray along local down.
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			GameObject.Find("MeleeSound").GetComponent<AudioSource>().Play ();
			GetComponentInChildren<Controller>().actDir = "down";
			yield return new WaitForSeconds(0.1f);
			
			RaycastHit2D punchDown = Physics2D.Raycast(transform.position, -transform.up, crowbarAttackRange);
			if ( punchDown.collider != null ) {
				if (punchDown.collider.tag == "Enemy") {
					punchDown.collider.GetComponentInParent<EnemyStats> ().ApplyDamage (crowbarDmg);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
}

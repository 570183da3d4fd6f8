/*
 * Chases and bites the player. Each frame Update measures the distance to the player, and within 6
 * units it casts a sight ray plus four 1-unit probes along the local axes. It walks at the player
 * while the sight ray first hits the player, and otherwise walks to the last spot where it saw
 * them. In melee range a probe touching the player starts DoAttackStuff. DoAttackStuff shares the
 * iAmNotAttacking and iAmNearThePlayer flags with Update, which hold off movement and new attacks
 * until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAI : MonoBehaviour {
    private float distance;
    private GameObject player;
    private Vector2 playerPos;
    private Vector2 direction;
    private bool iAmNotAttacking = true;
    public Vector2 lastSpottedPlayerPos;
    private Quaternion rotationTo;
    private float attackWindUp = 1;
    private float attackDuration = 0.3f;
    private string attackDir;
    private Vector2 velocity;
    private EnemyStats enemyStats;
    /// <summary>
    /// True in melee after an attack starts, which stops both chase branches. It stays true until
    /// the player is more than 1 unit away while no attack is running.
    /// </summary>
    private bool iAmNearThePlayer;
    BoxCollider meleeAttackBox;
    RaycastHit2D hit;
    RaycastHit2D playerUpDetector;
    RaycastHit2D playerDownDetector;
    RaycastHit2D playerLeftDetector;
    RaycastHit2D playerRightDetector;

    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        enemyStats = this.GetComponent<EnemyStats>();
    }
	
	// Update is called once per frame
	void Update () {
        playerPos = player.transform.position;
        distance = Vector2.Distance(this.transform.position, playerPos);
        direction = (player.transform.position - this.transform.position).normalized;

        // Outside 6 units the rays are not recast and keep the values from the last frame they
        // were cast.
        if (distance < 6) {
            hit = Physics2D.Raycast(this.transform.position, (player.transform.position - this.transform.position));
            playerUpDetector = Physics2D.Raycast(this.transform.position, this.transform.up, 1);
            playerDownDetector = Physics2D.Raycast(this.transform.position, -this.transform.up, 1);
            playerLeftDetector = Physics2D.Raycast(this.transform.position, -this.transform.right, 1);
            playerRightDetector = Physics2D.Raycast(this.transform.position, this.transform.right, 1);
        }

        if (distance > 1 && iAmNotAttacking == true) {
            iAmNearThePlayer = false;
        }

        // The sight ray has no length limit and reports the first collider it meets, so a wall
        // between the two fails the Player tag test.
        if (distance < 5 && iAmNearThePlayer == false && hit.collider.tag == "Player") {
            this.transform.position = Vector2.MoveTowards(this.transform.position, player.transform.position, enemyStats.movementSpeed * Time.deltaTime);
            // These offsets feed the zombie's facing animation. For example, a player at (3, 1)
            // and an enemy at (1, 1) give XMove 2 and YMove 0.
            GetComponentInChildren<ZombieController>().YMove = hit.transform.position.y - this.transform.position.y;
            GetComponentInChildren<ZombieController>().XMove = hit.transform.position.x - this.transform.position.x;
            lastSpottedPlayerPos = player.transform.position;
            DoObjectAvoidanceStuff();
        }
        // A last-seen position of zero is treated as never having seen the player, so no search
        // walk happens.
        if (distance < 5 && iAmNearThePlayer == false && hit.collider.tag != "Player" && lastSpottedPlayerPos != Vector2.zero) {
            Vector2 direction2 = (lastSpottedPlayerPos - (Vector2)this.transform.position).normalized;
            // Subtracting 90 degrees turns local up, not right, toward the target. A target
            // straight to the right gives an atan2 of 0 and an angle of -90, which rotates up onto
            // +x.
            float angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg - 90;
            rotationTo = Quaternion.AngleAxis(angle, Vector3.forward);

            this.transform.position = Vector2.MoveTowards(this.transform.position, lastSpottedPlayerPos, enemyStats.movementSpeed * Time.deltaTime);
            GetComponentInChildren<ZombieController>().YMove = lastSpottedPlayerPos.y - this.transform.position.y;
            GetComponentInChildren<ZombieController>().XMove = lastSpottedPlayerPos.x - this.transform.position.x;
            DoObjectAvoidanceStuff();

            // MoveTowards lands exactly on its target once it is within one step, so this equality
            // can hold. The search target is then refreshed to the player's current position.
            if ((Vector2)this.transform.position == lastSpottedPlayerPos) {
                lastSpottedPlayerPos = player.transform.position;
            }
        }

        // rotationTo is applied only here: in melee range, with nothing on the up probe, the enemy
        // turns its up side toward the last spot.
        if (playerUpDetector.collider == null && distance < 1 && iAmNotAttacking == true) {
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotationTo, Time.deltaTime * 9f);
        }

        // StartCoroutine runs DoAttackStuff up to its first yield at once. iAmNotAttacking is
        // therefore already false when the next checks run, so at most one attack starts per
        // frame.
        if (playerUpDetector.collider != null && distance < 1 && iAmNotAttacking == true && playerUpDetector.collider.gameObject.tag == "Player") {
            iAmNearThePlayer = true;
            attackDir = "up";
            StartCoroutine(DoAttackStuff(playerUpDetector));
        }
        if (playerDownDetector.collider != null && distance < 1 && iAmNotAttacking == true && playerDownDetector.collider.gameObject.tag == "Player") {
            iAmNearThePlayer = true;
            attackDir = "down";
            StartCoroutine(DoAttackStuff(playerDownDetector));
        }
        if (playerLeftDetector.collider != null && distance < 1 && iAmNotAttacking == true && playerLeftDetector.collider.gameObject.tag == "Player") {
            iAmNearThePlayer = true;
            attackDir = "left";
            StartCoroutine(DoAttackStuff(playerLeftDetector));
        }
        if (playerRightDetector.collider != null && distance < 1 && iAmNotAttacking == true && playerRightDetector.collider.gameObject.tag == "Player") {
            iAmNearThePlayer = true;
            attackDir = "right";
            StartCoroutine(DoAttackStuff(playerRightDetector));
        }

        if (enemyStats.currentHealth <= 0 && enemyStats.alreadyDead == false) {
            enemyStats.alreadyDead = true;
            DoDeathStuff();
        }
        else {
            enemyStats.alreadyDead = false;
        }

    }

    /// <summary>
    /// Health is refilled, and both this script and the collider are switched off so Update stops
    /// running. EnemyStats then flags the death animation.
    /// </summary>
    void DoDeathStuff() {
        enemyStats.currentHealth = enemyStats.maxHealth;
        this.GetComponent<BoxCollider2D>().enabled = false;
        this.GetComponent<EnemyAI>().enabled = false;
        enemyStats.DoDeathStuff();
    }

    /// <summary>
    /// After the wind-up, the bite lands only if the enemy is still within 1 unit by Update's last
    /// measurement, the probed collider is tagged Player and the enemy is not dead. A bite lowers
    /// hp by the enemy's damage and pulses the hit animation.
    /// </summary>
    IEnumerator DoAttackStuff(RaycastHit2D Dir) {
        iAmNotAttacking = false;
        yield return new WaitForSeconds(attackWindUp);
        if (distance < 1 && Dir.collider.gameObject.tag == "Player" && !enemyStats.alreadyDead) {
            GetComponentInChildren<ZombieController>().actDir = attackDir;
            Debug.Log("You got eateded!");
            player.GetComponent<PlayerHealth>().hp = player.GetComponent<PlayerHealth>().hp - enemyStats.damage;
            player.GetComponentInChildren<Controller>().isHit = true;
        }
        yield return new WaitForSeconds(attackDuration);
        iAmNotAttacking = true;
    }

    void DoObjectAvoidanceStuff() {
        RaycastHit2D hit2 = Physics2D.Raycast(this.transform.position, this.transform.right, 0.75f);
        RaycastHit2D hit3 = Physics2D.Raycast(this.transform.position + this.transform.up * 0.3f, this.transform.right, 0.75f);
        RaycastHit2D hit4 = Physics2D.Raycast(this.transform.position, -this.transform.right, 0.75f);
        RaycastHit2D hit5 = Physics2D.Raycast(this.transform.position + this.transform.up * 0.3f, -this.transform.right, 0.75f);
        if (hit2.collider != null && hit2.collider.tag == "Wall") {
        }
        else if (hit2.collider == null) {
        }
        if (hit3.collider != null && hit3.collider.tag == "Wall") {
        }
        else if (hit3.collider == null) {
        }
        if (hit4.collider != null && hit4.collider.tag == "Wall") {
        }
        else if (hit4.collider == null) {
        }
        if (hit5.collider != null && hit5.collider.tag == "Wall") {
        }
        else if (hit5.collider == null) {
        }
    }
}

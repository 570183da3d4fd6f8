/*
 * Holds a zombie's damage, speed and health. ApplyDamage lowers health and pulses the hit
 * animation. EnemyAI watches currentHealth and calls DoDeathStuff, which marks the death and
 * starts its animation.
 */
using UnityEngine;

public class EnemyStats : MonoBehaviour {
    public float damage = 20;
    public float maxHealth = 50;
    public float movementSpeed = 5f;
    public float currentHealth = 50;
    public bool alreadyDead = false;

    // Update is called once per frame
    void Update () {
    }

    public void ApplyDamage(float dmgAmount) {
        currentHealth -= dmgAmount;
        Debug.Log(currentHealth);
        GetComponentInChildren<ZombieController>().isHit = true;
    }

    public void DoDeathStuff() {
        alreadyDead = true;
        GetComponentInChildren<ZombieController>().isDed = true;
    }
}

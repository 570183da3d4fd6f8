/*
 * Checks hp every frame and, once it is zero or below, runs a one-time death sequence that freezes
 * the player, waits one second and loads the GameOver scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public float hp = 100f;
    /// <summary>
    /// Set before the coroutine starts, so later frames where hp is still at or below zero do not
    /// start the sequence again.
    /// </summary>
    private bool alreadyDying = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (hp <= 0f && !alreadyDying)
        {
            alreadyDying = true;
            StartCoroutine(AccomplishActivitiesRelatedToDeceasing());
        }
    }

    IEnumerator AccomplishActivitiesRelatedToDeceasing()
    {
        GetComponentInChildren<Controller>().isDed = true;
        GetComponent<PlayerController>().enabled = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<PlayerCombat>().enabled = false;

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("GameOver");
    }
}

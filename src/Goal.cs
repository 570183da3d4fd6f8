/*
 * When the player enters this trigger carrying enough food, it spends the required amount and
 * loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour {
    GameObject player;
    public int requiredFoodAmount = 5;
    public Vector2 nextStartPos;

    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D (Collider2D other) {
        if (other.tag == "Player" && player.GetComponent<FoodConsumption>().foodAmount >= requiredFoodAmount) {
            player.GetComponent<FoodConsumption>().foodAmount -= requiredFoodAmount;
            // Calling DontDestroyOnLoad on the collider keeps its whole player object. That object
            // then carries food and health into the next scene and is placed at nextStartPos.
            DontDestroyOnLoad(other);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            other.transform.position = nextStartPos;
        }
    }
}

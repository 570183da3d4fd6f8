/*
 * Counts food picked up from Food-tagged triggers. Pressing F eats one while hunger is below 100,
 * raising the health and hunger of the same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FoodConsumption : MonoBehaviour {
	public int foodAmount;
    GameObject myHunger;

	void Start () {
		foodAmount = 0;
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.F) && foodAmount > 0 && GetComponent<Hunger>().hunger < 100) {
            foodAmount--;

            // Health rises by 10, capped at 100: 85 becomes 95, while 95 becomes 100.
            if (GetComponent<PlayerHealth>().hp <= 90) {
                GetComponent<PlayerHealth>().hp += 10;
            }
            else {
                GetComponent<PlayerHealth>().hp = 100;
            }

            // Hunger rises by 20, capped at 100: 70 becomes 90, while 85 becomes 100.
            if (GetComponent<Hunger>().hunger < 80) {
                GetComponent<Hunger>().hunger += 20;
            }
            else if (GetComponent<Hunger>().hunger >= 80) {
                GetComponent<Hunger>().hunger = 100;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Food") {
            foodAmount++;
            other.GetComponent<SpriteRenderer>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}

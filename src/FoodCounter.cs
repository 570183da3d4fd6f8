/*
 * Shows the player's food count in this object's Text. It reads the FoodConsumption found once on
 * the Player-tagged object at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodCounter : MonoBehaviour {
    Text txt;
    FoodConsumption foodConsumption;

	void Start () {
        txt = GetComponent<Text>();
        foodConsumption = GameObject.FindGameObjectWithTag("Player").GetComponent<FoodConsumption>();
	}
	
	void Update () {
        txt.text = "Food: " + foodConsumption.foodAmount;
	}
}

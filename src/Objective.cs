using UnityEngine;
using UnityEngine.UI;

public class Objective : MonoBehaviour {
    Text txt;
    Goal goal;

	// Use this for initialization
	void Start () {
        txt = GetComponent<Text>();
        // Requires an object named "Goal" in the scene; the text follows that object's
        // requiredFoodAmount.
        goal = GameObject.Find("Goal").GetComponent<Goal>();
	}
	
	// Update is called once per frame
	void Update () {
        txt.text = "Objectives\n- Gather " + goal.requiredFoodAmount + " or more food\n- Get to the exit!";
	}
}

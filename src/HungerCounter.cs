using UnityEngine;
using UnityEngine.UI;

public class HungerCounter : MonoBehaviour {
    Slider slider;
    Hunger hungerRef;
    public GameObject fill;

	// Use this for initialization
	void Start () {
        slider = GetComponent<Slider>();
        hungerRef = GameObject.FindGameObjectWithTag("Player").GetComponent<Hunger>();
        fill = GameObject.Find("Fill");
    }
	
	// Update is called once per frame
	void Update () {
        // Shows raw hunger from 0 to 100; the player is cached at Start.
        slider.value = hungerRef.hunger;
	}
}

/*
 * Copies PlayerHealth.hp into this Slider every frame. Once the value reaches zero or below, it
 * hides the slider's fill object.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthCounter : MonoBehaviour {
    Slider slider;
    PlayerHealth playerHealth;
    public GameObject fill;

    void Start () {
        slider = GetComponent<Slider>();
        playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
        fill = slider.fillRect.gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        slider.value = playerHealth.hp;
        if (slider.value <= 0) {
            fill.SetActive(false);
        }
    }
}

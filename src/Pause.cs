/*
 * Escape toggles pause. Pausing saves Time.timeScale, sets it to zero and shows the pause menu;
 * resuming sets the scale to 1 and hides the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour {
    float savedTimeScale;
    bool isPaused = false;
    public GameObject myPauseMenu;
    float delay = 0.1f;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        isPaused = false;
        delay = 0.1f;
        // GameObject.Find only sees active objects, so the menu must start active, and it is
        // hidden right after being found.
        myPauseMenu = GameObject.Find("PauseMenu");
        myPauseMenu.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("escape") && isPaused == false) {
            savedTimeScale = Time.timeScale;
            Time.timeScale = 0;
            isPaused = true;
            myPauseMenu.SetActive(true);
        }
        else if (Input.GetKeyDown("escape") && isPaused == true) {
            Time.timeScale = savedTimeScale;
            Time.timeScale = 1;
            isPaused = false;
            myPauseMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Runs after a scene load. It resets time and pause state and finds the new scene's menu,
    /// which Start would not do again for an object kept across loads.
    /// </summary>
    void OnLevelWasLoaded() {
        Time.timeScale = 1;
        isPaused = false;
        delay = 0.1f;
        myPauseMenu = GameObject.Find("PauseMenu");
    }
}

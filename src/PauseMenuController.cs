/*
 * Button handlers for the menus. They quit, start the next scene in build order, load the menu and
 * credits scenes by name, and hide the how-to and controls canvases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuController : MonoBehaviour {
    public GameObject myHowToCanvas;
    public GameObject myControlsCanvas;

	// Use this for initialization
	void Start () {
		
	}

    public void QuitGame() {
        Application.Quit();
    }

    public void StartGame() {
        // The scene load completes later, so the Destroy calls below still find the current Player
        // and Canvas, including any kept across loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

        //Cleans destroys some objects to avoid bugs when replaying.
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        Destroy(GameObject.Find("Canvas"));
    }

    public void QuitToMenu() {
        Application.LoadLevel("Main Menu");
    }

    public void Credits() {
        Application.LoadLevel("Credits");
    }

    public void Controls() {
        // Find only returns active objects, so this canvas must be showing when the button is
        // pressed.
        myHowToCanvas = GameObject.Find("HowToCanvas");
        myHowToCanvas.SetActive(false);
    }

    public void StartJourney() {
        myControlsCanvas = GameObject.Find("ControlsCanvas");
        myControlsCanvas.SetActive(false);
    }
}

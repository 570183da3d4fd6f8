using UnityEngine;
using UnityEngine.SceneManagement;

public class Hunger : MonoBehaviour {
	public float hunger = 100;
    float hungerTimer = 4;
    bool alreadyDying = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        hungerTimer -= Time.deltaTime;

        // Hunger drops by 1 every 4 seconds of scaled time: from 100 to 0 takes about 400 seconds,
        // and pausing stops it.
        if (hungerTimer <= 0) {
            hunger--;
            hungerTimer = 4;
        }


        // Reaching 0 loads the GameOver scene once, since a player kept through the Goal lives on
        // into it.
        if (hunger <= 0 && !alreadyDying) {
            alreadyDying = true;
            AccomplishActivitiesRelatedToDeceasing();
        }
	}

    void AccomplishActivitiesRelatedToDeceasing() {
        SceneManager.LoadScene("GameOver");
    }
}

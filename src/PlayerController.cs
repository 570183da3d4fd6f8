using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the movement axes into velocity. movementSpeed is also written by PlayerCombat, which sets
/// it to zero while firing.
/// </summary>
public class PlayerController : MonoBehaviour {
	
	public float inputX;
	public float inputY;
	private Rigidbody2D rb;
	public float movementSpeed = 3f;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Input is read in Update and applied in FixedUpdate, so speed changes take effect on the
		// next frame.
		inputX = Input.GetAxis("Horizontal") * movementSpeed;
        inputY = Input.GetAxis("Vertical") * movementSpeed;
	}

    void FixedUpdate() {
        // Velocity is overwritten every physics step, so any outside push is cancelled.
        rb.velocity = new Vector2(inputX, inputY);
    }
}

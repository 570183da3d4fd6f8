/*
 * Eases the camera toward the object named Player in LateUpdate, which runs after the other
 * scripts have moved things this frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Transform target;

    private Vector2 velocity;

    public float smoothTime = 0.3F;
    
    void LateUpdate() {
        // Reinitialize target to be the player
        target = GameObject.Find("Player").GetComponent<Transform>();

        Vector3 temp = this.transform.position;
        // Each axis is damped on its own, with its own velocity component. Only x and y change, so
        // the camera keeps its depth.
        temp.x = Mathf.SmoothDamp(transform.position.x, target.position.x, ref velocity.x, smoothTime);
        temp.y = Mathf.SmoothDamp(transform.position.y, target.position.y, ref velocity.y, smoothTime);
        transform.position = temp;
    }
}

/*
 * Keeps its object at a fixed offset from the player's ground position and sways it back and forth
 * about the up axis.
 */
using UnityEngine;


public class GuipsyController : MonoBehaviour {

    Transform player;
    Vector3 offset;
    bool flip;

	// Use this for initialization
	void Start () {
        flip = false;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The starting position becomes the offset, so the object keeps its placement relative to
        // the player.
        offset = this.transform.position;
	}
	
	void FixedUpdate ()
    {

        this.transform.position = new Vector3(player.position.x, 0.0f, player.position.z) + offset;

        // flip picks the direction: yaw rises one degree per step until it reaches 235, then falls
        // until it reaches 145, swaying between those angles.
        if (flip)
        {
            if (this.transform.localRotation.eulerAngles.y < 235)
                this.transform.Rotate(Vector3.up);
            else
                flip = false;
        }
        else
        {
            if (this.transform.localRotation.eulerAngles.y > 145)
                this.transform.Rotate(-Vector3.up);
            else
                flip = true;
        }
    }
}

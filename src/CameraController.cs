/*
 * Makes the camera follow the player on the ground plane: its starting position is kept as an
 * offset and added to the player's x and z, with y held at zero.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    Transform player;
    Vector3 offset;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        offset = this.transform.position;
	}
	
	void FixedUpdate ()
    {
        this.transform.position = new Vector3(player.position.x, 0.0f, player.position.z) + offset;
    }
}

/*
 * Spins its object one degree about the up axis each physics step.
 */
using UnityEngine;

public class GoatRotatorController : MonoBehaviour {

    private void Start ()
    {
	    
	}
	
	private void FixedUpdate ()
	{
	    transform.Rotate(Vector3.up);
	}
}

/*
 * Component whose enable and disable handlers have empty bodies.
 */
using UnityEngine;

public class WallModel : MonoBehaviour {

    public void OnEnable()
    {
        
    }

    private void OnDisable () {
		
	}
    
}

/*
 * Trigger that turns the player around. On entry it flips PlayerController.Direction between 0 and
 * 1 and stops the walk animation and movement. It then asks the board controller to create blocks
 * with argument 0, the only difference from TriggerFrontModel.
 */
using UnityEngine;

public class TriggerModel : MonoBehaviour {
    private PlayerController playerController;
    private BoardAController boardController;

    // Use this for initialization
    void Start () {
        boardController = GameObject.Find("GameController").GetComponent<BoardAController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        playerController = other.gameObject.GetComponent<PlayerController>();

        if (playerController.Direction == 0)  
        {
            playerController.Direction = 1;
        }
        else
        {
            playerController.Direction = 0;
        }
        
        other.gameObject.GetComponent<Animator>().SetBool("Walk", false);
        playerController.Stop = true;
        boardController.CreateBlocks(0, other.gameObject.transform); /*Position*/
    }
}

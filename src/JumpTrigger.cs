/*
 * Adds one to Jumps on the PlayerController of whatever enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        PlayerController controller = other.GetComponent<PlayerController>();
        controller.Jumps++;
    }
}

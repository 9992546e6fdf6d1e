/*
 * A pickup that counts only if the entering player's animator has "Jump" set: it plays the clip,
 * sets its own "isTrigger" flag and adds one to Score. OnEnable clears the flag, so a reused
 * pooled coin starts out unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinTrigger : MonoBehaviour
{
    private Animator animator;
    private AudioSource audioSource;
    public AudioClip coinClip;

    void Awake()
    {
        animator = gameObject.GetComponent<Animator>();
        animator.SetBool("isTrigger", false);
        audioSource = GetComponent<AudioSource>();
    }
    public void OnEnable()
    {
        animator.SetBool("isTrigger", false);
    }
    void OnTriggerEnter(Collider other)
    {
        PlayerController playerController = other.GetComponent<PlayerController>();
        Animator playerAnimator = other.GetComponent<Animator>();
        if (playerAnimator.GetBool("Jump"))
        {
            audioSource.PlayOneShot(coinClip);
            animator.SetBool("isTrigger", true);
            playerController.Score++;
        }
    }
}

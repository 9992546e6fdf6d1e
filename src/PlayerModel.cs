/*
 * Holds the player character's state and moves it through the Rigidbody, Animator and AudioSource
 * that the constructor fetches from one GameObject. Each public method takes a single bool stop,
 * matching PlayerMoveDelegate, and reads shared state: Direction, the charge count and the
 * readiness flag. RunPlayer sets velocity along x or z, ReadyJump charges while a press is held
 * and calls Jump on release, and RotatePlayer turns the body toward the current direction.
 * FallenGoat and SetAnimatorJump react to height. The PlayerController on the same object gates
 * jumping through StartGame and is released by Jump through Stop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerModel{

    private GameObject player;
    private Animator animator;
    private Rigidbody rigidbody;
    private AudioSource audioSource;
    private AudioClip audioClip;
    private int score;
    private int jumps;
    private int direction;
    /// <summary>
    /// Charge built up while the press is held, in steps of 5 up to 300; Jump turns it into count/8
    /// impulses.
    /// </summary>
    private int count;
    /// <summary>
    /// Set once some charge exists, so releasing without charging does not jump.
    /// </summary>
    private bool readyJump;
    private bool fall;
    private float speed;
    private PlayerController playerController;
    public PlayerModel(GameObject gameObject, float speed, AudioClip audioClip)
    {
        this.player = gameObject;
        this.speed = speed;
        this.audioClip = audioClip;
        animator = gameObject.GetComponent<Animator>();
        rigidbody = gameObject.GetComponent<Rigidbody>();
        audioSource = gameObject.GetComponent<AudioSource>();
        this.direction = 0;
        this.count = 0;
        playerController = gameObject.GetComponent<PlayerController>();
        readyJump = false;
        animator.SetBool("Walk", true);
        this.Fall = false;

    }

    public int Score
    {
        get
        {
            return this.score;
        }

        set
        {
            this.score = value;
        }
    }

    public int Jumps
    {
        get
        {
            return jumps;
        }

        set
        {
            jumps = value;
        }
    }

    //DIRECTION 0 = IZQ, 1 = DER
    public int Direction
    {
        get
        {
            return direction;
        }

        set
        {
            direction = value;
        }
    }

    public bool Fall
    {
        get
        {
            return fall;
        }

        set
        {
            fall = value;
        }
    }

    #region METHODS
    public void RunPlayer(bool stop)
    {
        // The vertical velocity is kept so walking never cancels gravity or a jump arc.
        float vertical = this.rigidbody.velocity.y;

        // Direction 0 drives along +x and 1 along +z; any other value leaves the velocity
        // untouched.
        if (!stop)
        {
            switch (Direction)
            {
                case 0:
                    rigidbody.velocity = new Vector3(speed, vertical, 0);
                    break;
                case 1:
                    rigidbody.velocity = new Vector3(0, vertical, speed);
                    break;
            }
        }
        //FALL
        else
        {
            // When stopped below y = -0.1, the body is pushed down and sideways and tumbles 10
            // degrees per call on x and z. Above that height, all motion is cancelled.
            if (player.transform.position.y < -0.1)
            {
                rigidbody.velocity = new Vector3(1, -5, 1);
                player.transform.Rotate(new Vector3(-10, 0, -10));
            }
            else
            {
                rigidbody.velocity = Vector3.zero;
            }
        }
    }

    public void ReadyJump(bool stop)
    {
        // Charging and release are ignored while the jump animation is set or before the game has
        // started.
        if (!animator.GetBool("Jump") && playerController.StartGame == true)
        {
            // A press that lands on a selected UI element does not count, so buttons can be used
            // without charging a jump.
            if (Input.GetMouseButton(0) && EventSystem.current.currentSelectedGameObject == null)
            {
                // Charge only grows while the player is stopped.
                if (stop)
                {
                    animator.SetBool("Squash", true);

                    // Steps of 5 from 0 land exactly on 300, which stops the growth; 60 held calls
                    // reach the cap.
                    if (this.count != 300)
                    {
                        this.count += 5;
                        readyJump = true;
                    }
                }
            }
            else  //mouse UP
            {
                // The release path runs once per charge, because readyJump and count are reset
                // right after Jump.
                if (readyJump == true)
                {
                    animator.SetBool("Jump", true);
                    animator.SetBool("Squash", false);
                    Jump();
                    readyJump = false;
                    count = 0;
                }
            }
        }
    }

    public void FallenGoat(bool stop)
    {
        // Fall is recomputed on each call, so it turns false again if the body comes back above
        // -8.
        this.Fall = player.transform.position.y < -8;
        if (this.Fall)
        {
            animator.SetBool("Squash", false);
        }
    }

    public void RotatePlayer(bool stop)
    {

        // Direction 1 turns the yaw by -5 degrees per call until it is 90 or below; direction 0
        // turns +5 until it reaches 180.
        switch (Direction)
        {
            case 1: //DRE
                if (player.transform.rotation.eulerAngles.y > 90)
                {
                    player.transform.Rotate(new Vector3(0, -5, 0));
                }
                break;
            case 0: //IZQ
                if (player.transform.rotation.eulerAngles.y < 180)
                {
                    player.transform.Rotate(new Vector3(0, 5, 0));
                }
                break;
        }
    }

    public void SetAnimatorJump(bool stop)
    {
        // The jump flag clears only once the body drops below y = 0, which reopens ReadyJump.
        if (player.transform.position.y < 0)
        {
            animator.SetBool("Jump", false);
        }
    }

    private void Jump()
    {
        // Pitch varies between 0.9 and 1.2 on each jump.
        audioSource.pitch = Random.Range(0.9f, 1.2f);
        audioSource.PlayOneShot(audioClip);
        // Charge becomes repeated impulses: count 300 gives 300 / 8 = 37 by integer division,
        // while count 5 gives none.
        for (int i = 0; i < count/8; i++)
        {
            // Each impulse is centred one unit below the player, so the push points upward.
            rigidbody.AddExplosionForce(0.6f, -Vector3.up + player.transform.position, 2f, 2, ForceMode.Impulse);
        }
        // Clears the controller's Stop flag so movement resumes.
        playerController.Stop = false;
    }
    #endregion

}

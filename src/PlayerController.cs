/*
 * Holds the run's counters and flags and steps the PlayerModel on each physics tick. Awake builds
 * a multicast delegate calling FallenGoat, RunPlayer, SetAnimatorJump, ReadyJump and RotatePlayer
 * in that order, each given the Stop flag. FixedUpdate always refreshes the coin and jump labels.
 * It passes Direction to the model and runs the chain only while StartGame is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public float speed;
    public int count;
    private int direction;
    private int score;
    public Text coinText;
    public Text jumpText;
    public AudioClip audioClip;
    private int jumps;
    private bool stop;
    private bool startGame;
    private PlayerModel playerModel;
    private PlayerMoveDelegate playerDelegate;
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
    public bool Stop
    {
        get
        {
            return stop;
        }
        set
        {
            stop = value;
        }
    }
    public bool StartGame
    {
        get
        {
            return startGame;
        }
        set
        {
            startGame = value;
        }
    }
    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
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
    void Awake()
    {
        // speed and audioClip are read here in Awake, so their inspector values must be set
        // beforehand.
        playerModel = new PlayerModel(this.gameObject, speed, audioClip);
        playerDelegate = new PlayerMoveDelegate(playerModel.FallenGoat);
        playerDelegate += new PlayerMoveDelegate(playerModel.RunPlayer);
        playerDelegate += new PlayerMoveDelegate(playerModel.SetAnimatorJump);
        playerDelegate += new PlayerMoveDelegate(playerModel.ReadyJump);
        playerDelegate += new PlayerMoveDelegate(playerModel.RotatePlayer);
    }
    // Use this for initialization
    void Start () {
        // Every run starts with zeroed counters and StartGame false, waiting for
        // NavigationController to open play.
        Direction = 0;
        Stop = false;
        Score = 0;
        Jumps = 0;
        StartGame = false;
	}
    public bool FallGoat()
    {
        // The fall state lives in PlayerModel; BoardModel polls it to launch game over and clears
        // it through SetFall on reset.
        return playerModel.Fall;
    }
    public void SetFall(bool fall)
    {
        playerModel.Fall = fall;
    }
	void FixedUpdate () {
        coinText.text = string.Format("{0}", Score);
        jumpText.text = string.Format("{0}", Jumps);
        
        if (StartGame)
        {
            playerModel.Direction = Direction;
            playerDelegate(Stop);
        }
    }
}

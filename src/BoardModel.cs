/*
 * Builds the pooled tile track for a run, resets it, and drives the game-over screen.
 * CreateFrontTiles lays a row along +x and CreateRightTiles lays one along +z. Each row ends with
 * a jump trigger and a second trigger 0.3 units past its last tile. DeleteAll recycles everything
 * tagged "Decoration", returns the player and UI to their start state, and lays the first row at
 * the origin. LaunchGameOverPanel and ShowGameOverPanel share the saveData flag, so a run's record
 * and coins are stored once until the next DeleteAll re-arms it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardModel
{
    private WallModel wallModel;
    private TriggerModel rightTrigger;
    private TriggerFrontModel frontTrigger;
    private CoinTrigger coinTrigger;
    private JumpTrigger jumpTrigger;
    private GameObject player;
    private Image imagePanel;
    private PlayerController playerController;
    /// <summary>
    /// True until the current run's results are stored; DeleteAll sets it back to true.
    /// </summary>
    private bool saveData;
    private Text recordTxt, currentTxt, coinTxt;
    private Animator animator;
    private CanvasGroup canvas;
    private PrefsModel prefsModel;
    private GameObject guipsy;

    public BoardModel(WallModel wallModel, TriggerModel rightTrigger, TriggerFrontModel frontTrigger, CoinTrigger coinTrigger, JumpTrigger jumpTrigger, Image image, Text recordTxt, Text currentTxt, CanvasGroup canvas, Text coinTxt)
    {
        this.wallModel = wallModel;
        this.rightTrigger = rightTrigger;
        this.frontTrigger = frontTrigger;
        this.coinTrigger = coinTrigger;
        this.jumpTrigger = jumpTrigger;
        imagePanel = image;
        this.recordTxt = recordTxt;
        this.currentTxt = currentTxt;
        this.coinTxt = coinTxt;
        this.canvas = canvas;
        saveData = true;
        player = GameObject.FindGameObjectWithTag("Player");
        animator = canvas.GetComponentInParent<Animator>();
        playerController = player.GetComponent<PlayerController>();
        prefsModel = new PrefsModel();
        guipsy = GameObject.Find("gipsy");
    }
    public void CreateFrontTiles(float x, float z)
    {
        // Random.Range with int arguments excludes the upper bound: offset is 1–2, middle is 2–5
        // and coinSpawn is 1–3. A coin therefore appears in roughly one row out of three, and
        // number ranges from 3 to 7.
        int offset = Random.Range(1, 3);
        int middle = Random.Range(2, 6);
        int coinSpawn = Random.Range(1, 4);
        Vector3 position;
        int number = offset + middle;
        // The loop runs number + 1 times, but outside the origin row only indices above middle
        // place tiles, leaving offset tiles. Example: offset 2 and middle 3 give number 5, so
        // tiles go at x+4 and x+5 and the triggers sit at x+5.
        for (int i = 0; i < number + 1; i++)
        {
            
            // In the row at z == 0 every index also gets an unrotated tile, so the starting row
            // has no gap under the player.
            if (z == 0)
            {
                position = new Vector3(i + x, -11f, z);
                wallModel.tag = "Decoration";
                wallModel.Spawn(position);
            }
            if (i > middle)
            {
                position = new Vector3(i + x, -11f, z);
                // The coin goes on the first tile after the gap, raised to 0.05, and never in the
                // origin row.
                if (i == middle + 1 && coinSpawn == 3 && z != 0)
                    coinTrigger.Spawn(new Vector3(position.x, 0.05f, position.z), Quaternion.Euler(0,180,0));
                wallModel.Spawn(position, Quaternion.Euler(new Vector3(0, 90, 0)));
                // On the last index the jump trigger is placed at that tile, and the other trigger
                // 0.3 units further along x.
                if (i == number)
                {
                    jumpTrigger.Spawn(new Vector3(x + i, 0, z), Quaternion.Euler(new Vector3(0, 0, 0)));
                    rightTrigger.tag = "Decoration";
                    rightTrigger.Spawn(new Vector3(x + i + 0.3f, 0, z), Quaternion.Euler(0, 0, 0));
                }
            }
            
        }
    }
    public void CreateRightTiles(float x, float z)
    {
        int offset = Random.Range(1, 3);
        int middle = Random.Range(2, 6);
        int coinSpawn = Random.Range(1, 4);
        Vector3 position;
        int number = offset + middle;
        // Same scheme as CreateFrontTiles but along z, with no origin-row case and with triggers
        // turned 90 degrees.
        for (int i = 0; i < number + 1; i++)
        {
            if(i > middle)
            {
                position = new Vector3(x, -11f, z + i);
                if (i == middle + 1 && coinSpawn == 3)
                    coinTrigger.Spawn(new Vector3(position.x, 0.05f, position.z), Quaternion.Euler(0, 180, 0));
                wallModel.Spawn(position, Quaternion.Euler(new Vector3(0, 90, 0)));
                if (i == number)
                {
                    jumpTrigger.Spawn(new Vector3(x, 0, z + i), Quaternion.Euler(new Vector3(0, 90, 0)));
                    frontTrigger.tag = "Decoration";
                    frontTrigger.Spawn(new Vector3(x, 0, z + i + 0.3f), Quaternion.Euler(0, 90, 0));
                }
            }
            
        }
    }
    public void DeleteAll()
    {
        // Everything is recycled before the reset, and the new row is created last so its tiles
        // are not swept away.
        GameObject[] decorators = GameObject.FindGameObjectsWithTag("Decoration");
        for (int j = 0; j < decorators.Length; j++)
            decorators[j].Recycle();
        saveData = true;
        player.transform.position = new Vector3(0, 0, 0);
        player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        // Undoes the kinematic freeze set by ShowGameOverPanel so physics applies to the player
        // again.
        player.GetComponent<Rigidbody>().isKinematic = false;
        playerController.Score = 0;
        playerController.Jumps = 0;
        playerController.Direction = 0;
        player.GetComponent<Animator>().SetBool("Walk", true);
        guipsy.GetComponent<Animator>().SetBool("GoatFall", false);
        imagePanel.color = new Color(0, 0, 0, 0);
        GameObject.Find("Play Panel").GetComponent<CanvasGroup>().alpha = 1;
        playerController.SetFall(false);
        CreateFrontTiles(0, 0);
    }
    public void RecycleSceneComponents()
    {
        // Trims decorations whenever Jumps is a positive multiple of nine (9, 18, ...), recycling
        // all but the last 22 entries of the found array. With 22 or fewer, the loop body never
        // runs. The check depends only on Jumps, so every call made while Jumps sits on such a
        // value trims again.
        if (playerController.Jumps % 9 == 0 && playerController.Jumps > 0)
        {
            GameObject[] decorators = GameObject.FindGameObjectsWithTag("Decoration");
            for (int j = 0; j < decorators.Length - 22; j++)
                decorators[j].Recycle();
        }

    }
    public void LaunchGameOverPanel()
    {
        // Acts only once the player model reports a fall. The best jump count is kept under the
        // "Jumps" pref and replaced only when beaten.
        if (playerController.FallGoat())
        {
            if (playerController.Jumps > PlayerPrefs.GetInt("Jumps"))
                PlayerPrefs.SetInt("Jumps", playerController.Jumps);
            guipsy.GetComponent<Animator>().SetBool("GoatFall", true);
            ShowGameOverPanel();
        }
        
    }
    public void ShowGameOverPanel()
    {
        // ShowGameOverPanel can be called repeatedly while the player stays fallen, so this flag
        // limits sending the record and adding coins to the first call.
        if (saveData)
        {
            RankingWrapper.SendRecord(playerController.Jumps);
            prefsModel.Coins += playerController.Score;
            saveData = false;
        }
        recordTxt.text = string.Format("Your best: {0}", PlayerPrefs.GetInt("Jumps"));
        coinTxt.text = string.Format("TOTAL: {0}", PlayerPrefs.GetInt("Coins"));
        currentTxt.text = string.Format("{0}", playerController.Jumps);
        animator.SetBool("isGameOver", true);
        GameObject.Find("Play Panel").GetComponent<CanvasGroup>().alpha = 0;
        canvas.interactable = true;
        // Each call raises the overlay alpha by 0.05 while it is below 0.7. Starting from the
        // value 0 set by DeleteAll, about fourteen calls fade it in.
        if (imagePanel.color.a < 0.7f)
            imagePanel.color = imagePanel.color + new Color(0, 0, 0, 0.05f);
        // Kinematic mode stops physics from moving the player while the panel is up.
        player.GetComponent<Rigidbody>().isKinematic = true;
    }
}

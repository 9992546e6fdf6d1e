/*
 * Connects the scene's wall, trigger and UI references to a BoardModel and passes frame and player
 * events on to it. Start builds the model and lays the first front tiles at the origin. Each
 * physics step then asks the model to launch the game-over panel and recycle scene pieces.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardAController : MonoBehaviour {

    public WallModel wallModel;
    public CoinTrigger coinTrigger;
    public TriggerModel trigger;
    public TriggerFrontModel triggerFront;
    public JumpTrigger jumpTrigger;

    public Text currentTxt;
    public Text recordTxt;
    public Text bestTxt;
    public Text coins;
    bool saveData;
    PlayerController playerController;

    public CanvasGroup canvas;
    public Image imagePanel;
    BoardModel boardModel;

    // Use this for initialization
    void Start () {
        // The model exists only after Start, so FixedUpdate, ShowGameOver, DeleteAll and
        // CreateBlocks depend on Start having run.
        boardModel = new BoardModel(wallModel,trigger,triggerFront, coinTrigger, jumpTrigger,imagePanel,recordTxt,currentTxt,canvas,coins);
        boardModel.CreateFrontTiles(0, 0);
    }

    private void Awake() {

        // The best jump count is shown only if one was saved; otherwise the text keeps its scene
        // value.
        if (PlayerPrefs.HasKey("Jumps")) {
            bestTxt.text = string.Format("YOUR BEST: {0}", PlayerPrefs.GetInt("Jumps"));
        }

    }

    void ShowGameOver() {
        boardModel.ShowGameOverPanel();
    }

    void FixedUpdate () {

        boardModel.LaunchGameOverPanel();
        boardModel.RecycleSceneComponents();

    }

    public void DeleteAll() {
        boardModel.DeleteAll();
    }

    public void CreateBlocks(int countPlatforms, Transform playerTransform)
    {
        
        // Even counts add tiles to the right and odd counts to the front, both from the player's x
        // and z; for example 2 goes right and 3 goes front.
        if (countPlatforms % 2 == 0) {
                  boardModel.CreateRightTiles(playerTransform.position.x, playerTransform.position.z);
            }else
                  boardModel.CreateFrontTiles(playerTransform.position.x,playerTransform.position.z);

    }
}

/*
 * Sets up the game scene: lowers quality settings, keeps the screen awake, shows only the chosen
 * player object, matches both sound button sprites to the saved volume, and creates the object
 * pools. Update keeps those sprites in step while the player is stopped. Escape goes to the main
 * menu during play and quits otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MainController : MonoBehaviour
{
    private Image imageButtonS;
    private Image imageButtonP;
    private AudioSource audioSource;
    private GameObject player;
    private Sprite sound_off_btn;
    private Sprite sound_on_btn;
    private PlayerController playerController;
    private PrefsModel prefsModel;
    public GameObject[] players;
    public GameObject[] worldObjects;
    void Awake()
    {
		QualitySettings.vSyncCount = 0;  // VSync must be disabled
		QualitySettings.antiAliasing = 0;
		QualitySettings.shadowCascades = 0;
		QualitySettings.shadowDistance = 15;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        prefsModel = new PrefsModel();

        for(int i=0; i < players.Length; i++)
        {
            // Players are matched by the name "Player N", where N is PrefsModel.PlayerSelected;
            // selection 3, for example, keeps "Player 3" and deactivates the rest. This runs
            // before FindGameObjectWithTag("Player"), which only finds active objects, so the
            // lookup below gets the chosen one.
            if (!players[i].name.Equals(string.Format("Player {0}", prefsModel.PlayerSelected)))
            {
                players[i].SetActive(false);
            }
        }

        Button[] buttons = FindObjectsOfType<Button>();
        var soundButtons = from button in buttons
                           where button.name.Equals("Sound Button")
                           select button;
        // At least two buttons named "Sound Button" must exist; both always receive the same
        // sprite, so their order does not matter.
        imageButtonS = soundButtons.ElementAt(0).GetComponent<Image>();
        imageButtonP = soundButtons.ElementAt(1).GetComponent<Image>();

        sound_off_btn = Resources.Load<Sprite>("sound_off_btn");
        sound_on_btn = Resources.Load<Sprite>("sound_on_btn");

        audioSource = GameObject.Find("SoundEffectButton").GetComponent<AudioSource>();

        // GetFloat returns 0 for a missing key, so before any volume has been saved the game
        // starts muted.
        AudioListener.volume = PlayerPrefs.GetFloat("Sound");

        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();

        if (AudioListener.volume == 0)
        {
            imageButtonS.sprite = sound_off_btn;
            imageButtonP.sprite = sound_off_btn;
        }
        else
        {
            imageButtonS.sprite = sound_on_btn;
            imageButtonP.sprite = sound_on_btn;
        }

        RankingWrapper.Init();
    }
	// Use this for initialization
	void Start ()
    {
        // Pool sizes are 20 for worldObjects[0] and 11 for each of the next four, so the inspector
        // array needs at least five entries in that order.
        ObjectPoolExtensions.CreatePool(worldObjects[0], 20);
        ObjectPoolExtensions.CreatePool(worldObjects[1], 11);
        ObjectPoolExtensions.CreatePool(worldObjects[2], 11);
        ObjectPoolExtensions.CreatePool(worldObjects[3], 11);
        ObjectPoolExtensions.CreatePool(worldObjects[4], 11);
    }

    void Update()
    {
        // The sound sprites are refreshed every frame while stopped, so they follow volume
        // changes made on another panel.
        if (playerController.Stop)
        {
            if (AudioListener.volume == 0)
            {
                imageButtonS.sprite = sound_off_btn;
                imageButtonP.sprite = sound_off_btn;
            }
            else
            {
                imageButtonS.sprite = sound_on_btn;
                imageButtonP.sprite = sound_on_btn;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // StartGame is true only between the tutorial panel closing and a pause.
            if (playerController.StartGame)
            {
                GetComponent<NavigationController>().GoToMainMenu();

            }
            else
            {
                Quit();
            }

        }
    }
    public void Quit()
    {
        Application.Quit();
    }
}

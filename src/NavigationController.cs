/*
 * Button handlers for the game scene's panels. Panels are addressed by their index among the child
 * CanvasGroups, so hierarchy order fixes their meaning: 1 is shown during play, 2 opens on start
 * and closes on QuitTutorialPanel, 3 holds the game-over animator, 4 is the pause panel and 5 the
 * info animator. Most handlers first play the shared click sound. Start, pause and resume handlers
 * set PlayerController.StartGame, which gates movement in its FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavigationController : MonoBehaviour
{
    public string scene;
    private AudioSource audioSource;
    private GameObject player;
    private GameObject gameController;
    private RequestBanner requestBanner;
    /// <summary>
    /// Counts restarts so an interstitial is shown on every third one.
    /// </summary>
    private int count;
    private CanvasGroup[] canvasGroups;
    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        canvasGroups = GetComponentsInChildren<CanvasGroup>();
        audioSource = GameObject.Find("SoundEffectButton").GetComponent<AudioSource>();
        gameController = GameObject.Find("GameController");
        requestBanner = new RequestBanner();
        requestBanner.LoadInterstitial();
        count = 0;
    }
    public void ShowInfo()
    {
        canvasGroups[5].GetComponent<Animator>().SetBool("infoPress", true);
    }
    public void QuitInfo()
    {
        canvasGroups[5].GetComponent<Animator>().SetBool("infoPress", false);
    }
    public void RestartScene(Canvas canvas)
    {
        count++;
        audioSource.Play();
        gameController.GetComponent<BoardAController>().DeleteAll();
        canvasGroups[3].GetComponent<Animator>().SetBool("isGameOver",false);
        // After the third restart the interstitial is shown and the count goes back to 0.
        if (count == 3)
        {
            requestBanner.GameOver();
            count = 0;
        }
    }
    public void QuitScene()
    {
        Application.Quit();
    }
    public void StartGame(Canvas canvas)
    {
        audioSource.Play();
        // Hides panels 0 and 1 and makes panel 2 visible and clickable; play begins only when
        // QuitTutorialPanel sets StartGame.
        canvasGroups[0].alpha = 0;
        canvasGroups[1].alpha = 0;
        canvasGroups[2].alpha = 1;
        canvasGroups[2].interactable = true;
        canvasGroups[2].blocksRaycasts = true;
    }
    public void EnableOrDisableAuido()
    {
        audioSource.Play();
        // Switches between 0 and 0.7 without writing the "Sound" pref, unlike
        // DisableOrEnableAllSounds.
        AudioListener.volume = AudioListener.volume == 0 ? 0.7f : 0;
    }
    public void QuitTutorialPanel(Canvas canvas)
    {
        canvasGroups[2].alpha = 0;
        canvasGroups[2].interactable = false;
        canvasGroups[2].blocksRaycasts = false;

        canvasGroups[1].alpha = 1;
        canvasGroups[1].interactable = true;
        canvasGroups[1].blocksRaycasts = true;

        player.GetComponent<PlayerController>().StartGame = true;
    }
    public void PauseGame(Image image)
    {
        audioSource.Play();
        player.GetComponent<PlayerController>().StartGame = false;
        // A time scale of 0 stops FixedUpdate and physics, freezing the run until RestartGame sets
        // it back to 1.
        Time.timeScale = 0;
        image.color = new Color(0, 0, 0, 0.5f);
        canvasGroups[1].alpha = 0;

        canvasGroups[4].alpha = 1;
        canvasGroups[4].interactable = true;
        canvasGroups[4].blocksRaycasts = true;
    }
    public void RestartGame(Image image)
    {
        audioSource.Play();
        player.GetComponent<PlayerController>().StartGame = true;
        Time.timeScale = 1;

        image.color = new Color(0, 0, 0, 0);
        canvasGroups[1].alpha = 1;

        canvasGroups[4].alpha = 0;
        canvasGroups[4].interactable = false;
        canvasGroups[4].blocksRaycasts = false;
    }
    public void DisableOrEnableAllSounds(Button button)
    {
        audioSource.Play();
        Sprite sound_off = Resources.Load<Sprite>("sound_off_btn");
        Sprite sound_on = Resources.Load<Sprite>("sound_on_btn");
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 0.7f;
            // Saving to "Sound" lets MainController.Awake restore the choice on the next scene
            // load.
            PlayerPrefs.SetFloat("Sound", AudioListener.volume);
            button.GetComponent<Image>().sprite = sound_on;
        }
        else
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetFloat("Sound", AudioListener.volume);
            button.GetComponent<Image>().sprite = sound_off;
        }
    }
    public void GoToShopScene()
    {
        audioSource.Play();
        Application.LoadLevel("ShopScene");
    }
    public void GoToMainMenu()
    {
        audioSource.Play();
        // Time.timeScale persists across scene loads, so it is reset here in case the game was
        // left paused.
        Time.timeScale = 1;
        Application.LoadLevelAsync(scene);
    }
    public void GoToDropFever()
    {
        Application.OpenURL("http://www.gamestudio.example/dropfever.html");
    }
    public void GoToRanking()
    {
        audioSource.Play();
        // Shows the login when not logged in, otherwise the ranking.
        if (!RankingWrapper.IsLogged())
            RankingWrapper.MakeLogin();
        else
            RankingWrapper.ShowRanking();
    }
}

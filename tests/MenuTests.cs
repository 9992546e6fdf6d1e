/*
 * Tests that click the game scene's handlers and check the panels each one shows or hides, pause
 * and resume, the return to the menu, the sound toggles, Escape, the info panel, quitting and the
 * leaderboard. Clicks and keys go through Play.Run as text commands, and results are read from
 * panel alphas, Engine.quit, PlayerPrefs, AudioListener.volume, sprite names and console output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The game scene's handlers, clicked as a player would.
public class MenuTests
{
    [Fact]
    public void StartGameShowsTheTutorialAndQuittingItStartsTheRun()
    {
        Start();

        Run("click StartGame");
        Assert.Equal(new[] { 0f, 0f, 1f }, new[] { Alpha("Menu Panel"), Alpha("Play Panel"), Alpha("Tutorial Panel") });
        // StartGame only shows the tutorial, and the goat does not move until the tutorial is
        // quit.
        Assert.False(Goat.StartGame);

        Run("click QuitTutorialPanel", "wait 10");
        Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Play Panel"), Alpha("Tutorial Panel") });
        Assert.True(Position.x > 0.3f);
    }

    [Fact]
    public void PauseStopsTheRunAndRestartGameGoesOn()
    {
        Begin();
        Run("wait 5");

        // While paused, twenty frames leave the goat's x unchanged, and the overlay dims to half
        // alpha.
        Run("click PauseGame");
        float x = Position.x;
        Run("wait 20");
        Assert.Equal(x, Position.x);
        Assert.Equal(0.5f, Get<Image>("Overlay").color.a);
        Assert.Equal(1, Alpha("Pause Panel"));

        // RestartGame hides the pause panel and the goat moves on from where it stopped.
        Run("click RestartGame", "wait 5");
        Assert.Equal(0, Alpha("Pause Panel"));
        Assert.True(Position.x > x);
    }

    [Fact]
    public void GoToMainMenuReloadsTheGameWithTheSameMusicAndWorkingPools()
    {
        Begin();
        GameObject music = GameObject.Find("Music");
        Run("click PauseGame");

        Run("click GoToMainMenu");

        // Returning to the menu from a pause leaves time running at normal speed.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Alpha("Menu Panel"));
        // The reloaded scene keeps the first Music object, and any duplicate AudioController is
        // gone.
        Assert.Same(music, GameObject.Find("Music"));
        Assert.Single(Object.FindObjectsOfType<AudioController>());
        Run("click StartGame", "click QuitTutorialPanel");
        WaitStop();
        Assert.Equal(1, Goat.Jumps);
        // A full run after the reload reaches the first corner and spawns front triggers, so the
        // pools still work.
        Assert.NotNull(GameObject.Find("Front Trigger(Clone)"));
    }

    [Fact]
    public void TheSoundButtonsToggleAndSaveTheVolume()
    {
        Begin();
        // With no saved Sound value the volume starts at 0.5.
        Assert.Equal(0.5f, AudioListener.volume);

        Run("click DisableOrEnableAllSounds");
        Assert.Equal(0, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal("sound_off_btn", Get<Image>("Sound Button").sprite.name);
        Run("click DisableOrEnableAllSounds");
        // Turning sound back on sets 0.7, not the earlier 0.5, and saves it.
        Assert.Equal(0.7f, AudioListener.volume);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal("sound_on_btn", Get<Image>("Sound Button").sprite.name);

        // This handler mutes without touching the saved value, which stays 0.7.
        Run("click EnableOrDisableAuido");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sound"));
        WaitStop();
        Run("wait 1");
        // A frame after the goat stops, every button's sprite shows the muted state.
        Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.Equal("sound_off_btn", b.GetComponent<Image>().sprite.name));
        Run("click EnableOrDisableAuido");
        Assert.Equal(0.7f, AudioListener.volume);
    }

    [Fact]
    public void EscapeLeavesARunForTheMenuAndQuitsFromTheMenuOrThePause()
    {
        Begin();
        // Escape during a run opens the menu without quitting; Escape at the menu or in a pause
        // quits.
        Run("wait 5", "key Escape");
        Assert.Equal(1, Alpha("Menu Panel"));
        Assert.False(Engine.quit);

        Run("key Escape");
        Assert.True(Engine.quit);

        Begin();
        Run("click PauseGame", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void InfoSetsAndClearsInfoPress()
    {
        Start();

        Run("click ShowInfo");
        Assert.Equal(true, Parameter("Info Panel", "infoPress"));
        Run("click QuitInfo");
        Assert.Equal(false, Parameter("Info Panel", "infoPress"));
    }

    [Theory]
    [InlineData("QuitScene")]
    [InlineData("Quit")]
    public void TheLinkOpensTheOtherGameAndQuitEndsTheProgram(string quit)
    {
        Start();

        // Run returns exactly the console line the link handler prints, and the link alone does
        // not quit.
        Assert.Equal("OpenURL: http://www.gamestudio.example/dropfever.html\n", Run("click GoToDropFever"));
        Assert.False(Engine.quit);
        Run("click " + quit);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RankingShowsTheBestScoreReported()
    {
        Begin();
        // Before any run has ended no score is listed; after a short jump fails, the best reported
        // is 1.
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: no score", Run("click GoToRanking"));
        WaitStop();
        Run("hold 1");
        WaitStop();
        Run("wait 2");

        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: best 1", Run("click GoToRanking"));
    }
}

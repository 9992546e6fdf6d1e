/*
 * Each test starts the program through Play, which clears PlayerPrefs, lets the test seed them,
 * seeds Random and loads the scene. It then drives the game with text commands and reads back
 * console output, UI texts, panel alphas, animator parameters and the goat's PlayerController.
 * Begin adds the clicks that pass the menu and the tutorial. WaitStop lets frames pass until the
 * goat stands at a corner or has fallen, and JumpGap charges a jump sized to the gap ahead.
 * Engine, PlayerPrefs and the scene are static state shared by every test, so each test begins
 * with Start or Begin and tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The start, the saved data, and a run from the first stretch to the restart.
public class GameTests
{
    [Fact]
    public void OpensOnTheMenuWithTheSavedGoatSoundAndBest()
    {
        // The lambda runs after PlayerPrefs is emptied and before the scene loads, so the scene
        // reads Coins 0, PlayerSelected 3 and Jumps 7 as saved values.
        string output = Start(1, () =>
        {
            PlayerPrefs.SetInt("Coins", 0);
            PlayerPrefs.SetInt("PlayerSelected", 3);
            PlayerPrefs.SetInt("Jumps", 7);
        });

        Assert.Contains("Login: True", output);
        Assert.Equal(new[] { "Player 3" }, GameObject.FindGameObjectsWithTag("Player").Select(p => p.name));
        Assert.Equal(new Vector3(0, 0, 0), Position);
        Assert.All(Object.FindObjectsOfType<Button>().Where(b => b.name == "Sound Button"), b => Assert.Equal("sound_on_btn", b.GetComponent<Image>().sprite.name));
        // The best shown is the saved Jumps value, 7.
        Assert.Equal("YOUR BEST: 7", Text("Best Text"));
        string screen = Run("show");
        // Each show line gives the name, position, size, and then the alpha or the quoted text.
        Assert.Contains("Menu Panel  (0.00, 0.00, 0.00)  size 0x0  alpha 1.00", screen);
        Assert.Contains("Player 3  (0.00, 0.00, 0.00)", screen);
    }

    [Fact]
    public void TheShopOpensFromTheMenuAndEscapeReturns()
    {
        Start(1, () => PlayerPrefs.SetInt("Coins", 25));

        // One frame is waited so the shop's start has run before the screen is listed.
        string screen = Run("click GoToShopScene", "wait 1", "show");

        Assert.Contains("Name Text  (0.00, 0.00, 0.00)  size 0x0  \"Lucinda\"", screen);
        Assert.Contains("\"SELECTED\"", screen);
        Assert.Contains("\"TOTAL: 25\"", screen);
        // Escape in the shop loads the game scene again; its GameController proves the switch.
        Run("key Escape");
        Assert.Equal(1, Alpha("Menu Panel"));
        Assert.NotNull(Get<BoardAController>("GameController"));
    }

    [Fact]
    public void WhatWasSavedSurvivesARestartOfTheProgram()
    {
        Start();
        Run("click DisableOrEnableAllSounds");

        // Restart resets the engine but keeps PlayerPrefs, so the muted volume saved by the click
        // is read back on load.
        Restart();

        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off_btn", Get<Image>("Sound Button").sprite.name);
    }

    [Fact]
    public void TheGoatWalksTheFirstStretchAndTurnsAtItsEnd()
    {
        Begin();

        WaitStop();

        // The jump counter already reads 1 at the first corner, and Direction 1 is the turn away
        // from the x axis that JumpGap treats as Direction 0.
        Assert.Equal(1, Goat.Jumps);
        Assert.Equal(1, Goat.Direction);
        Assert.True(Position.x > 2 && Position.y > -0.1f);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Decoration"), d => d.GetComponent<WallModel>() != null && d.transform.position.z > 2);
    }

    [Fact]
    public void AChargedJumpLandsOnTheNextStretchAndCatchesTheCoin()
    {
        // With seed 5 a coin lies on the next stretch, so the Score of 1 checked later comes from
        // that coin.
        Begin(5);
        WaitStop();
        Assert.NotNull(GameObject.Find("Coin(Clone)"));

        JumpGap();

        Assert.Equal(2, Goat.Jumps);
        Assert.Equal(1, Goat.Score);
        Assert.Equal("1", Text("Coins Text"));
        Assert.Equal("2", Text("Jumps Text"));
        // The direction alternates at each corner, back to 0 after the second.
        Assert.Equal(0, Goat.Direction);
        Assert.True(Goat.Stop && Position.y > -0.1f);
    }

    [Fact]
    public void AShortJumpEndsTheRunOnce()
    {
        Begin();
        WaitStop();

        // A one-frame hold is too short to cross the gap, so the goat falls and WaitStop returns
        // once it drops below -8; thirty more frames check that the score is reported only once.
        string output = Run("hold 1") + WaitStop() + Run("wait 30");

        Assert.True(Goat.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Count(output, "Sended score: True"));
        // With no saved best, the best becomes this run's 1 jump; no coin was caught, so the total
        // is 0.
        Assert.Equal("Your best: 1", Text("Record Text"));
        Assert.Equal("TOTAL: 0", Text("Total Text"));
        Assert.Equal("1", Text("Current Text"));
        Assert.Equal(true, Parameter("Game Over Panel", "isGameOver"));
        Assert.Equal(0, Alpha("Play Panel"));
        Assert.InRange(Get<Image>("Overlay").color.a, 0.7f, 0.71f);
        Assert.Equal(1, PlayerPrefs.GetInt("Jumps"));
    }

    [Fact]
    public void RestartLaysTheFirstStretchAgainAndShowsAnAdEveryThirdTime()
    {
        Begin();
        WaitStop();
        Run("hold 1");
        WaitStop();

        // Each restart waits one frame and then clicks, and its console output is kept apart so
        // the ad can be counted per restart.
        string[] restarts = Enumerable.Range(0, 6).Select(i => Run("wait 1", "click RestartScene")).ToArray();

        Assert.Equal(new[] { false, false, true, false, false, true }, restarts.Select(r => r.Contains("Interstitial shown")));
        // The ad shown stays up until the player closes it at the next frame.
        Assert.StartsWith("Interstitial closed", restarts[3]);
        Assert.Equal(new Vector3(0, 0, 0), Position);
        Assert.Equal(0, Goat.Jumps + Goat.Score);
        Assert.Equal(false, Parameter("Game Over Panel", "isGameOver"));
        Run("wait 20");
        Assert.True(Position.x > 0.5f && Position.y > -0.1f);
    }

    [Fact]
    public void EveryNineJumpsTheOldestPiecesGoBackToTheirPools()
    {
        Begin(2);
        WaitStop();
        // The height check stops the loop if a jump misses and the goat falls.
        while (Goat.Jumps < 9 && Position.y > -8)
            JumpGap();

        Assert.Equal(9, Goat.Jumps);
        Run("wait 1");
        Assert.Equal(22, GameObject.FindGameObjectsWithTag("Decoration").Length);
        // After the tenth jump the engine holds no more objects than before, so the new pieces
        // come from the pools and are not made anew.
        int made = Engine.objects.Count;
        JumpGap();
        Assert.Equal(10, Goat.Jumps);
        Assert.Equal(made, Engine.objects.Count);
    }
}

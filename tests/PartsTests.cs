/*
 * Tests that build the scene with Start and then set fields of single components directly, calling
 * Resize or letting frames pass, to check layout sizes, anchors and positions, the FPS text, the
 * positions of the camera and the follower, the rotations of the gipsy and the shop goats, the one
 * Music object kept across scenes, the defaults PrefsModel writes, and TruncateVector. The layout
 * figures are percentages of a 1080 by 1920 size, or of a relative object's size.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The layout scalers, the FPS counter, the followers, the music, the saved data and
// TruncateVector.
public class PartsTests
{
    [Fact]
    public void StretchProportionalSizesAndAlignsByPercentages()
    {
        Start();
        var panel = Get<StretchProportional>("Stretch Panel");
        var rect = (RectTransform)panel.transform;
        Assert.Equal((864f, 0.5f, 0f), (rect.sizeDelta.x, rect.anchorMin.x, rect.anchoredPosition.x));

        panel.verticalStretchActive = true;
        panel.verticalStretch = 50;
        panel.verticalAligment = StretchProportional.VerticalAligmetnType.Bottom;
        panel.verticalMargin = 10;
        panel.horizontalAligment = StretchProportional.HorizontalAligmetnType.Left;
        panel.horizontalMargin = 5;
        panel.Resize();
        // The height of 960 is 50% of 1920.
        Assert.Equal(new Vector2(864, 960), rect.sizeDelta);
        Assert.Equal((new Vector2(0, 0), new Vector2(0, 0), new Vector2(0, 0)), (rect.anchorMin, rect.anchorMax, rect.pivot));
        // Bottom-left alignment puts anchors and pivot at zero, and the margins give 5% of 1080 =
        // 54 and 10% of 1920 = 192.
        Assert.Equal(new Vector2(54, 192), rect.anchoredPosition);

        panel.relativeObject = (RectTransform)GameObject.Find("Exclusive Panel").transform;
        panel.verticalAligment = StretchProportional.VerticalAligmetnType.None;
        panel.horizontalAligment = StretchProportional.HorizontalAligmetnType.None;
        rect.anchorMin = new Vector2(0.2f, 0.3f);
        panel.Resize();
        // Measured against the 192 by 192 exclusive panel, 153.6 is 80% of 192 and 96 is 50% of
        // 192.
        Assert.Equal(new Vector2(153.6f, 96), rect.sizeDelta);
        // With both alignments None, Resize leaves the anchor set by hand and the earlier position
        // as they are.
        Assert.Equal((new Vector2(0.2f, 0.3f), new Vector2(54, 192)), (rect.anchorMin, rect.anchoredPosition));
    }

    [Fact]
    public void ExclusiveStretchKeepsTheAspectOnOneAxisAndResizesItsChildren()
    {
        Start();
        var panel = Get<ExclusiveStretchProportional>("Exclusive Panel");
        var rect = (RectTransform)panel.transform;
        Assert.Equal((new Vector2(192, 192), 1f, 1f), (rect.sizeDelta, rect.anchorMin.y, rect.pivot.y));

        panel.horizontalStretchActive = true;
        panel.horizontalStretch = 50;
        panel.Resize();
        // Turning horizontal stretch on turns vertical off and keeps the panel square: 50% of 1080
        // = 540 on both sides.
        Assert.Equal((false, true, new Vector2(540, 540)), (panel.verticalStretchActive, panel.horizontalStretchActive, rect.sizeDelta));
        panel.verticalStretchActive = true;
        panel.Resize();
        // Turning vertical on turns horizontal off, and the panel is back to 192, 10% of 1920.
        Assert.Equal((true, false, new Vector2(192, 192)), (panel.verticalStretchActive, panel.horizontalStretchActive, rect.sizeDelta));

        var child = new GameObject("Child", typeof(RectTransform));
        child.transform.parent = panel.transform;
        var stretch = child.AddComponent<StretchProportional>();
        stretch.horizontalStretchActive = true;
        stretch.horizontalStretch = 50;
        panel.resizeOnUpdate = true;
        Run("wait 1");
        // With resizeOnUpdate set, one frame resizes the child to 50% of the panel's 192, which is
        // 96.
        Assert.Equal(96, ((RectTransform)child.transform).sizeDelta.x);
    }

    [Fact]
    public void HudfpsShowsTheAverageFps()
    {
        Start();

        Run("wait 30");

        // Fifty frames a second matches a fixed step of 0.02 s per frame.
        Assert.Equal("50.00 FPS", Text("HUDFPS"));
    }

    [Fact]
    public void TheCameraAndTheGipsyFollowTheGoatAndTheShopGoatsTurn()
    {
        Begin();
        float min = 360, max = 0;
        for (int i = 0; i < 200; i++)
        {
            Run("wait 1");
            float y = GameObject.Find("gipsy").transform.rotation.eulerAngles.y;
            (min, max) = (Math.Min(min, y), Math.Max(max, y));
        }

        // The camera keeps an offset of (-5, 8, -5) from the goat with the goat's height removed,
        // and the gipsy keeps (-2, 0, 1).
        Assert.Equal(Position + new Vector3(-5, 8, -5) - new Vector3(0, Position.y, 0), GameObject.Find("Main Camera").transform.position);
        Assert.Equal(Position + new Vector3(-2, 0, 1) - new Vector3(0, Position.y, 0), GameObject.Find("gipsy").transform.position);
        // Over 200 frames the gipsy's yaw swings between 145 and 235 degrees, 45 either side of
        // 190.
        Assert.Equal((145f, 235f), (min, max));
        Run("click GoToShopScene", "wait 10");
        Assert.Equal(10, GameObject.Find("Goat 0").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void OneMusicObjectIsKeptAcrossScenes()
    {
        Start();
        GameObject music = GameObject.Find("Music");

        Run("click GoToShopScene", "key Escape");

        Assert.Same(music, GameObject.Find("Music"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioController>());
    }

    [Fact]
    public void PrefsModelSeedsOnlyMissingDefaultsAndSavesAtOnce()
    {
        Start();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Coins", 7);
        PlayerPrefs.SetFloat("Sound", 0.2f);

        var prefs = new PrefsModel();
        // A new PrefsModel keeps the saved Coins 7 and Sound 0.2 and writes only the keys that are
        // missing, such as P6 through P12 as 0.
        Assert.Equal((7, 0.2f, 0), (prefs.Coins, PlayerPrefs.GetFloat("Sound"), prefs.P6));
        Assert.True(new[] { "P6", "P7", "P8", "P9", "P10", "P11", "P12" }.All(PlayerPrefs.HasKey));

        PlayerPrefs.DeleteAll();
        prefs = new PrefsModel();
        // On empty prefs the defaults are Coins 0, P1 1, P2 0 and Sound 0.5.
        Assert.Equal((0, 1, 0, 0.5f), (prefs.Coins, prefs.P1, prefs.P2, PlayerPrefs.GetFloat("Sound")));
        prefs.Coins = 3;
        prefs.P12 = 1;
        // The values set on the properties are saved at once, so they are still there after
        // PlayerPrefs reloads.
        PlayerPrefs.Reload();
        Assert.Equal((3, 1), (prefs.Coins, prefs.P12));
    }

    [Fact]
    public void TruncateVectorTruncatesXAndZAndSetsYToMinusOne()
    {
        // X and z are cut toward zero, 2.7 to 2 and -2.7 to -2, whatever their sign, and y becomes
        // -1.
        Assert.Equal(new Vector3(2, -1, -2), Utils.TruncateVector(new Vector3(2.7f, 5, -2.7f)));
        Assert.Throws<OverflowException>(() => Utils.TruncateVector(new Vector3(40000, 0, 0)));
    }
}

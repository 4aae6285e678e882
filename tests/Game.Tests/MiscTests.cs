/*
 * Builds small scenes from code with Engine.RegisterScene to test single behaviours, plus two
 * tests that need no scene. The scene tests reset state, register a scene, load it and step one
 * frame before asserting; Inner wraps that for any level number. The run-state test uses the
 * shared AppLevelData instance, and the ad test reads back what the native bridge recorded under a
 * request handle.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using UnityEngine;
using Xunit;

/// <summary>The arrow-key mover, the uGUI level controller, the run state and the ad request.</summary>
public class MiscTests
{
    [Fact]
    public void MoveGoesAlongHeadingAndTurnsWithArrowKeys()
    {
        // Reset calls Scenes.Register, so the extra scene is registered after it.
        Play.Reset();
        Engine.RegisterScene("Mover", () =>
        {
            Move move = new GameObject("ship").AddComponent<Move>();
            move.speed = 5;
            move.rotationSpeed = 10;
        });
        Engine.LoadScene(3);
        Play.Frames(1);
        Transform ship = GameObject.Find("ship").transform;
        // At speed 5 each one-frame press moves 0.1 along the heading, so ten presses reach x = 1.
        for (int i = 0; i < 10; i++) Play.Key(KeyCode.UpArrow);
        Assert.Equal(1f, ship.position.x, 3);
        Play.Key(KeyCode.LeftArrow);
        Assert.Equal(10f, ship.eulerAngles.z, 3);
        Play.Key(KeyCode.DownArrow);
        // Down arrow steps 0.1 back along the heading turned 10 degrees: x = 1 - 0.1 * cos 10° ≈
        // 0.9015 and y = -0.1 * sin 10° ≈ -0.0174.
        Assert.Equal(1 - 0.1f * Mathf.Cos(10 * Mathf.Deg2Rad), ship.position.x, 3);
        Assert.Equal(-0.1f * Mathf.Sin(10 * Mathf.Deg2Rad), ship.position.y, 3);
    }

    static GameInner Inner(int level)
    {
        Play.Reset();
        // Set before the load so that GameInner sees this level when it starts.
        LevelScene.currentScene = level;
        Engine.RegisterScene("Inner", () =>
        {
            GameInner inner = new GameObject("GameInner").AddComponent<GameInner>();
            inner.pausebutton = new GameObject("pausebutton");
            inner.pausepanel = new GameObject("pausepanel");
            inner.gameoverpanel = new GameObject("gameoverpanel");
            inner.gamewinpanel = new GameObject("gamewinpanel");
            inner.Enemy = new GameObject[10];
            for (int i = 0; i < 10; i++) inner.Enemy[i] = new GameObject("Enemies" + (i + 1));
        });
        Engine.LoadScene(3);
        Play.Frames(1);
        return GameObject.Find("GameInner").GetComponent<GameInner>();
    }

    [Fact]
    public void GameInnerSetsUpLevelWinsPausesAndSwitchesScenes()
    {
        GameInner inner = Inner(3);
        // Level 3 needs 9 kills and keeps only the third group, index 2, active.
        Assert.Equal(9, GameInner.targetToBeKilled);
        for (int i = 0; i < 10; i++) Assert.Equal(i == 2, inner.Enemy[i].activeSelf);
        Assert.False(inner.pausepanel.activeSelf || inner.gameoverpanel.activeSelf || inner.gamewinpanel.activeSelf);

        // Eight kills leave the win panel hidden; the ninth shows it on the next frame.
        Status.targetsKilled = 8;
        Play.Frames(1);
        Assert.False(inner.gamewinpanel.activeSelf);
        Status.targetsKilled = 9;
        Play.Frames(1);
        Assert.True(inner.gamewinpanel.activeSelf);
        // Winning level 3 saves no Level2 key; only the level 1 win below does.
        Assert.False(PlayerPrefs.HasKey("Level2"));

        // Escape toggles the pause panel and stops time with timeScale 0; a second Escape restores
        // 1.
        Play.Key(KeyCode.Escape);
        Assert.True(inner.pausepanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play.Key(KeyCode.Escape);
        Assert.False(inner.pausepanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        inner.Pause();
        inner.Resume();
        Assert.False(inner.pausepanel.activeSelf);

        inner.Pause();
        // Restart from pause reloads the same scene and sets timeScale back to 1.
        inner.Restart();
        Play.Frames(1);
        Assert.True(Play.Event("scene loaded: Inner") && Time.timeScale == 1);
        // The object is looked up again because the reload replaced the old one.
        GameObject.Find("GameInner").GetComponent<GameInner>().MainMenu();
        Play.Frames(1);
        Assert.Equal("Loading", Application.loadedLevelName);

        inner = Inner(1);
        Assert.False(inner.gamewinpanel.activeSelf);
        Status.targetsKilled = 4;
        Play.Frames(1);
        Assert.True(inner.gamewinpanel.activeSelf);
        // Level 1 wins at 4 kills, the default target, and stores 2 under Level2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
    }

    [Fact]
    public void RunStateCountsAndResetsOnlyCounters()
    {
        AppLevelData data = AppLevelData.Instance;
        // ResetData clears the kill, headshot, score and coin counters but keeps the target, as
        // the last check shows with 20.
        data.ResetData();
        data.SetTarget(20);
        data.IncreaseKilled();
        data.IncreaseKilled();
        data.IncreaseHeadShots();
        data.AddScore(15);
        data.AddCoins(3);
        Assert.Same(data, AppLevelData.Instance);
        Assert.Equal((2, 1, 15, 3), (data.Killed, data.HeadShots, data.score, data.coins));
        data.ResetData();
        Assert.Equal((0, 0, 0, 0, 20), (data.Killed, data.HeadShots, data.score, data.coins, data.target));
    }

    [Fact]
    public void AdRequestIsHandedToTheNativeBridge()
    {
        // Cleared so that the handle looked up below can only come from this request.
        Externs.Requests.Clear();
        AdRequest request = new AdRequest
        {
            Keywords = new List<string> { "sniper", "hunt" },
            TestDevices = new List<string> { "device1" },
            Birthday = new DateTime(1990, 4, 2),
            Gender = GoogleMobileAds.Api.Gender.Female,
            Extras = new Dictionary<string, string> { { "color_bg", "000000" } },
        };
        IntPtr handle = Utils.BuildAdRequest(request);
        Externs.Request sent = Externs.Requests[handle];
        Assert.Equal(new[] { "sniper", "hunt" }, sent.Keywords);
        Assert.Equal(new[] { "device1" }, sent.TestDevices);
        Assert.Equal(new DateTime(1990, 4, 2), sent.Birthday);
        Assert.Equal((int)GoogleMobileAds.Api.Gender.Female, sent.Gender);
        // An unset child-directed flag reaches the bridge as null, not false.
        Assert.Null(sent.ChildDirectedTreatment);
        Assert.Equal("000000", sent.Extras["color_bg"]);
        Assert.Equal("unity-3.0.5", sent.RequestAgent);
        Assert.Equal("no fill", new AdFailedToLoadEventArgs { Message = "no fill" }.Message);
    }
}

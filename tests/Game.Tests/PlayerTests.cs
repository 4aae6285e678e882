/*
 * Plays level 1 through Play and checks input, dialogs and scoring by the player's transform, the
 * static flags of FPSInputController and GameManager, saved preferences and drawn labels. Aiming
 * is done by dragging, with the drag length derived from Yaw so that the view turns onto a chosen
 * enemy. Dialog states are often forced by setting a static flag or field and stepping one frame;
 * buttons are then clicked at the screen points in Play.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Controls, the pause dialog, the in-game store, game over and level cleared.</summary>
public class PlayerTests
{
    /// <summary>
    /// Heading in degrees from +z toward +x: a target straight along +x gives 90, one along +z
    /// gives 0.
    /// </summary>
    static float Yaw(Vector3 from, Vector3 to) { return (float)(Math.Atan2(to.x - from.x, to.z - from.z) * 180 / Math.PI); }

    [Fact]
    public void ControlsAimJumpShootZoomAndHoldBreath()
    {
        Play.Level(1);
        GameObject player = Play.Player;
        GameObject rat = GameObject.Find("rat1(Clone)");
        // Drag length is 10 pixels per degree of yaw from the player to the first rat.
        Play.Drag(400, 400, Yaw(player.transform.position, rat.transform.position) * 10, 0);
        Assert.Equal(356, player.transform.eulerAngles.y, 0);

        Play.Hold(Play.ShootX, Play.ShootY, 1);
        Play.Frames(1);
        // A destroyed Unity object compares equal to null, so this checks that the rat was
        // destroyed.
        Assert.True(rat == null);
        Assert.Equal(1, Status.targetsKilled);
        // One kill is worth 10 points and, since it was no headshot, leaves headShots at 0.
        Assert.Equal(10, GameManager.MyTotalScore);
        Assert.Equal(0, GameManager.headShots);
        Assert.True(FPSInputController.attack);

        // A hit in the top quarter of the enemy counts a headshot.
        player.GetComponent<FPSController>().SwayDegrees = 0;
        GameObject rat2 = GameObject.Find("rat2(Clone)");
        rat2.transform.position = rat2.transform.position - new Vector3(0, 0.75f, 0);
        // The yaw of the current forward vector is subtracted, since the view no longer faces its
        // start heading.
        Play.Drag(400, 400, (Yaw(player.transform.position, rat2.transform.position) - Yaw(Vector3.zero, player.transform.forward)) * 10, 0);
        Play.Hold(Play.ShootX, Play.ShootY, 60);
        Assert.Equal(2, Status.targetsKilled);
        Assert.Equal(1, GameManager.headShots);

        Engine.PressButton("Jump");
        // Three frames after Jump the player is above 0.1, and 50 more frames bring it back to 0.
        Play.Frames(3);
        Assert.True(player.transform.position.y > 0.1f);
        Play.Frames(50);
        Assert.Equal(0, player.transform.position.y);

        // Zoom toggles once per press, then waits 0.3 s before the next.
        Play.Hold(Play.ZoomX, Play.ZoomY, 10);
        Assert.True(player.GetComponent<GunHanddle>().Zoomed);
        Play.Hold(Play.ZoomX, Play.ZoomY, 10);
        Assert.False(player.GetComponent<GunHanddle>().Zoomed);

        // Sway is restored so that a held breath has drift to stop.
        player.GetComponent<FPSController>().SwayDegrees = 0.3f;
        Play.Hold(Play.BreathX, Play.BreathY, 5);
        Quaternion held = player.transform.rotation;
        Play.Hold(Play.BreathX, Play.BreathY, 20);
        // While breath is held the rotation stays exactly still; 20 frames after release it moves
        // again.
        Assert.Equal(held, player.transform.rotation);
        Play.Frames(20);
        Assert.NotEqual(held.x, player.transform.rotation.x);
    }

    [Fact]
    public void PauseDialogResumesRestartsOpensStoreAndMenu()
    {
        Play.Level(1);
        Play.Key(KeyCode.Escape);
        Assert.True(FPSInputController.GamePauseDialog && Play.Drew("resumeOff"));
        Assert.Equal(0, Time.timeScale);
        // Opening the pause dialog also records an interstitial request in AdsManager.
        Assert.Contains("Unity interstitial", AdsManager.Instance.Requested);
        Play.Click(Play.ResumeX, Play.ResumeY);
        Assert.False(FPSInputController.GamePauseDialog);
        Assert.Equal(1, Time.timeScale);

        Play.Click(Play.PauseX, Play.PauseY);
        Assert.True(FPSInputController.GamePauseDialog);
        // Escape also closes a dialog opened by the pause button, restoring timeScale 1.
        Play.Key(KeyCode.Escape);
        Assert.False(FPSInputController.GamePauseDialog);
        Assert.Equal(1, Time.timeScale);

        Play.Key(KeyCode.Escape);
        Play.Click(Play.StoreX, Play.StoreY);
        Play.Frames(1);
        Assert.True(Play.Drew("storeDialog") && !Play.Drew("resumeOff"));

        Play.Level(1);
        Play.Key(KeyCode.Escape);
        GameManager.Health = 50;
        Play.Click(Play.RestartX, Play.RestartY);
        Assert.True(Play.Event("scene loaded: GamePlay") && GameManager.Health == 100);

        Engine.Events.Clear();
        Play.Key(KeyCode.Escape);
        Play.Click(Play.MenuX, Play.MenuY);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    static void OpenStore(int score)
    {
        // The in-game store reads points from SCORE, not from the menu's Score1.
        Play.Level(1, ("SCORE", score));
        Play.Key(KeyCode.Escape);
        Play.Click(Play.StoreX, Play.StoreY);
        Play.Frames(1);
    }

    [Fact]
    public void InGameStoreEquipsAndBackAppliesGun()
    {
        OpenStore(300);
        Play.Click(Play.Gun2X, Play.EquipY);
        Play.Frames(1);
        Assert.True(Play.Shows("Success!! Airsoft sniper Equiped."));
        Play.Click(Play.StoreBackX, Play.StoreBackY);
        Play.Frames(1);
        Assert.Equal(1, Play.Player.GetComponent<GunHanddle>().CurrentGun);
        Assert.True(FPSInputController.GamePauseDialog && Play.Drew("resumeOff"));
    }

    [Fact]
    public void InGameStoreNeeds250And500Points()
    {
        // Same 249, 250, 499 and 500 rows as the menu test, run against the in-game store's
        // buttons.
        foreach (var (score, airsoft, dragunov) in new[] { (249, false, false), (250, true, false), (499, true, false), (500, true, true) })
        {
            OpenStore(score);
            Play.Click(Play.Gun2X, Play.EquipY);
            Play.Frames(1);
            Assert.True(Play.Shows(airsoft ? "Success!! Airsoft sniper Equiped." : "Failed!! You need 250 Points to Buy."));
            Play.Click(Play.Gun3X, Play.EquipY);
            Play.Frames(1);
            Assert.True(Play.Shows(dragunov ? "Success!! Dragnov niper Equiped." : "Failed!! You need 500 Points to Use."));
            Assert.Equal(dragunov ? 2 : airsoft ? 1 : -1, PlayerPrefs.GetInt("GUN", -1));
            Play.Click(Play.Gun1X, Play.EquipY);
            Assert.Equal(0, PlayerPrefs.GetInt("GUN", -1));
        }
    }

    [Fact]
    public void GameOverShowsStatsRaisesScoresAndReplaysOrGoesToMenu()
    {
        Play.Level(1);
        Status.targetsKilled = 2;
        GameManager.MyTotalScore = 20;
        // Health below zero ends the game on the next frame.
        GameManager.Health = -1;
        Play.Frames(1);
        Assert.True(Play.Drew("levelFailedDialog"));
        Assert.Equal("Enemies Killed : 2", Play.Label("Enemies Killed"));
        Assert.Equal("No of Enemies : 4", Play.Label("No of Enemies"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Heyzap interstitial", AdsManager.Instance.Requested);
        // The run's score of 20 is saved to both SCORE and Score1, which start empty.
        Assert.Equal(20, PlayerPrefs.GetInt("SCORE"));
        Assert.Equal(20, PlayerPrefs.GetInt("Score1"));

        Play.Click(Play.ReplayX, Play.ReplayY);
        Assert.True(Play.Event("scene loaded: GamePlay"));
        Assert.False(FPSInputController.GameOverDialog);
        Assert.Equal(100, GameManager.Health);

        Play.Frames(1);
        // The flag is set by hand to reopen the dialog on the reloaded level.
        FPSInputController.GameOverDialog = true;
        Play.Frames(1);
        // In the game-over dialog, the button at the Next point leads to the menu scene.
        Play.Click(Play.NextX, Play.NextY);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LevelClearedUnlocksNextShowsStatsAndNextReturnsToLevelView()
    {
        Play.Level(1);
        GameManager.Health = 72;
        GameManager.headShots = 1;
        FPSInputController.LevelClearedDialog = true;
        Play.Frames(1);
        Assert.True(Play.Drew("levelClearDialog"));
        // Clearing level 1 stores 2 under Level2, the key the menu's level view reads.
        Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
        Assert.Equal("HeadShots          : 1", Play.Label("HeadShots"));
        // At health 72 the band gives +25, and the single headshot raises it to +30.
        Assert.Equal("Health Added    : +30", Play.Label("Health Added"));

        Play.Click(Play.NextX, Play.NextY);
        // Next adds 40, the score band for health 72, and refills health to 100.
        Assert.Equal(40, GameManager.TotalScore);
        Assert.Equal(100, GameManager.Health);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Play.Frames(1);
        // Back in MainMenu the level view opens with level 2 unlocked.
        Assert.True(Play.Shows("Level 2"));

        Play.Level(1);
        FPSInputController.LevelClearedDialog = true;
        Play.Frames(1);
        Play.Click(Play.ReplayX, Play.ReplayY);
        Assert.True(Play.Event("scene loaded: GamePlay") && !FPSInputController.LevelClearedDialog);
        FPSInputController.LevelClearedDialog = true;
        Play.Frames(1);
        Play.Click(Play.ClearedMenuX, Play.ClearedMenuY);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LevelClearedScoreAndHealthBonusBands()
    {
        // Health lost per target (target 4) picks the score; the score band and headshots the bonus.
        foreach (var (health, score, bonus) in new[] { (100, 100, 50), (96, 90, 50), (88, 80, 40), (80, 60, 30), (72, 40, 25), (56, 20, 20) })
        {
            // Worked rows: health 88 loses 12 over 4 targets, 3 each, and scores 80 with +40;
            // health 72 loses 7 each and scores 40 with +25; health 56 loses 11 each and scores 20
            // with +20.
            Play.Level(1);
            GameManager.Health = health;
            FPSInputController.LevelClearedDialog = true;
            Play.Frames(1);
            Assert.Equal("Health Added    : +" + bonus, Play.Label("Health Added"));
            Play.Click(Play.NextX, Play.NextY);
            Assert.Equal(score, GameManager.TotalScore);
        }
    }
}

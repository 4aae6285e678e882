/*
 * Drives the main menu scene through Play and checks each screen by what it drew, the preferences
 * it wrote and the events Engine recorded. Each test starts from Play.Menu, which resets all
 * shared state, so the tests don't depend on each other's order. Buttons are hit at fixed screen
 * points, level cells at a computed grid point, and the uGUI store buttons by sending their method
 * names to every behaviour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, exit prompt, weapon unlocks, game links and level view.</summary>
public class MenuTests
{
    /// <summary>
    /// Screen points of the menu buttons and of the exit prompt, whose Yes and No share PromptY.
    /// </summary>
    const float PlayX = 298, PlayY = 384, MoreAppsX = 600, MoreAppsY = 324, StoreX = 600, StoreY = 457, SoundX = 269, SoundY = 562, YesX = 448, NoX = 832, PromptY = 525;

    /// <summary>
    /// Returns null when no object has that name, which lets a test check that a message object has
    /// been destroyed.
    /// </summary>
    static Text Text(string name) { return GameObject.Find(name)?.GetComponent<Text>(); }
    /// <summary>
    /// Level cells form rows of five, 217.6 apart: level 3 gives 224 + 2 * 217.6 = 659.2, and level
    /// 6 wraps back to 224.
    /// </summary>
    static float LevelX(int level) { return 224 + ((level - 1) % 5) * 217.6f; }
    static float LevelY(int level) { return level <= 5 ? 281 : 461; }

    [Fact]
    public void MainMenuShowsScoreTogglesSoundOpensMoreAppsAndStore()
    {
        Play.Menu(("Score1", 120));
        Assert.Equal("120", Text("ScoreText").text);
        Assert.True(Play.Drew("play") && Play.Drew("more apps") && Play.Drew("store"));

        Play.Click(SoundX, SoundY);
        // Muting both pauses the listener and stores 0 under SOUND; the default of 1 makes a
        // missing key fail the check.
        Assert.True(AudioListener.pause && PlayerPrefs.GetInt("SOUND", 1) == 0);
        Play.Click(SoundX, SoundY);
        Assert.False(AudioListener.pause);

        Play.Click(MoreAppsX, MoreAppsY);
        Assert.True(Play.Event("opened URL: https://play.google.com/store/apps/developer?id=ExampleDeveloper"));

        Play.Click(StoreX, StoreY);
        Play.Frames(1);
        Assert.False(Play.Drew("play"));
        Play.Key(KeyCode.Escape);
        Assert.True(Play.Drew("play"));
    }

    [Fact]
    public void ExitPromptOpensOnEscapeNoClosesYesQuits()
    {
        Play.Menu();
        Play.Key(KeyCode.Escape);
        Assert.True(Play.Drew("yes") && Play.Drew("no"));
        Assert.False(Play.Drew("play"));

        Play.Click(NoX, PromptY);
        Play.Frames(1);
        Assert.False(Play.Drew("yes"));
        Assert.True(Play.Drew("play"));

        Play.Key(KeyCode.Escape);
        Play.Click(YesX, PromptY);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MenuEquipSavesGunAndHidesMessageAfterThreeSeconds()
    {
        Play.Menu(("Score1", 600), ("GUN", 2));
        Play.Send("FreeButton");
        Assert.Equal("Success!! M57A sniper Equiped.", Text("PurchaseText3").text);
        Assert.Equal(0, PlayerPrefs.GetInt("GUN"));

        Play.Send("Equip");
        Assert.Equal("Success!! Dragnov niper Equiped.", Text("PurchaseText2").text);
        Assert.Equal(2, PlayerPrefs.GetInt("GUN"));
        // The message is still there after 140 more frames and gone by 150.
        Play.Frames(140);
        Assert.NotNull(Text("PurchaseText2"));
        Play.Frames(10);
        Assert.Null(Text("PurchaseText2"));
    }

    [Fact]
    public void MenuUnlocksNeed250And500Points()
    {
        // Each row is a score and whether each of the two guns should unlock; 249 and 499 sit just
        // under the 250 and 500 thresholds.
        foreach (var (score, airsoft, dragunov) in new[] { (249, false, false), (250, true, false), (499, true, false), (500, true, true) })
        {
            Play.Menu(("Score1", score));
            Play.Send("ShowStoreWindow");
            Assert.Equal(airsoft ? "Success!! Airsoft sniper Equiped." : "Failed!! You need 250 Points to Buy.", Text("PurchaseText").text);
            Assert.Equal(airsoft, PlayerPrefs.GetInt("GUN", -1) == 1);
            Play.Send("Equip");
            Assert.Equal(dragunov ? "Success!! Dragnov niper Equiped." : "Failed!! You need 500 Points to Use.", Text("PurchaseText2").text);
            // With no GUN key the default -1 is read, so a failed row shows that nothing was
            // saved.
            Assert.Equal(dragunov ? 2 : airsoft ? 1 : -1, PlayerPrefs.GetInt("GUN", -1));
        }
    }

    [Fact]
    public void GameLinksOpenTheTwoStorePages()
    {
        Play.Menu();
        Play.Send("quitt_Game_link");
        Play.Send("quit_Game_link");
        Assert.True(Play.Event("details?id=com.example.gameone"));
        Assert.True(Play.Event("details?id=com.example.gametwo"));
    }

    [Fact]
    public void PlayOpensLevelViewResetsRunAndStartsLevelOne()
    {
        Play.Menu();
        GameManager.Health = 40;
        GameManager.MyTotalScore = 70;
        // Play resets the run at once: health back to 100 and total score to 0, before the level
        // view is drawn.
        Play.Click(PlayX, PlayY);
        Assert.Equal(100, GameManager.Health);
        Assert.Equal(0, GameManager.MyTotalScore);
        Play.Frames(1);
        Assert.True(Play.Shows("Level 1"));
        // With only level 1 open, nine cells draw Locked.
        Assert.Equal(9, Engine.Drawn.Count(d => d.Text == "Locked"));
        Assert.False(Play.Drew("play"));

        Play.Key(KeyCode.Escape);
        Assert.False(LevelScene.showLevelScene);
        Play.Click(PlayX, PlayY);
        Play.Click(LevelX(1), LevelY(1));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(1, LevelScene.currentScene);
    }

    [Fact]
    public void LevelOpensOnceItsKeyIsSavedAndLockedOneRefuses()
    {
        // Saving Level3 opens level 3 alone; level 2 stays locked even though it is lower.
        Play.Menu(("Level3", 3));
        Play.Click(PlayX, PlayY);
        Play.Frames(1);
        Assert.True(Play.Shows("Level 3"));
        Assert.False(Play.Shows("Level 2"));

        Play.Click(LevelX(2), LevelY(2));
        Play.Frames(1);
        // A locked cell loads nothing: the scene name stays Loading and the level view stays up.
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.True(LevelScene.showLevelScene);

        Play.Click(LevelX(3), LevelY(3));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(3, LevelScene.currentScene);
    }
}

/*
 * Shared driver for all tests: it resets the engine, the saved preferences and the game's static
 * fields, then loads a scene and steps frames while checking that Engine logged no errors. Input
 * helpers end by stepping frames, so asserts right after them see the game's reaction; query
 * helpers read what Engine drew or logged. Because all of this state is static, test
 * parallelization is switched off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.iOS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes through the engine stand-in's host class, as the example
/// does, after resetting the preferences and the game's static state.</summary>
static class Play
{
    /// <summary>
    /// Points PlayerPrefs at one temp file before any member of Play runs.
    /// </summary>
    static Play() { Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt")); }

    public static void Reset(params (string key, int value)[] prefs)
    {
        // Preferences are cleared before the given pairs are written, and Scenes.Register runs
        // last, after every static field is back to its default.
        Engine.Reset();
        Engine.ClearPrefs();
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        GameManager.resetData();
        Status.targetsKilled = 0;
        LevelScene.currentScene = 1;
        LevelScene.showLevelScene = false;
        FPSInputController.GameOverDialog = FPSInputController.GamePauseDialog = FPSInputController.LevelClearedDialog = false;
        FPSInputController.attack = FPSInputController.ispanellogic = false;
        // Both target counters start at 4, the level 1 count the tests rely on.
        SceneManager.targetToBeKilled = GameInner.targetToBeKilled = 4;
        AdsManager.Instance.Requested.Clear();
        Externs.Requests.Clear();
        Scenes.Register();
    }

    public static void Menu(params (string key, int value)[] prefs)
    {
        Reset(prefs);
        Engine.LoadScene(0);
        Frames(1);
    }

    public static void Level(int level, params (string key, int value)[] prefs)
    {
        Reset(prefs);
        LevelScene.currentScene = level;
        // currentScene is set before loading scene 2 so the level starts as that level.
        Engine.LoadScene(2);
        Frames(1);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.StepFrame();
        // Any error logged during these frames fails the calling test.
        Assert.Empty(Engine.Errors);
    }

    public static void Click(float x, float y) { Engine.Click(x, y); Frames(1); }
    public static void Key(KeyCode key) { Engine.PressKey(key); Frames(1); }
    /// <summary>
    /// Releases without stepping a further frame; callers step one when they need it.
    /// </summary>
    public static void Hold(float x, float y, int frames) { Engine.Pointer(x, y, true); Frames(frames); Engine.Pointer(x, y, false); }
    /// <summary>
    /// Press, move and release each get their own frame, three in all.
    /// </summary>
    public static void Drag(float x, float y, float dx, float dy)
    {
        Engine.Pointer(x, y, true); Frames(1);
        Engine.Pointer(x + dx, y + dy, true); Frames(1);
        Engine.Pointer(x + dx, y + dy, false); Frames(1);
    }
    public static void Send(string method)
    {
        // The method is offered to every behaviour on every object, so whichever component defines
        // it runs.
        foreach (GameObject o in Engine.Objects)
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) Engine.Send(b, method);
        Frames(1);
    }

    public static bool Drew(string texture) { return Engine.Drawn.Any(d => d.Texture == texture); }
    public static bool Shows(string text) { return Engine.Drawn.Any(d => d.Text == text); }
    /// <summary>
    /// First drawn text starting with the prefix, or null if there is none.
    /// </summary>
    public static string Label(string start) { return Engine.Drawn.Where(d => d.Text != null && d.Text.StartsWith(start)).Select(d => d.Text).FirstOrDefault(); }
    /// <summary>
    /// Matches by substring, so a test may pass part of a URL or scene name.
    /// </summary>
    public static bool Event(string text) { return Engine.Events.Any(e => e.Contains(text)); }

    public static GameObject[] Enemies()
    {
        return Engine.Objects.Where(o => o.GetComponent<EnemyAISoldiers>() != null || o.GetComponent<Enemy_AI_Wildlife>() != null).ToArray();
    }
    public static GameObject Player { get { return GameObject.Find("Player"); } }

    // Screen points of the example's scenes (1280x720).
    public const float ShootX = 1100, ShootY = 600, ZoomX = 1190, ZoomY = 450, BreathX = 100, BreathY = 650;
    public const float PauseX = 1210, PauseY = 250, ResumeX = 370, ResumeY = 395, MenuX = 640, MenuY = 395, StoreX = 640, StoreY = 502, RestartX = 908, RestartY = 395;
    public const float NextX = 904, NextY = 496, ReplayX = 376, ReplayY = 496, ClearedMenuX = 636, ClearedMenuY = 496;
    public const float EquipY = 510, Gun1X = 394, Gun2X = 645, Gun3X = 886, StoreBackX = 1025, StoreBackY = 112;
}

/*
 * Builds each scene's objects in code when Engine loads it. Register's order fixes the build
 * indices 0 Loading, 1 MainMenu and 2 GamePlay, so it must run before any LoadScene. The menu is
 * one object holding the menu script, with named textures on its button styles and a new object
 * for each Text, plus the level view. Gameplay places the player, waypoints and enemy prefabs,
 * then a SceneManager holding ten disabled level scripts that reflection fills with spawn points
 * and prefabs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as Unity would load them from scene files: 0 "Loading" and
/// 1 "MainMenu" (both the menu) and 2 "GamePlay". The example and the tests register them here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Soldiers receive this as the mask 1 &lt;&lt; 8 = 256.
    /// </summary>
    public const int PlayerLayer = 8;
    /// <summary>
    /// GunHanddle's raycast skips layer 2, so trigger waypoints never stop a shot.
    /// </summary>
    const int IgnoreRaycastLayer = 2;

    public static void Register()
    {
        Engine.RegisterScene("Loading", BuildMenu);
        Engine.RegisterScene("MainMenu", BuildMenu);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
    }

    static Texture2D Named(string name) { return new Texture2D { name = name }; }

    public static void BuildMenu()
    {
        GameObject menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>();
        MainMenuScript2 script = menu.AddComponent<MainMenuScript2>();
        script.PlayBtnStyle.normal.background = Named("play");
        script.MoreAppsStyle.normal.background = Named("more apps");
        script.HelpBtnStyle.normal.background = Named("store");
        script.SoundBtnStyle.normal.background = Named("sound");
        script.yesButtonStyle.normal.background = Named("yes");
        script.noButtonStyle.normal.background = Named("no");
        // Each Text sits on its own object, so Print lists it under that object's name.
        script.PurchaseText = new GameObject("PurchaseText").AddComponent<Text>();
        script.PurchaseText2 = new GameObject("PurchaseText2").AddComponent<Text>();
        script.PurchaseText3 = new GameObject("PurchaseText3").AddComponent<Text>();
        script.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
        menu.AddComponent<LevelScene>();
    }

    static Transform Point(string name, float x, float z, string tag = "Untagged", bool trigger = false)
    {
        // Points default to the "Untagged" tag and lie on the ground plane at y 0.
        GameObject point = new GameObject(name) { tag = tag };
        point.transform.position = new Vector3(x, 0, z);
        if (trigger)
        {
            // A trigger point gets a 2 by 2 by 2 box on the Ignore Raycast layer.
            point.layer = IgnoreRaycastLayer;
            BoxCollider area = point.AddComponent<BoxCollider>();
            area.size = new Vector3(2, 2, 2);
            area.isTrigger = true;
        }
        return point.transform;
    }

    static GameObject Animal(string name)
    {
        // A prefab lies outside the scene and is copied by Instantiate when a level spawns it.
        GameObject animal = Engine.Prefab(name);
        animal.AddComponent<Animation>().Play("walk");
        animal.AddComponent<Rigidbody>();
        CapsuleCollider body = animal.AddComponent<CapsuleCollider>();
        body.radius = 1f;
        body.height = 1f;
        animal.AddComponent<Enemy_AI_Wildlife>();
        return animal;
    }

    static GameObject Soldier(int kind, Transform flame)
    {
        GameObject soldier = Engine.Prefab("soldier" + kind);
        soldier.tag = "Enemy" + kind;
        // Soldier 1 starts idle, the others walking.
        soldier.AddComponent<Animation>().Play(kind == 1 ? "IDLE" : "Walking");
        soldier.AddComponent<Rigidbody>();
        soldier.AddComponent<AudioSource>();
        EnemyAISoldiers ai = soldier.AddComponent<EnemyAISoldiers>();
        ai.playerLayer = 1 << PlayerLayer;
        ai.flame = flame;
        ai.PosGo = soldier.transform;
        ai.colliderStand = soldier.AddComponent<CapsuleCollider>();
        ai.colliderSit = soldier.AddComponent<BoxCollider>();
        // The soldier starts standing: the sitting box stays off until the AI switches colliders.
        ai.colliderSit.enabled = false;
        return soldier;
    }

    /// <summary>The player, the level's points and the enemies of all ten levels; SceneManager
    /// turns on the current level's script.</summary>
    public static void BuildGamePlay()
    {
        // Program's Print finds the player by this name.
        GameObject player = new GameObject("Player") { tag = "Player", layer = PlayerLayer };
        player.transform.position = new Vector3(0, 0, -45);
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<AudioSource>();
        player.AddComponent<FPSController>();
        player.AddComponent<GunHanddle>();
        player.AddComponent<FPSInputController>();
        Point("PlayerTarget", 0, -45);

        // Six start points arc in front of the player. Each spawn point sits at 0.8 times its x
        // and 4 further in z, so StartPoint1 at (-20, 5) gives EnemyInstPnt1 at (-16, 9).
        float[] startX = { -20, -12, -4, 4, 12, 20 }, startZ = { 5, 10, 12, 12, 10, 5 };
        Transform[] instPoints = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            Point("StartPoint" + (i + 1), startX[i], startZ[i]);
            instPoints[i] = Point("EnemyInstPnt" + (i + 1), startX[i] * 0.8f, startZ[i] + 4);
        }
        for (int i = 0; i < 5; i++)
        {
            // AttackPoint1 to 5 lie at x -12 to 12 on z 0. point1 to 5, tagged "point", lie at x
            // -24 to 24, at z -15 for the ends and -20 between.
            Point("AttackPoint" + (i + 1), -12 + 6 * i, 0, trigger: true);
            Point("point" + (i + 1), -24 + 12 * i, i == 0 || i == 4 ? -15 : -20, "point", true);
        }
        Point("TurningPoint1", 24, 16, trigger: true);
        Point("TurningPoint2", 24, 4, trigger: true);
        Point("TurningPoint3", 14, 4, trigger: true);

        // All five soldiers share one flame prefab.
        Transform flame = Engine.Prefab("flame").transform;
        GameObject[] soldiers = new GameObject[5];
        for (int i = 0; i < 5; i++)
            soldiers[i] = Soldier(i + 1, flame);
        string[][] animals =
        {
            new[] { "frog2", "frog3", "rat1", "rat2" },
            new[] { "rat1", "frog2", "spider1", "frog3" },
            new[] { "raven", "frog3", "rat2", "spider1" },
            new[] { "spider1", "rat1", "raven", "bat", "bee" },
            new[] { "raven", "bat", "bee", "raven2" },
        };

        GameObject manager = new GameObject("SceneManager");
        manager.AddComponent<SceneManager>();
        for (int level = 1; level <= 10; level++)
        {
            // Each level script is disabled here so that only the one SceneManager turns on runs.
            MonoBehaviour logic = (MonoBehaviour)manager.AddComponent(Type.GetType("Scene" + level + "Logic, Game"));
            logic.enabled = false;
            // All ten scripts share one spawn-point array.
            logic.GetType().GetField("EnemyInstPnt").SetValue(logic, instPoints);
            // The script's own fields set the prefab count: filling stops at the first missing
            // EnemyPrefabN.
            for (int n = 1; logic.GetType().GetField("EnemyPrefab" + n) != null; n++)
            {
                // Levels 1 to 5 get a fresh animal per field from their row. Levels 6 to 10 cycle
                // the shared soldiers, so field 7 gets soldiers[1], soldier2.
                GameObject prefab = level <= 5 ? Animal(animals[level - 1][n - 1]) : soldiers[(n - 1) % 5];
                logic.GetType().GetField("EnemyPrefab" + n).SetValue(logic, prefab.transform);
            }
        }
    }
}

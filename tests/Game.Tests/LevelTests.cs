/*
 * Checks level setup and the HUD. Each test loads a level through Play.Level, steps frames, and
 * then reads SceneManager.targetToBeKilled, saved PlayerPrefs keys, the enemies that Play.Enemies
 * finds and the draw calls recorded in Engine.Drawn. The HUD checks match textures and label text
 * in those draw calls rather than any rendered output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level setup, the level scripts' enemies and the HUD.</summary>
public class LevelTests
{
    /// <summary>
    /// Kill target for each level, indexed by level minus one; for example, level 7 reads
    /// Targets[6] = 25.
    /// </summary>
    static readonly int[] Targets = { 4, 6, 9, 16, 20, 24, 25, 30, 35, 40 };

    [Fact]
    public void LevelSetupTurnsOnItsScriptSetsTargetSavesSceneAndClearsRagdolls()
    {
        Play.Level(7);
        GameObject manager = GameObject.Find("SceneManager");
        // Apart from SceneManager itself, Scene7Logic must be the only enabled behaviour on the
        // manager object.
        Assert.Equal(new[] { "Scene7Logic" }, manager.GetComponents<MonoBehaviour>().Where(m => m.enabled && !(m is SceneManager)).Select(m => m.GetType().Name));
        Assert.Equal(25, SceneManager.targetToBeKilled);
        Assert.Equal(7, PlayerPrefs.GetInt("SCENE"));

        GameObject ragdoll = new GameObject("ragdoll") { tag = "ragdol" };
        manager.GetComponent<SceneManager>().changeScene();
        // Destroy only queues the object, so one frame has to pass before the ragdoll compares
        // equal to null.
        Play.Frames(1);
        Assert.True(ragdoll == null);
    }

    [Fact]
    public void KillTargetsPerLevelAndSavedSceneNeverLowered()
    {
        for (int level = 1; level <= 10; level++)
        {
            // The saved scene is preset to 5, so levels 1 to 4 must leave it at 5, while levels 5
            // to 10 raise it to their own number.
            Play.Level(level, ("SCENE", 5));
            Assert.Equal(Targets[level - 1], SceneManager.targetToBeKilled);
            Assert.Equal(level < 5 ? 5 : level, PlayerPrefs.GetInt("SCENE"));
        }
    }

    [Fact]
    public void LevelSpawnsAtStartPointsAndClearsThreeSecondsAfterTarget()
    {
        Play.Level(1);
        GameObject[] enemies = Play.Enemies();
        Assert.Equal(new[] { "frog2(Clone)", "frog3(Clone)", "rat1(Clone)", "rat2(Clone)" }, enemies.Select(e => e.name));
        Assert.Equal(GameObject.Find("StartPoint1").transform.position, new Vector3(-20, 0, 5));
        Assert.True(enemies.Length == 4 && Vector3.Distance(enemies[2].transform.position, GameObject.Find("StartPoint3").transform.position) < 0.2f);

        Status.targetsKilled = 4;
        // With the kill target of 4 already met, the cleared dialog must still be off after 148
        // frames and on after 152.
        Play.Frames(148);
        Assert.False(FPSInputController.LevelClearedDialog);
        Play.Frames(4);
        Assert.True(FPSInputController.LevelClearedDialog);
    }

    [Fact]
    public void RespawnStopsAtTargetAndAlertGatesLateEnemies()
    {
        Play.Level(2);
        Transform[] inst = Enumerable.Range(1, 6).Select(i => GameObject.Find("EnemyInstPnt" + i).transform).ToArray();
        Object.Destroy(Play.Enemies()[0]);
        // The two frames let the queued destroy run and let the level respond to the lost enemy.
        Play.Frames(2);
        // Two lost in one frame at 5 of the target of 6 are both replaced, passing the target;
        // the next loss is not replaced.
        Object.Destroy(Play.Enemies()[0]);
        Object.Destroy(Play.Enemies()[1]);
        Play.Frames(2);
        Assert.Equal(4, Play.Enemies().Length);
        Object.Destroy(Play.Enemies()[0]);
        Play.Frames(2);
        Assert.Equal(3, Play.Enemies().Length);
        // One of the three remaining enemies must stand within 1 unit of EnemyInstPnt1, which
        // shows a respawn came from there.
        Assert.Contains(Play.Enemies(), e => Vector3.Distance(e.transform.position, inst[0].position) < 1);

        Play.Level(3);
        // Level 3 keeps its 3 enemies until the attack flag is set, and then one more appears
        // within two frames.
        Play.Frames(5);
        Assert.Equal(3, Play.Enemies().Length);
        FPSInputController.attack = true;
        Play.Frames(2);
        Assert.Equal(4, Play.Enemies().Length);
    }

    [Fact]
    public void HudShowsKillsScoreHealthAndButtonsAndSavesScore()
    {
        Play.Level(2);
        GameManager.MyTotalScore = 30;
        Status.targetsKilled = 1;
        Play.Frames(1);
        // "1/6" is one kill over level 2's target of 6 (Targets[1]).
        Assert.True(Play.Shows("1/6") && Play.Shows("30"));
        Assert.True(Play.Drew("PauseOff") && Play.Drew("FireOff") && Play.Drew("ZoomOff") && Play.Drew("barFrame2"));
        Assert.Equal(225, Engine.Drawn.Single(d => d.Texture == "bar").Rect.width, 0);
        Assert.Equal(30, PlayerPrefs.GetInt("Score1"));

        // A lower score leaves the best in "Score1".
        GameManager.MyTotalScore = 10;
        GameManager.Health = 10;
        Play.Frames(1);
        Assert.Equal(30, PlayerPrefs.GetInt("Score1"));
        // At health 10 the bar is 22.5 wide, a tenth of the 225 seen earlier, and it is drawn with
        // the bar4 texture instead of bar.
        Assert.Equal(22.5, Engine.Drawn.Single(d => d.Texture == "bar4").Rect.width, 1);
        Assert.False(Play.Drew("bar"));
    }
}

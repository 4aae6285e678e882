/*
 * Checks enemy behaviour end to end. Each test either loads a level with Play.Level or registers
 * and loads its own scene, steps time with Play.Frames, and then asserts on positions, facing,
 * playing animations and static game state. That state includes GameManager.Health and the
 * FPSInputController flags. Enemies are looked up by their cloned names, such as
 * "soldier1(Clone)", so the tests rely on how each level names its spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The soldiers' and animals' AI.</summary>
public class EnemyTests
{
    [Fact]
    public void SoldiersPatrolByTagThenRunToAttackPointAndFire()
    {
        Play.Level(6);
        Transform idle = GameObject.Find("soldier1(Clone)").transform, walker = GameObject.Find("soldier2(Clone)").transform;
        Vector3 idleStart = idle.position, walkerStart = walker.position;
        // Before the attack flag is set, fifty frames must leave the idle soldier exactly in place
        // while the walker has moved 1.5 along z, compared to one decimal place.
        Play.Frames(50);
        Assert.Equal(idleStart, idle.position);
        Assert.Equal(walkerStart.z + 1.5f, walker.position.z, 1);

        // The static attack flag is what switches the soldiers from patrolling to running at the
        // attack points, so the later asserts depend on it being set here.
        FPSInputController.attack = true;
        Play.Frames(250);
        Assert.True(Vector3.Distance(idle.position, GameObject.Find("AttackPoint1").transform.position) < 2);
        Assert.True(idle.GetComponent<Animation>().IsPlaying("Fire_squat"));
        Assert.True(GameManager.Health < 100);
    }

    [Fact]
    public void SoldierFireHurtsOnlyWhenTheRayReachesThePlayer()
    {
        // The same run is played twice, with the player on Scenes.PlayerLayer and then on layer 0.
        // The stub's Raycast skips any collider whose layer bit is not in the mask, so only the
        // first run may cost health.
        foreach (int layer in new[] { Scenes.PlayerLayer, 0 })
        {
            Play.Level(6);
            Play.Player.layer = layer;
            FPSInputController.attack = true;
            Play.Frames(300);
            Assert.Equal(layer != 0, GameManager.Health < 100);
        }
    }

    [Fact]
    public void AnimalsHeadByLevelAndNameWalkToPlayerAndHaltInDialogs()
    {
        Play.Level(1);
        Play.Frames(1);
        Transform target = GameObject.Find("PlayerTarget").transform;
        Transform frog = GameObject.Find("frog2(Clone)").transform, rat = GameObject.Find("rat1(Clone)").transform;
        string[] points = { "point2", "point3", "point4" };
        // A dot product above 0.999 allows an angle of at most about 2.6 degrees (acos 0.999), so
        // the frog must face one of the three points almost exactly.
        Assert.Contains(points, p => Vector3.Dot((GameObject.Find(p).transform.position - frog.position).normalized, frog.forward) > 0.999f);
        Assert.True(Vector3.Dot((target.position - rat.position).normalized, rat.forward) > 0.999f);

        float distance = Vector3.Distance(rat.position, target.position);
        Play.Frames(10);
        // Ten frames must bring the rat 0.8 closer to the target, which is 0.08 per frame, checked
        // to two decimal places.
        Assert.Equal(distance - 0.8f, Vector3.Distance(rat.position, target.position), 2);

        // With the pause dialog flag raised, ten more frames must leave the rat exactly where it
        // was.
        FPSInputController.GamePauseDialog = true;
        Vector3 paused = rat.position;
        Play.Frames(10);
        Assert.Equal(paused, rat.position);
    }

    [Fact]
    public void AnimalInRangeRaisesGameOverTwoSecondsLater()
    {
        Play.Level(1);
        GameObject rat = GameObject.Find("rat1(Clone)");
        // The rat is placed 4 units along z from the player target, which is close enough for it
        // to attack at once.
        rat.transform.position = GameObject.Find("PlayerTarget").transform.position + new Vector3(0, 0, 4);
        // The game-over flag must still be off after 95 frames while the attack animation plays,
        // and on by frame 105; this brackets the delay the test name gives.
        Play.Frames(95);
        Assert.False(FPSInputController.GameOverDialog);
        Assert.True(rat.GetComponent<Animation>().IsPlaying("attack"));
        Play.Frames(10);
        Assert.True(FPSInputController.GameOverDialog);
    }

    [Fact]
    public void ShuttleTurnsAtItsPointTriggers()
    {
        // The custom scene replaces the level setup with one frog, two frog points and one
        // trigger, so no level script takes part.
        Play.Reset();
        Engine.RegisterScene("Shuttle", () =>
        {
            GameObject frog = new GameObject("frog1");
            frog.AddComponent<Rigidbody>();
            frog.AddComponent<CapsuleCollider>();
            frog.AddComponent<Enemy_AI_Wildlife2>();
            new GameObject("frogPoint1").transform.position = new Vector3(10, 0, 5);
            new GameObject("frogPoint2").transform.position = new Vector3(-10, 0, 0);
            // The frog's capsule counts as a sphere of radius 1 (height 2 over 2) and the 1-unit
            // box as radius 0.5. The frog starts at the origin and carries a Rigidbody, so
            // CheckTriggers fires once it comes within 1.5 of (0, 0, 5), that is, past z = 3.5.
            GameObject end = new GameObject("end") { tag = "point2" };
            end.transform.position = new Vector3(0, 0, 5);
            end.AddComponent<BoxCollider>().isTrigger = true;
        });
        Engine.LoadScene(3);
        Transform frog1 = GameObject.Find("frog1").transform;
        Play.Frames(20);
        Assert.Equal(2, frog1.position.z, 1);
        Play.Frames(30);
        Assert.True(frog1.position.x > 0.5f);
        // A forward x above 0.9 means facing within about 26 degrees of +x, the side where
        // frogPoint1 lies.
        Assert.True(frog1.forward.x > 0.9f);
    }
}

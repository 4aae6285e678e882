/*
 * Places four targets at named scene points when the level starts, then replaces destroyed ones at
 * EnemyInstPnt points until the count of created targets reaches SceneManager.targetToBeKilled.
 * Each frame, Update also compares the shared Status.targetsKilled with that goal. Start resets
 * that counter to 0. Once the two are equal, Update schedules dialogMethod, which sets
 * FPSInputController.LevelClearedDialog three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene2Logic : MonoBehaviour
{ //Targets to be cleared in Scene 2
    public Transform EnemyPrefab1;
    public Transform EnemyPrefab2;
    public Transform EnemyPrefab3;
    public Transform EnemyPrefab4;
    private Transform Enemy1;
    private Transform Enemy2;
    private Transform Enemy3;
    private Transform Enemy4;
    private Transform Enemy5;
    private Transform Enemy6;

    public Transform[] EnemyInstPnt;  //to place initialized objects in array
    private int speed;
    private bool doCreate = true;

    private bool doAction = true; //for level clear dialogue
    private int NoOfEnemies = 4;  //To store number of enemies in scene  

    void Start()
    {//Initializing targets at start points
        Status.targetsKilled = 0;
        // Each named object must exist, since GameObject.Find returns null when none matches and
        // reading .transform then throws; startPoint4 is looked up as StartPoint5.
        Transform startPoint1 = GameObject.Find("StartPoint1").transform;
        Transform startPoint2 = GameObject.Find("StartPoint2").transform;
        Transform startPoint3 = GameObject.Find("StartPoint3").transform;
        Transform startPoint4 = GameObject.Find("StartPoint5").transform;

        Enemy1 = Instantiate(EnemyPrefab1, startPoint1.position, startPoint1.rotation) as Transform;
        Enemy2 = Instantiate(EnemyPrefab2, startPoint2.position, startPoint2.rotation) as Transform;
        Enemy3 = Instantiate(EnemyPrefab3, startPoint3.position, startPoint3.rotation) as Transform;
        Enemy4 = Instantiate(EnemyPrefab4, startPoint4.position, startPoint4.rotation) as Transform;
    }

    void Update()
    {
        if (Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
        {
            // doAction stops this from being rescheduled on every later frame; Invoke finds
            // dialogMethod by its string name, so renaming the method breaks the call without a
            // compile error.
            Invoke("dialogMethod", 3f); //enabling level cleared dialogue   
            doAction = false;
        }

        // This runs after the dialog test, so the kill goal is still watched once spawning has
        // stopped.
        if (NoOfEnemies >= SceneManager.targetToBeKilled)
        {
            return;
        }
        //instantiating for each enemy
        if (Enemy1 == null)
        {
            // A destroyed target compares equal to null under Unity's equality, so it is replaced
            // here with no rotation. Several targets can respawn in one frame, so a count of 5
            // against a goal of 6 can end at 7.
            Enemy1 = Instantiate(EnemyPrefab1, EnemyInstPnt[0].position, Quaternion.identity) as Transform;
            NoOfEnemies++;
        }
        if (Enemy2 == null)
        {
            Enemy2 = Instantiate(EnemyPrefab2, EnemyInstPnt[1].position, Quaternion.identity) as Transform;
            NoOfEnemies++;
        }
        if (Enemy3 == null)
        {
            Enemy3 = Instantiate(EnemyPrefab3, EnemyInstPnt[2].position, Quaternion.identity) as Transform;
            NoOfEnemies++;
        }
        if (Enemy4 == null)
        {
            Enemy4 = Instantiate(EnemyPrefab4, EnemyInstPnt[3].position, Quaternion.identity) as Transform;
            NoOfEnemies++;
        }
    }

    private void dialogMethod()
    {
        FPSInputController.LevelClearedDialog = true;
    }
}

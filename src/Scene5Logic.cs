/*
 * Places four targets at named scene points when the level starts, then replaces destroyed ones at
 * EnemyInstPnt points until the count of created targets reaches SceneManager.targetToBeKilled.
 * Each frame, Update also compares the shared Status.targetsKilled with that goal. Start resets
 * that counter to 0. Once they are equal, Update schedules dialogMethod to set
 * FPSInputController.LevelClearedDialog three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene5Logic : MonoBehaviour
{ //Targets to be cleared in Scene 5
    public Transform EnemyPrefab1;
    public Transform EnemyPrefab2;
    public Transform EnemyPrefab3;
    public Transform EnemyPrefab4;
    private Transform Enemy1;
    private Transform Enemy2;
    private Transform Enemy3;
    private Transform Enemy4;

    public Transform[] EnemyInstPnt;  //to place initialized objects in array
    private int speed;
    private bool doCreate = true;

    private bool doAction = true; //for level clear dialogue
    private int NoOfEnemies = 4; //To store number of enemies in scene  

    void Start()
    {//Initializing targets at start points
     Status.targetsKilled = 0;
        // GameObject.Find returns null for a missing name, so every looked-up object must exist;
        // startPoint4 reads StartPoint5.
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
            // doAction keeps this from being scheduled again on later frames; Invoke calls
            // dialogMethod by its string name.
            Invoke("dialogMethod", 3f); //enabling level cleared dialogue   
            doAction = false;
        }

        // With a goal of 4 or less this returns on every frame, so no target is ever replaced.
        if (NoOfEnemies >= SceneManager.targetToBeKilled)
        {
            return;
        }
        //instantiating for each enemy
        if (Enemy1 == null)
        {
            // Unity treats a destroyed object as equal to null, so each missing target is replaced
            // here with no rotation. EnemyInstPnt needs at least four entries.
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

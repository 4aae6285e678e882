/*
 * Places three targets at named scene points when the level starts and replaces destroyed ones at
 * EnemyInstPnt points until the count of created targets reaches SceneManager.targetToBeKilled.
 * The fourth target appears only while FPSInputController.attack is true. Update also watches the
 * shared Status.targetsKilled, which Start resets to 0. Three seconds after that counter equals
 * the goal, dialogMethod sets FPSInputController.LevelClearedDialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene6Logic : MonoBehaviour
{ //Targets to be cleared in Scene 6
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

	private bool doAction = true;  //for level clear dialogue
    /// <summary>
    /// Starts at 3, matching the three targets Start places.
    /// </summary>
    private int NoOfEnemies = 3;     //To store number of enemies in scene

    void Start()
    {//Initializing targets at start points
        Status.targetsKilled=0;
        // GameObject.Find returns null for a missing name, so all four objects must exist, though
        // only the first three points receive a target.
        Transform startPoint1 = GameObject.Find("StartPoint3").transform;
        Transform startPoint2 = GameObject.Find("StartPoint4").transform;
        Transform startPoint3 = GameObject.Find("StartPoint5").transform;
        Transform startPoint4 = GameObject.Find("StartPoint6").transform;

        Enemy1 = Instantiate(EnemyPrefab1, startPoint1.position, startPoint1.rotation) as Transform;
        Enemy2 = Instantiate(EnemyPrefab2, startPoint2.position, startPoint2.rotation) as Transform;
        Enemy3 = Instantiate(EnemyPrefab3, startPoint3.position, startPoint3.rotation) as Transform;
    }

    void Update()
    {
        if(Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
        {
            // doAction keeps this to one schedule; the call is made by string name.
            Invoke("dialogMethod", 3f); //enabling level cleared dialogue   
            doAction = false;
        }


        if (NoOfEnemies >= SceneManager.targetToBeKilled)
        {
            return;
        }
        //instantiating for each enemy
        if (Enemy1 == null)
        {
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
        // Enemy4 starts null. With a goal of 5, it first appears on the frame attack turns true,
        // taking the count from 3 to 4 if nothing else was replaced.
        if (Enemy4 == null && FPSInputController.attack)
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

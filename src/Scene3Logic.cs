using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Places three targets at start; a fourth appears only after FPSInputController.attack is true,
/// and destroyed targets respawn.
/// </summary>
public class Scene3Logic : MonoBehaviour
{ //Targets to be cleared in Scene 3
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
    /// <summary>
    /// Starts at 3 because Enemy4 is not placed in Start; each spawn adds one.
    /// </summary>
    private int NoOfEnemies = 3; //To store number of enemies in scene  

    void Start()
    {//Initializing targets at start points
        // Reset so that only kills in this level count toward the clear check.
        Status.targetsKilled = 0;
        Transform startPoint3 = GameObject.Find("StartPoint3").transform;
        Transform startPoint4 = GameObject.Find("StartPoint4").transform;
        Transform startPoint5 = GameObject.Find("StartPoint5").transform;
        // startPoint6 is looked up but never used to place a target.
        Transform startPoint6 = GameObject.Find("StartPoint2").transform;

        Enemy1 = Instantiate(EnemyPrefab1, startPoint3.position, startPoint3.rotation) as Transform;
        Enemy2 = Instantiate(EnemyPrefab2, startPoint4.position, startPoint4.rotation) as Transform;
        Enemy3 = Instantiate(EnemyPrefab3, startPoint5.position, startPoint5.rotation) as Transform;
    }

    void Update()
    {
        if (Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
        {
            // Scheduled only once because doAction is cleared right after.
            Invoke("dialogMethod", 3f); //enabling level cleared dialogue   
            doAction = false;
        }



        // Stops all spawning once the count of created targets reaches the kill target.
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
        // Enemy4 starts as null, so it is first created here, on the first frame attack is true.
        if (Enemy4 == null && FPSInputController.attack)
        {
            Enemy4 = Instantiate(EnemyPrefab4, EnemyInstPnt[3].position, Quaternion.identity) as Transform;
            NoOfEnemies++;
        }
    }

    /// <summary>
    /// Invoked by name after 3 seconds; the name must match the Invoke string.
    /// </summary>
    private void dialogMethod()
    {
        FPSInputController.LevelClearedDialog = true;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Places five of six targets at named scene points when the level starts and replaces destroyed
/// ones at EnemyInstPnt points while the count of created targets is below
/// SceneManager.targetToBeKilled. The sixth target is not placed in Start and appears only while
/// FPSInputController.attack is true. Update also watches the shared Status.targetsKilled, which
/// Start resets to 0. Three seconds after that counter equals the goal, dialogMethod sets
/// FPSInputController.LevelClearedDialog.
/// </summary>
public class Scene9Logic : MonoBehaviour
{	//Targets to be cleared in Scene 9
		public Transform EnemyPrefab1;
		public Transform EnemyPrefab2;
		public Transform EnemyPrefab3;
		public Transform EnemyPrefab4;
		public Transform EnemyPrefab5;
		public Transform EnemyPrefab6;
		private Transform Enemy1;
		private Transform Enemy2;
		private Transform Enemy3;
		private Transform Enemy4;
		private Transform Enemy5;
		private Transform Enemy6;
		
		public Transform[] EnemyInstPnt;  //to place initialized objects in array
		private int speed;
		private bool doCreate = true;
    
    private bool doAction = true;  //for level clear dialogue
    /// <summary>
    /// Starts at 5 to count the five targets Start places.
    /// </summary>
    private int NoOfEnemies = 5;    //To store number of enemies in scene

    void Start()
			{//Initializing targets at start points
            Status.targetsKilled=0;
				// Each name must exist in the scene, since GameObject.Find returns null otherwise;
				// startPoint6 is found, but no target is placed there.
				Transform startPoint1 =  GameObject.Find("StartPoint1").transform;
				Transform startPoint2 =  GameObject.Find("StartPoint2").transform;
				Transform startPoint3 =  GameObject.Find("StartPoint3").transform;
				Transform startPoint4 =  GameObject.Find("StartPoint4").transform;
				Transform startPoint5 =  GameObject.Find("StartPoint5").transform;
				Transform startPoint6 =  GameObject.Find("StartPoint6").transform;
				
				Enemy1 = Instantiate(EnemyPrefab1, startPoint1.position, startPoint1.rotation) as Transform;
				Enemy2 = Instantiate(EnemyPrefab2, startPoint2.position, startPoint2.rotation) as Transform;
				Enemy3 = Instantiate(EnemyPrefab3, startPoint3.position, startPoint3.rotation) as Transform;
				Enemy4 = Instantiate(EnemyPrefab4, startPoint4.position, startPoint4.rotation) as Transform;
				Enemy5 = Instantiate(EnemyPrefab5, startPoint5.position, startPoint5.rotation) as Transform;
				
			}
		
		void Update () 
			{
            if (Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
            {
                // doAction limits this to a single schedule, and Invoke finds dialogMethod by its
                // string name.
                Invoke("dialogMethod", 3f); //enabling level cleared dialogue   
                doAction = false;
            }

            // A goal of 5 or less returns here on every frame, so nothing is ever replaced. This
            // check runs after the dialog test, so clearing still works once spawning stops.
            if (NoOfEnemies >= SceneManager.targetToBeKilled)
            {
                return;
            }
            //instantiating for each enemy
            if (Enemy1 == null)
				{
					// Unity treats a destroyed object as equal to null, so a missing target is
					// replaced with no rotation.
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
				if (Enemy5 == null)
				{
					Enemy5 = Instantiate(EnemyPrefab5, EnemyInstPnt[4].position, Quaternion.identity) as Transform;
                NoOfEnemies++;
				}
				if (Enemy6 == null && FPSInputController.attack)
				{
					// Enemy6 starts null, so it first appears when FPSInputController.attack is
					// true under the goal. EnemyInstPnt must hold at least six points for this
					// index.
					Enemy6 = Instantiate(EnemyPrefab6, EnemyInstPnt[5].position, Quaternion.identity) as Transform;
                NoOfEnemies++;
				}
			}

    private void dialogMethod()
    {
        FPSInputController.LevelClearedDialog = true;
    }
}

/*
 * Runs a four-enemy level: Start zeroes Status.targetsKilled and spawns enemies at StartPoint1 to
 * StartPoint4, Update refills destroyed slots from EnemyInstPnt until NoOfEnemies reaches
 * SceneManager.targetToBeKilled, and dialogMethod sets the level-cleared flag three seconds after
 * the kill target is met.
 */
using UnityEngine;

public class Scene1Logic : MonoBehaviour {

	public Transform EnemyPrefab1;
	public Transform EnemyPrefab2;
	public Transform EnemyPrefab3;
	public Transform EnemyPrefab4;
	
	private Transform Enemy1;
	private Transform Enemy2;
	private Transform Enemy3;
	private Transform Enemy4;
	
	/// <summary>
	/// Update reads indices 0 to 3, so at least four entries are needed.
	/// </summary>
	public Transform[] EnemyInstPnt;
	
	private int speed;
	
	private bool doCreate = true;
	private bool doAction = true;
	
	/// <summary>
	/// Starts at 4 for the Start spawns and only grows; if the target is 4 or less, Update never
	/// respawns.
	/// </summary>
	private int NoOfEnemies = 4;

	// Use this for initialization
	void Start () {
	
		Status.targetsKilled = 0;

		
		Transform EnemyInstPnt0 = GameObject.Find("StartPoint1").transform;
		Transform EnemyInstPnt1 = GameObject.Find("StartPoint2").transform;
		Transform EnemyInstPnt2 = GameObject.Find("StartPoint3").transform;
		Transform EnemyInstPnt3 = GameObject.Find("StartPoint4").transform;
		
		Enemy1 = Instantiate(EnemyPrefab1, EnemyInstPnt0.position, EnemyInstPnt0.rotation) as Transform;
		Enemy2 = Instantiate(EnemyPrefab2, EnemyInstPnt1.position, EnemyInstPnt1.rotation) as Transform;
		Enemy3 = Instantiate(EnemyPrefab3, EnemyInstPnt2.position, EnemyInstPnt2.rotation) as Transform;
		Enemy4 = Instantiate(EnemyPrefab4, EnemyInstPnt3.position, EnemyInstPnt3.rotation) as Transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		// doAction keeps the Invoke to one call per scene load.
		if(Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
		{
			Invoke("dialogMethod", 3.0f);
			doAction = false;
		}
		if(NoOfEnemies >= SceneManager.targetToBeKilled)
		{
			return;
		}
		
		// Start placed enemies with the spawn objects' rotations, while respawns use identity
		// rotation at the array points.
		if (Enemy1 == null){ 
		Enemy1 = Instantiate(EnemyPrefab1, EnemyInstPnt[0].position,  Quaternion.identity) as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
		if (Enemy2 == null){
		Enemy2 = Instantiate(EnemyPrefab2, EnemyInstPnt[1].position,  Quaternion.identity)as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
		if (Enemy3 == null){
		Enemy3 = Instantiate(EnemyPrefab3, EnemyInstPnt[2].position,  Quaternion.identity)as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
		if (Enemy4 == null){
		Enemy4 = Instantiate(EnemyPrefab4, EnemyInstPnt[3].position,  Quaternion.identity)as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
	}
	void dialogMethod()
	{
		FPSInputController.LevelClearedDialog = true;
	}
}

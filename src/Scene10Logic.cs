/*
 * Drives a level's enemies: Start zeroes Status.targetsKilled and places enemies at the StartPoint
 * objects found by name, while Update refills each empty slot from EnemyInstPnt until the spawn
 * count reaches SceneManager.targetToBeKilled. Three seconds after kills equal that target,
 * dialogMethod raises FPSInputController.LevelClearedDialog.
 */
using UnityEngine;

/// <summary>
/// Spawns five enemies in Start and respawns each destroyed one until NoOfEnemies reaches the kill
/// target.
/// </summary>
public class Scene10Logic : MonoBehaviour {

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
	
	public Transform[] EnemyInstPnt;
	
	private int speed;
	
	private bool doCreate = true;
	private bool doAction = true;
	
	/// <summary>
	/// Total spawned so far, beginning with the five from Start; it is never decreased.
	/// </summary>
	private int NoOfEnemies = 5;

	// Use this for initialization
	void Start () {
	
		Status.targetsKilled = 0;

		
		Transform EnemyInstPnt0 = GameObject.Find("StartPoint1").transform;
		Transform EnemyInstPnt1 = GameObject.Find("StartPoint2").transform;
		Transform EnemyInstPnt2 = GameObject.Find("StartPoint3").transform;
		Transform EnemyInstPnt3 = GameObject.Find("StartPoint4").transform;
		Transform EnemyInstPnt4 = GameObject.Find("StartPoint5").transform;
		Transform EnemyInstPnt5 = GameObject.Find("StartPoint6").transform;
		
		Enemy1 = Instantiate(EnemyPrefab1, EnemyInstPnt0.position, EnemyInstPnt0.rotation) as Transform;
		Enemy2 = Instantiate(EnemyPrefab2, EnemyInstPnt1.position, EnemyInstPnt1.rotation) as Transform;
		Enemy3 = Instantiate(EnemyPrefab3, EnemyInstPnt2.position, EnemyInstPnt2.rotation) as Transform;
		Enemy4 = Instantiate(EnemyPrefab4, EnemyInstPnt3.position, EnemyInstPnt3.rotation) as Transform;
		Enemy5 = Instantiate(EnemyPrefab5, EnemyInstPnt4.position, EnemyInstPnt4.rotation) as Transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		// doAction limits this to one scheduled call, and the check sits before the early return
		// so it still runs after spawning stops.
		if(Status.targetsKilled == SceneManager.targetToBeKilled && doAction)
		{
			Invoke("dialogMethod", 3.0f);
			doAction = false;
		}
		// Several slots can refill in one frame, so the count may overshoot: with a target of 6
		// and a count of 5, two deaths in the same frame give 7.
		if(NoOfEnemies >= SceneManager.targetToBeKilled)
		{
			return;
		}
		
		// Unity's == reports destroyed objects as null, so a killed enemy's slot refills here,
		// with identity rotation.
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
		if (Enemy5 == null){
		Enemy5 = Instantiate(EnemyPrefab5, EnemyInstPnt[4].position,  Quaternion.identity)as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
		// Slot six stays empty after Start and fills only while FPSInputController.attack is set;
		// EnemyInstPnt needs six entries for it.
		if (Enemy6 == null && FPSInputController.attack){
		Enemy6 = Instantiate(EnemyPrefab6, EnemyInstPnt[5].position,  Quaternion.identity)as Transform;
		NoOfEnemies = NoOfEnemies +1;
		}
	}
	void dialogMethod()
	{
		FPSInputController.LevelClearedDialog = true;
	}
}

/*
 * Sets up a level when this component starts, choosing behaviour by LevelScene.currentScene. It
 * removes leftover ragdolls, records the start time and resets the attack flag before choosing a
 * level. It then disables every other MonoBehaviour on the same object, enables the one
 * SceneNLogic component for that level and sets the shared kill target. For levels 2 to 10 it also
 * raises the saved "SCENE" progress value in PlayerPrefs, so the stored number never drops when an
 * earlier level is replayed.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
	
	/// <summary>
	/// Static, so other scripts read the current level's kill target without a reference to this
	/// component; it stays 4 until changeScene picks another level.
	/// </summary>
	public static int targetToBeKilled = 4;
	
	// Use this for initialization
	
	void Start ()
	{
		changeScene();
	}
	
	public void changeScene ()
	{
		// Runs before any level check, so ragdolls are cleared even when currentScene matches no
		// branch.
		ClearRagdolls();
		
		// Time.time is cast to int, dropping the fraction: 12.8 seconds is stored as 12.
		GameManager.LevelStartTime = (int)Time.time;
		FPSInputController.attack = false;
		
		// A currentScene outside 1 to 10 matches no branch, so scripts stay as they were and
		// targetToBeKilled keeps its previous value.
		if(LevelScene.currentScene == 1)
		{
			// Must come before enabling the level script, because disableScripts also turns off
			// the matching SceneNLogic component.
			disableScripts();
			Scene1Logic newScript = this.gameObject.GetComponent<Scene1Logic> ();
			newScript.enabled = true;
			
			targetToBeKilled = 4;
		}
		else if(LevelScene.currentScene == 2)
		{
			disableScripts();
			Scene2Logic newScript = this.gameObject.GetComponent<Scene2Logic> ();
			newScript.enabled = true;

			// GetInt gives 0 for a missing key, so the first visit always writes. With 5 stored,
			// entering level 3 keeps 5, while entering level 7 stores 7.
			if(PlayerPrefs.GetInt("SCENE") <= 2)
			{
				PlayerPrefs.SetInt("SCENE",2);
			}
			PlayerPrefs.Save();
		
			targetToBeKilled = 6;
		}
		else if(LevelScene.currentScene == 3)
		{
			disableScripts();
			Scene3Logic newScript = this.gameObject.GetComponent<Scene3Logic> ();
			newScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 3)
			{
				PlayerPrefs.SetInt("SCENE",3);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 9;
		}
		else if(LevelScene.currentScene == 4)
		{
			disableScripts();
			Scene4Logic newScript = this.gameObject.GetComponent<Scene4Logic> ();
			newScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 4)
			{
				PlayerPrefs.SetInt("SCENE",4);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 16;
		}
		else if(LevelScene.currentScene == 5)
		{
			disableScripts();
			Scene5Logic newScript = this.gameObject.GetComponent<Scene5Logic> ();
			newScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 5)
			{
				PlayerPrefs.SetInt("SCENE",5);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 20;
		}
		else if(LevelScene.currentScene == 6)
		{
			disableScripts();
			Scene6Logic newScript = this.gameObject.GetComponent<Scene6Logic> ();
			newScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 6)
			{
				PlayerPrefs.SetInt("SCENE",6);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 24;
		}
		else if(LevelScene.currentScene == 7)
		{
			disableScripts();
			Scene7Logic newScript = this.gameObject.GetComponent<Scene7Logic> ();
			newScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 7)
			{
				PlayerPrefs.SetInt("SCENE",7);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 25;
		}
		else if(LevelScene.currentScene == 8)
		{
			disableScripts();
			Scene8Logic newScript = this.gameObject.GetComponent<Scene8Logic> ();
			newScript.enabled = true;
			
			
			if(PlayerPrefs.GetInt("SCENE") <= 8)
			{
				PlayerPrefs.SetInt("SCENE",8);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 30;
		}
		else if(LevelScene.currentScene == 9)
		{
			disableScripts();
			Scene9Logic newScript = this.gameObject.GetComponent<Scene9Logic> ();
			newScript.enabled = true;
			
			
			if(PlayerPrefs.GetInt("SCENE") <= 9)
			{
				PlayerPrefs.SetInt("SCENE",9);
			}
			PlayerPrefs.Save();
			
			targetToBeKilled = 35;
		}
		else if(LevelScene.currentScene == 10)
		{
			disableScripts();
			Scene10Logic newScript = this.gameObject.GetComponent<Scene10Logic> ();
			newScript.enabled = true;
			
			
			// Written unconditionally here, since 10 is the highest level this method handles.
			PlayerPrefs.SetInt("SCENE",10);
			
			PlayerPrefs.Save();
			
			targetToBeKilled = 40;
		}
	}
	
	
	void ClearRagdolls()
	{
		GameObject[] ragdols = GameObject.FindGameObjectsWithTag("ragdol");
		foreach(GameObject ragdol in ragdols)
		{
			Destroy(ragdol);
		}
		
	}
	
	void disableScripts()
	{
		
		MonoBehaviour[] mons = this.gameObject.GetComponents<MonoBehaviour> ();
		
		foreach (MonoBehaviour mon in mons) {
			// Matches by type name string, so any component whose type is named SceneManager stays
			// enabled.
			if(mon.GetType().Name != "SceneManager")
			{
				mon.enabled = false;
			}
		}
	}
	
}

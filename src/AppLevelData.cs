/*
 * Holds one shared, lazily created set of per-level counters, settings and key strings that any
 * script can read or change through Instance. The counters only grow through the Increase and Add
 * methods until ResetData zeroes them, so a caller must reset between levels to avoid carrying
 * totals over.
 */
using UnityEngine;

public class AppLevelData:System.Object{
	/// <summary>
	/// Created on first access to Instance; not guarded for concurrent first access.
	/// </summary>
	private static AppLevelData instance;
	
	private AppLevelData(){}
	
	/// <summary>
	/// Plain string constants; nothing in this class reads or writes storage with them.
	/// </summary>
	public static string FIRST_START_KEY = "firststart";
	public static string GAME_INDEX = "gameindex";
	public static string COINS_KEY = "coins";
	public static string PLAYER_EXISTS_KEY = "player_exists";
	public static string PLAYER_NAME_KEY = "player_name";
	public static string BEST_SCORE_KEY = "best_score";
	public static string GAME_BESTSCORE_KEY = "game_bestscore";
	
	
	public static AppLevelData Instance{
		get{
		if (instance == null) {
			instance = new AppLevelData();
			}
			return instance;
		}
	}
	
	public int Killed;
	public int HeadShots;
	public int Accuracy;
	public int score;
	public int coins;
	public int OverAllTopScore;
	
	
	/// <summary>
	/// Start-up defaults, replaced only by SetTarget and SetTimeDuration or by direct assignment.
	/// </summary>
	public int target = 13;
	public int timeDuration= 70;
	public bool VolumeOn = true;
	public bool ShotPlayed;
	public Vector3 PlayerPos;

	
	public void IncreaseKilled()
	{
		Killed++;
	}
	
	public void IncreaseHeadShots()
	{
		HeadShots++;
	}
	
	public void AddScore(int value)
	{
		score += value;
	}
	
	public void AddCoins(int value)
	{
		coins += value;
	}
	
	public void SetTarget(int value)
	{
		target = value;
	}
	
	public void SetTimeDuration(int value)
	{
		timeDuration = value;
	}
	
	public void SetPlayerPos(Vector3 pos)
	{
		PlayerPos = pos;
	}
	
	/// <summary>
	/// Clears only the five run counters; target, timeDuration, VolumeOn, ShotPlayed,
	/// OverAllTopScore and PlayerPos keep their values.
	/// </summary>
	public void ResetData()
	{
		Killed = 0;
		HeadShots = 0;
		Accuracy = 0;
		score = 0;
		coins = 0;
	}
	
}

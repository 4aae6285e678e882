using UnityEngine;

/// <summary>
/// Static run state shared by the level, enemy and menu scripts. Static, so it survives scene
/// loads; the menu's Play resets it for a new run.
/// </summary>
public static class GameManager
{
	/// <summary>
	/// Whole seconds of Time.time when the level started and when its dialog was shown.
	/// </summary>
	public static int LevelStartTime;
	public static int LevelEndTime;

	public static float Health = 100;

	public static int MyTotalScore;
	public static int TotalScore;
	public static int headShots;

	public static void resetData()
	{
		Health = 100;
		MyTotalScore = 0;
		TotalScore = 0;
		headShots = 0;
	}
}

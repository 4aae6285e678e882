using UnityEngine;

/// <summary>
/// The level view of the menu scene: one button per level. Level 1 is always open and level N
/// once "Level" + N is saved, which the level-cleared dialog writes. Choosing an open level
/// starts the gameplay scene at it.
/// </summary>
public class LevelScene : MonoBehaviour
{
	/// <summary>
	/// The level being played; static so the gameplay scene reads what the menu chose.
	/// </summary>
	public static int currentScene = 1;
	public static bool showLevelScene;

	public GUIStyle LevelBtnStyle;

	void Start()
	{
		// Next on the level-cleared dialog sets ispanellogic and loads the menu, so the next
		// level can be chosen right away.
		if (FPSInputController.ispanellogic)
			showLevelScene = true;
	}

	void OnGUI()
	{
		if (!showLevelScene)
			return;

		int w = Screen.width;
		int h = Screen.height;
		for (int level = 1; level <= 10; level++)
		{
			bool open = level == 1 || PlayerPrefs.HasKey("Level" + level);
			Rect rect = new Rect(0.1f * w + ((level - 1) % 5) * 0.17f * w, 0.3f * h + ((level - 1) / 5) * 0.25f * h, 0.15f * w, 0.18f * h);
			// A locked level's button does nothing.
			if (GUI.Button(rect, open ? "Level " + level : "Locked", LevelBtnStyle) && open)
			{
				currentScene = level;
				showLevelScene = false;
				// Build index 2 is the gameplay scene.
				Application.LoadLevel(2);
			}
		}
	}
}

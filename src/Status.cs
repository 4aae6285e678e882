using UnityEngine;

/// <summary>
/// Kills in the current level: the level scripts reset it, the gun raises it, and the HUD and
/// dialogs read it.
/// </summary>
public static class Status
{
	public static int targetsKilled;
}

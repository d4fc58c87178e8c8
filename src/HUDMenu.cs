using UnityEngine;

/// <summary>
/// What the HUD shows of a point: the foul popup and the game status text.
/// </summary>
public class HUDMenu : MonoBehaviour {

	public static bool foulPop;
	public static string gameStatus = string.Empty;
}

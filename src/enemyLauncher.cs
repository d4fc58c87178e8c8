using UnityEngine;

/// <summary>
/// The opponent's settings and movement flags, set by the match setup, the net and the player's
/// shots.
/// </summary>
public class enemyLauncher : MonoBehaviour {

	public static float aiMinSpeed, aiMaxSpeed, aiSpeed, AIMaxRun;
	public static int AIMinForce, AIMaxForce;
	public static bool isEnemyMove, isEnemyMoveForward, isAIServe;
}

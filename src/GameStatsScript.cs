using UnityEngine;

/// <summary>
/// The finished match's score: the games each side won.
/// </summary>
public class GameStatsScript : MonoBehaviour {

	public static int ownTeamGoals {
		get { return GamePlayManager.player1Wins; }
	}

	public static int otherTeamGoals {
		get { return GamePlayManager.player2Wins; }
	}
}

using UnityEngine;

/// <summary>
/// The game's shared state across scenes: the teams and names of the match, its winner, and the
/// calls that start a match.
/// </summary>
public class ControllerScript : MonoBehaviour {

	public static string team1 = string.Empty;
	public static string team2 = string.Empty;
	public static string player2 = string.Empty;
	public static string winningTeam = string.Empty;
	public static bool matchDraw;

	public static bool isTorunament {
		get { return GamePlayManager.mode == GamePlayManager.Mode.TOURNAMENT; }
	}

	public static bool isSoundOn(){
		return PlayerPrefs.GetInt("SOUND_ON",1) == 1;
	}

	/// <summary>
	/// Every team of the continents 0 to 5 in order; the codes are also the flags' sprite names.
	/// </summary>
	public static string[] getArrayOfTeams(){
		System.Collections.Generic.List<string> teams = new System.Collections.Generic.List<string>();
		for(int i=0;i<6;i++){
			teams.AddRange(LevelSelectionManager.instance.teamsForContinent(i));
		}
		return teams.ToArray();
	}

	public static void LoadGamePlayScene(){
		GamePlayManager.resetAllMatchVariables();
		Application.LoadLevel("GamePlayScene");
	}

	public static void userHasRatedApp(){
		PlayerPrefs.SetInt("APP_RATED",1);
		PlayerPrefs.Save();
	}
}

using UnityEngine;

public class GameConstants {

	/// <summary>
	/// The app's store id, which the rate-us popup opens; set it to the published app's id.
	/// </summary>
	public static string ratepopubUrl = string.Empty;

	public static string getPlayerName(){
		return PlayerPrefs.GetString("PLAYER_NAME",string.Empty);
	}

	public static void recordAMatchComplete(){
		PlayerPrefs.SetInt("MATCHES_COMPLETED",PlayerPrefs.GetInt("MATCHES_COMPLETED",0)+1);
		PlayerPrefs.Save();
	}

	public static void recordAMatchWon(){
		PlayerPrefs.SetInt("MATCHES_WON",PlayerPrefs.GetInt("MATCHES_WON",0)+1);
		PlayerPrefs.Save();
	}
}

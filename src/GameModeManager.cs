/*
 * Holds tournament state as statics: the current match number, a title and difficulty label for
 * match numbers 0 to 3, and the list of opponent teams drawn at random. Quitting clears the list
 * and resets the match number.
 */
using UnityEngine;
using System.Collections;

public class GameModeManager : MonoBehaviour {
			
		public enum GameMode
		{
			QUICK_MATCH, TOURNAMENT, LEAGUE
		}
		
		public static GameMode mode = new GameMode();
		
		public static int tournamentMatchNumber = 0;
		public static int tournamentTotalMatches = 4; 
		public static ArrayList tornamentPlayingTeams = new ArrayList();
		
		//0 = Qualifying, 1 = First Round, 2 = Semi Final, 3 = Final
		public static string tournamentMatchTitle(int matchNumber){		
			// A matchNumber outside 0 to 3 throws IndexOutOfRangeException, and so does the skill
			// lookup below.
			string[] labels = {"Qualifying","First Round","Semi Final","Final"};
			return labels[matchNumber];
		}
	
		public static string tournamentTeamsSkillLevelPercentage(int matchNumber){		
		string[] skillLevels = {"Easy", "Normal", "Normal", "Hard"};
				return skillLevels[matchNumber];
		}
	
		public static void tournamentRandomTeamSelection(){
		 	
			if(tornamentPlayingTeams == null){
				tornamentPlayingTeams = new ArrayList();
			}
		
			string[] totalTeams = ControllerScript.getArrayOfTeams();
			// Draws one of the first nine team indices, because the int overload excludes 9. A
			// team already held or equal to team1 triggers another recursive try, and each
			// accepted team recurses until tournamentTotalMatches teams are held.
			int random = UnityEngine.Random.Range(0,9);
			string team = totalTeams[random];
			if(tornamentPlayingTeams.Contains(team) == false && !team.Equals(ControllerScript.team1)){
				tornamentPlayingTeams.Add(team);
				print(ControllerScript.team1 +" VS "+team);
				if(tornamentPlayingTeams.Count < tournamentTotalMatches){
					tournamentRandomTeamSelection();
				}
			}else{
				tournamentRandomTeamSelection();
			}
		}
	
		public static void tournamentQuitAndResetStaticVariables(){
			tornamentPlayingTeams.Clear();
			tournamentMatchNumber = 0;
		}

}

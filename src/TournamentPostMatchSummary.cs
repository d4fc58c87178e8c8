/*
 * Fills the tournament post-match summary from static match state: player names, set count, total
 * wins, per-set points and the result, and records the match in GameConstants. Player one's win is
 * read from the final shot state. Starter uses it to show a tournament-won result, remove the
 * next-match button, or animate it. The buttons restart, advance or quit the tournament.
 */
using System;
using UnityEngine;

public class TournamentPostMatchSummary : MonoBehaviour {

	public UILabel 		results,sets,p1Name,p2Name,p1TotalWins,p2TotalWins;
	public UILabel[]	p1Points,p2Points;
	public GameObject nextMatchButton;
	private bool isPlayerWonMatch = false;
	// Use this for initialization
	void Start () {

		string playerName = GameConstants.getPlayerName();
		print(playerName.Length);
		// Only the first three characters are shown, e.g. "Player1" becomes "Pla"; names of three
		// or fewer characters stay whole.
		p1Name.text = playerName.Length > 3 ? playerName.Substring(0,3) : playerName;
		p2Name.text = string.Empty+ControllerScript.player2;

		// Each finished match is recorded once, and counted won once below on a win.
		GameConstants.recordAMatchComplete();
		sets.text = "Total Sets: "+GamePlayManager.totalRounds;
		p1TotalWins.text = string.Empty+GamePlayManager.player1Wins;
		p2TotalWins.text = string.Empty+GamePlayManager.player2Wins;
		if(GamePlayManager.shotState == GamePlayManager.ShotState.PLAYER ){
			results.text = "Result: "+p1Name.text+" Win";
		}else{
			results.text = "Result: " + ControllerScript.player2+" Wins";
		}

		// The loop is bounded by player one's set count, so both point-label arrays and
		// p2SetPoints need at least that many entries.
		for(int i=0 ; i<GamePlayManager.p1SetPoints.Count ; i++ ){
			p1Points[i].text = string.Empty+GamePlayManager.p1SetPoints[i];
			p2Points[i].text = string.Empty+GamePlayManager.p2SetPoints[i];
		}

		if(GamePlayManager.shotState == GamePlayManager.ShotState.PLAYER ){
			isPlayerWonMatch = true ;
			GameConstants.recordAMatchWon();
		}
		Starter();
	}
	
	private void Starter(){
		Debug.Log(""+GameModeManager.tournamentMatchNumber+" "+GameModeManager.tournamentTotalMatches);

		// On a win in the final match (number total minus 1, counted from zero), the result set in
		// Start is overwritten with the tournament-won text.
		if( GameModeManager.tournamentMatchNumber == GameModeManager.tournamentTotalMatches-1 && isPlayerWonMatch ){
			results.text = "Result: You won the Tournament" ;
			UnityEngine.Object.Destroy(nextMatchButton);
		}else if(!isPlayerWonMatch){
			UnityEngine.Object.Destroy(nextMatchButton);
		}else{
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",81,"loopType","loop","isLocal",true,"Time",1f));
		}
	}
	
	public void restartButtonClicked(){
		Time.timeScale = 1 ;
		ControllerScript.LoadGamePlayScene();
	}
	
	public void nextMatchButtonClicked(){
		Time.timeScale = 1 ;
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU ;
		// Per-match statistics are cleared before the match number advances.
		GamePlayManager.resetAllMatchVariables();
		GameModeManager.tournamentMatchNumber = GameModeManager.tournamentMatchNumber + 1 ;

		Application.LoadLevel("MainMenuScene");
	}
	
	public void tellFriendButtonClicked(){
		
	}

	public void QuitMatchButtonClicked(){
		Time.timeScale = 1 ;
		GameModeManager.tournamentQuitAndResetStaticVariables();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU ;	
		Application.LoadLevel("MainMenuScene");
	}
}

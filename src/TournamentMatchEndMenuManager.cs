/*
 * Shows a tournament match's end screen. Start reads the teams, winner and score from static game
 * state, fills the labels and flags, and keeps the next-match button only after a win that was not
 * the final match. The buttons restart the match, go on to the next match through the main menu
 * scene, or quit, which asks for confirmation unless this was the last match.
 */
using System;
using UnityEngine;

public class TournamentMatchEndMenuManager : MonoBehaviour {

	public UILabel goalsLabel ;
	public UILabel team1Label,team2Label;
	public UISprite team1Sprite,team2Sprite;
	public GameObject nextMatchButton;
	public UILabel matchSummaryText;
	public UILabel menuTitleLabel;

	private bool isPlayerWonMatch = false;
	
	// Use this for initialization
	void Start () {
		if(ControllerScript.winningTeam.Equals(ControllerScript.team1)){
			isPlayerWonMatch = true ;
		}

		menuTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber) ;

		Debug.Log(""+GameModeManager.tournamentMatchNumber+" "+GameModeManager.tournamentTotalMatches);

		// Match numbers count from zero, so with 5 matches the fifth has number 4 and shows no
		// next button; a loss removes it too.
		if(GameModeManager.tournamentMatchNumber == GameModeManager.tournamentTotalMatches-1 ||  !isPlayerWonMatch){
			UnityEngine.Object.Destroy(nextMatchButton);
		}else{
			// A kept button's first child moves from a local y of 81 back to its place, looping
			// for as long as it exists.
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",81,"loopType","loop","isLocal",true,"Time",1f));
		}

		team1Label.text = ControllerScript.team1; 
		team2Label.text = ControllerScript.team2;

		team1Sprite.spriteName = ControllerScript.team1;
		team2Sprite.spriteName = ControllerScript.team2;

		goalsLabel.text = ""+GameStatsScript.ownTeamGoals+" - "+GameStatsScript.otherTeamGoals;

		dispayStoreItemDialog();
	}

	public void restartButtonClicked(){
		// Unity keeps the time scale across scene loads, so each exit sets it back to 1 before the
		// next scene runs.
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}

	public void nextMatchButtonClicked(){

		Time.timeScale = 1 ;
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU ;
		// The next match is reached by reloading the main menu scene in its versus state, with the
		// match number moved on by one.
		GameModeManager.tournamentMatchNumber = GameModeManager.tournamentMatchNumber + 1 ;
		Application.LoadLevel("MainMenuScene");
	}
	
	public void tellFriendButtonClicked(){
		
	}

	public void QuitMatchButtonClicked(){
		Time.timeScale = 1 ;
		// On the last match there is nothing to continue, so quitting skips the confirmation
		// dialog.
		if(GameModeManager.tournamentMatchNumber + 1 == GameModeManager.tournamentTotalMatches){
			QuitTournament();
			return;
		}
		// The handler is static and held once however often Quit is pressed; OnDestroy removes it
		// so a destroyed menu is not called back.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= 
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogConfirmButtonClicked += 
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "Are you sure you want to quit Tournament?";
		AlertDialogManager.enableCloseButton = true ;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}

	private void dispayStoreItemDialog(){
	}

	private void QuitTournament(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU ;
		GameModeManager.tournamentQuitAndResetStaticVariables();
		Application.LoadLevel("MainMenuScene");
	}

	private void AlertDialogConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		QuitTournament();
	}

	void OnDestroy(){
		Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= 
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}

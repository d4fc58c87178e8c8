/*
 * Pause overlay that freezes time while open and animates its body in with a tween that ignores
 * time scale. Each exit sets time scale back to 1. Ending a tournament match first asks for
 * confirmation through the alert dialog, whose confirm event leads to QuitTournament.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {

	// Use this for initialization
	
	public GameObject pauseBody;
	
	void Start () {
		// Start runs after Awake, so the tween has already begun when time stops, and
		// ignoretimescale keeps it running at scale 0.
		Time.timeScale = 0f;
	}
	
	void Awake(){
		
		iTween.ScaleFrom(pauseBody,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true,"EaseType","easeOutBounce"));
	
	}
	public void ResumeButtonClicked(){
	
		// Destroying the root removes the whole pause prefab.
		Time.timeScale = 1f;
		Destroy(transform.root.gameObject);
	}
	
	public void EndMatchButtonClicked(){

		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			Time.timeScale = 1f;
			Application.LoadLevel("MainMenuScene");
		}else{
			Time.timeScale = 1f;
			// The dialog's confirm calls QuitTournament. The handler is held once however often
			// End Match is pressed, and OnDestroy unsubscribes, so the static event keeps no
			// handler on a destroyed menu.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;

			AlertDialogManager.descriptionText = "Are you sure you want to quit Tournament?";
			AlertDialogManager.enableCloseButton = true;
	  		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	public void RestartButtonClicked(){
		
		Time.timeScale = 1f;
		GamePlayManager.resetAllMatchVariables();
		ControllerScript.LoadGamePlayScene();
	}
	
	public void MoreGamesButtonCLicked(){
		GameObject uiPanel = GameObject.FindGameObjectWithTag("UI");
		if (uiPanel != null)
		{
				AdConstants.currentState = AdConstants.States.OnMoreGames;
		  		uiPanel.GetComponent<AdManager>().ChangeState();
		}

	}

	private void QuitTournament(){
			// Resetting the menu state makes the main menu scene open its main menu rather than
			// the tournament menu.
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			GameModeManager.tournamentQuitAndResetStaticVariables();
			Application.LoadLevel("MainMenuScene");
	}
	
	
	private void AlertDialogConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		QuitTournament();
	}
	
	void OnDestroy(){
		Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}

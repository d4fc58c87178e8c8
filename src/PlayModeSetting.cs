/*
 * Match settings screen that shows the round count, moves a pointer over the chosen difficulty,
 * and starts play. In quick match the player picks the difficulty and each choice is saved through
 * GamePlayManager. In tournament the difficulty is forced from the match number, and the
 * difficulty buttons only show an alert.
 */
using UnityEngine;

public class PlayModeSetting : MonoBehaviour {

	public UISlider Rounds;
	public UISlider TimePerRound;

	public UILabel roundLabel;
	public UILabel timeLabel;

	public GameObject pointer;
	// Use this for initialization
	void Start () {
	
		GamePlayManager.getMode();

		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			if(GamePlayManager.gameDifficulty == GamePlayManager.GameDifficulty.EASY){
				// The x positions -196.97, 0 and 197.96 put the pointer over easy, normal and
				// professional; the same values recur in the button handlers.
				pointer.transform.localPosition = new Vector3(-196.97f,-189f,0f);
			}
			if(GamePlayManager.gameDifficulty == GamePlayManager.GameDifficulty.NORMAL){
				pointer.transform.localPosition = new Vector3(0f,-189f,0f);
			}
			if(GamePlayManager.gameDifficulty == GamePlayManager.GameDifficulty.PROFFESIONAL){
				pointer.transform.localPosition = new Vector3(197.96f,-189f,0f);
			}
		}else if(GamePlayManager.mode == GamePlayManager.Mode.TOURNAMENT){
			
			// Match 0 is easy, matches 1 and 2 are normal, and match 3 is professional, in line
			// with GameModeManager's labels. Any other number keeps the current difficulty and
			// pointer.
			if(GameModeManager.tournamentMatchNumber ==0){
				GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.EASY;
				pointer.transform.localPosition = new Vector3(-196.97f,-189f,0f);
			}
			else if(GameModeManager.tournamentMatchNumber ==1 || GameModeManager.tournamentMatchNumber ==2){
			
				GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.NORMAL;
				pointer.transform.localPosition = new Vector3(0f,-189f,0f);
			}else if(GameModeManager.tournamentMatchNumber ==3){
				
				GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.PROFFESIONAL;
				pointer.transform.localPosition = new Vector3(197.96f,-189f,0f);
			}
	
			GamePlayManager.saveMode();
		}
		
	}
	// Update is called once per frame
	void Update () {
		
		// Refreshed every frame, so changes made by the round buttons show without other wiring.
		roundLabel.text = GamePlayManager.totalRounds.ToString();
		
	}
	
	public void backButtonClicked(){

		
		// Goes back by instantiating the versus menu and destroying this screen's root.
		Instantiate(Resources.Load("Menus/VersusMenu"));
		Destroy(transform.root.gameObject);
	}
	public void PlayButtonClicked(){
	
			GameObject uiPanel = GameObject.FindGameObjectWithTag("UI");
			if (uiPanel != null)
			{
					// Switches ad state to playing when a UI-tagged object exists, then loads the
					// gameplay scene.
					AdConstants.currentState = AdConstants.States.OnPlaying;
					uiPanel.GetComponent<AdManager>().ChangeState();	
			}
	
		ControllerScript.LoadGamePlayScene();
		Destroy(transform.root.gameObject);
	}
	
	public void RoundIncButtonClicked(){
		// Rounds step by two, so from an odd start of 1 the count goes 1, 3, 5. The guards stop at
		// 5 going up and at 1 going down.
		if(GamePlayManager.totalRounds < 5){
			GamePlayManager.totalRounds += 2;
		}
	}
	public void RoundDecButtonClicked(){
		if(GamePlayManager.totalRounds > 1){
			GamePlayManager.totalRounds -= 2;
		}
	}
	
	public void EasyMode(){
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.EASY;
			GamePlayManager.saveMode();
			pointer.transform.localPosition = new Vector3(-196.97f,-189f,0f);
			pointer.SetActive(true);
		}else{
			// With enableCloseButton false the dialog destroys its close button, leaving only the
			// confirm button.
			AlertDialogManager.descriptionText = "Cannot Change in Tournament Mode";
			AlertDialogManager.enableCloseButton = false;
	  		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	public void NormalMode(){
		
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.NORMAL;
			GamePlayManager.saveMode();
			pointer.transform.localPosition = new Vector3(0f,-189f,0f);
			pointer.SetActive(true);
		}else{
			AlertDialogManager.descriptionText = "Cannot Change in Tournament Mode";
			AlertDialogManager.enableCloseButton = false;
	  		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	public void ProfessionalMode(){
	
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.PROFFESIONAL;
			GamePlayManager.saveMode();
			pointer.transform.localPosition = new Vector3(197.96f,-189f,0f);
			pointer.SetActive(true);
		}else{
			AlertDialogManager.descriptionText = "Cannot Change in Tournament Mode";
			AlertDialogManager.enableCloseButton = false;
	  		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
}

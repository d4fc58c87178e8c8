/*
 * Drives the versus screen shown before a match. In quick-match mode, Awake hides the next button
 * and rolls a random opponent team, flashing 30 picks before committing the last one to
 * ControllerScript.team2. In tournament mode the opponent team is already set, and only a random
 * three-letter opponent name is made. The buttons reopen the previous menu for the current mode or
 * go on to name entry or play settings, destroying this menu's root each time.
 */
using UnityEngine;
using System ;

public class VersusMenuListener : MonoBehaviour {

	public UILabel team1Name,team2Name;
	public UISprite team1Flag,team2Flag ;
	private int randonmAnimationCount = 0 ;
	public AudioClip swipeSound;
	public GameObject nextButton ;

	void Awake () {
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			nextButton.SetActive(false);
			selectRandomnTeamForQuickMatch();
		}else if(GamePlayManager.mode == GamePlayManager.Mode.TOURNAMENT){
			team2Name.text = ControllerScript.team2;
			team2Flag.spriteName = ControllerScript.team2;
			randomPlayerMaker();
		}
		team1Name.text = ControllerScript.team1;
		team1Flag.spriteName = ControllerScript.team1 ;
	}

	public void backButtonClicked(){
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		}else if(GamePlayManager.mode == GamePlayManager.Mode.TOURNAMENT){
			Instantiate(Resources.Load("Menus/TorunamentLevelsMenu"));
		}else if(GamePlayManager.mode == GamePlayManager.Mode.LEAGUE){
			Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
		}
		Destroy(transform.root.gameObject);
	}
	public void startMatchButtonClicked(){
		GamePlayManager.prevMenu = "versus";
		// An empty stored player name sends the user to the name editor before play settings.
		if(GameConstants.getPlayerName() == string.Empty){
			Instantiate(Resources.Load("Menus/EditUser"));
			Destroy(transform.root.gameObject);
			return;
		}
		Instantiate(Resources.Load("Menus/PlayModeSettings"));
		Destroy(transform.root.gameObject);
	}

	private void randomPlayerMaker(){
		int[] charAsciiCode = {0,1,2} ;
		for(int i =0 ; i < 3 ; i++){
			charAsciiCode[i] = UnityEngine.Random.Range(65,91);
		}
		// Name is three random letters from A to Z (65 to 90, upper bound exclusive).
		ControllerScript.player2 = Convert.ToChar(charAsciiCode[0])+""+Convert.ToChar(charAsciiCode[1])+""+Convert.ToChar(charAsciiCode[2]);
	}

	private void selectRandomnTeamForQuickMatch(){
		// Each call is one roll and the counter stops at 30, so the 30 Invoke delays add up to
		// about 30 × 0.08 = 2.4 seconds.
		if(randonmAnimationCount < 30){
			string[] arrayOfTeams = ControllerScript.getArrayOfTeams();
			int randomnIndex = UnityEngine.Random.Range(0,arrayOfTeams.Length);
			string team = arrayOfTeams[randomnIndex];
			// A pick equal to the player's team is retried at once without counting, so the
			// opponent never equals team1.
			if(team.Equals(ControllerScript.team1)){
				selectRandomnTeamForQuickMatch();
				return;
			}
			randonmAnimationCount ++ ;
			team2Flag.spriteName = team ;
			team2Name.text = team ;
			team2Flag.transform.localScale = Vector3.zero;
			iTween.ScaleTo(team2Flag.gameObject,iTween.Hash("x",1,"y",1,"z",1,
			                                               "Time",0.05f));
			GetComponent<AudioSource>().PlayOneShot(swipeSound);
			Invoke("selectRandomnTeamForQuickMatch",0.08f);
		}else{
			nextButton.SetActive(true);
			// The team is committed from the flag's sprite name, which holds the last displayed
			// pick.
			ControllerScript.team2 = team2Flag.spriteName;
			randomPlayerMaker();
			iTween.ScaleFrom(team2Name.gameObject,iTween.Hash("x",2,"y",2,"z",2,
			                                               "Time",1,"EaseType","easeOutBounce"));
		}
	}
}

/*
 * Attached to several summary-screen objects, this script branches on the object's name. Logos
 * take the winning or losing team's sprite, and the win/loss and draw banners remove whichever
 * does not apply. In a tournament, button labels switch to next match and quit. Clicking a button
 * restores time scale and loads the next scene.
 */
using UnityEngine;

public class MatchSummaryMenuListener : MonoBehaviour {


	void Awake(){
		
		// The name checks are independent ifs, so an object that matches none of these names is
		// left unchanged.
		if(this.gameObject.name == "WonLogo"){
			if(ControllerScript.winningTeam == ControllerScript.team1){
				gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team1;
			}else{
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team2;
			}
			// A draw overrides the winner check, showing team1 here and team2 on the lost logo.
			if(ControllerScript.matchDraw){
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team1;
			}
		}
		
		if(this.gameObject.name == "LostLogo"){
			if(ControllerScript.winningTeam == ControllerScript.team1){
				gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2;
			}else{
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team1;
			}
			if(ControllerScript.matchDraw){
				gameObject.GetComponent<UISprite> ().spriteName = ControllerScript.team2;
			}
		}
		
		if(this.gameObject.name == "WonOrLost"){
		    if(ControllerScript.matchDraw){
				Destroy(gameObject);
			}	
		}
		
		if(this.gameObject.name == "MatchDraw"){
		    if(ControllerScript.matchDraw == false){
				Destroy(gameObject);
			}
		}

	}
	// Use this for initialization
	void Start () {
	
		if(gameObject.name == "TournamentSubTitle"){
			if(TorunametManagerScript.instance){
				Debug.Log("Exists");
			}else{
				Debug.Log("Instance is null");
			}
			// The subtitle object is kept but made fully transparent.
			gameObject.GetComponent<UISprite>().alpha = 0f;
			
		}
		
		// A tournament win (not a draw) before progress step 3 turns Rematch into Next Match, as
		// OnClick does. TorunametManagerScript.instance must exist here.
		if(gameObject.name == "RematchLabel" && ControllerScript.isTorunament && ControllerScript.winningTeam.Equals(ControllerScript.team1) && !ControllerScript.matchDraw && TorunametManagerScript.instance.tournamentProgressStatus != 3){
			gameObject.GetComponent<UISprite>().spriteName = "nextMatchButtonTitle";
		}
		
		if(gameObject.name == "MainMenuButtonLabel" && ControllerScript.isTorunament){
			gameObject.GetComponent<UISprite>().spriteName = "quitTournament";
		}
		
		if(this.gameObject.name == "LostLogo"){
			// The lost logo's Start freezes the game behind the summary, and OnClick sets time
			// scale back to 1 before any scene load.
			Time.timeScale = 0f;
		}

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		Time.timeScale = 1f;
		if(gameObject.name.Equals("MainMenuButton")){
				Application.LoadLevel("MainMenuScene");
		}else if(gameObject.name.Equals("RematchButton")){

			if(ControllerScript.isTorunament){
				if(ControllerScript.winningTeam.Equals(ControllerScript.team1) && !ControllerScript.matchDraw){
						// Progress stops at 3. A tournament win loads team selection for the next
						// opponent, while a loss or draw replays the same match.
						if(TorunametManagerScript.instance.tournamentProgressStatus <3){
							TorunametManagerScript.instance.tournamentProgressStatus++;
						}
						Application.LoadLevel("TeamSelectionScene");
				}else{
					ControllerScript.LoadGamePlayScene();
				}
			}else{
				ControllerScript.LoadGamePlayScene();
			}
		}
	}
}

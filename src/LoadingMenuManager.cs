/*
 * Shows one of five match tips in the hints label when the loading screen starts.
 */
using UnityEngine;

public class LoadingMenuManager : MonoBehaviour {

	public UILabel hints;
	// Use this for initialization

	private int randomNumber;
	void Start () {
	
		 // The int overload excludes the upper bound, so the value is 1 to 5 and exactly one
		 // branch below sets the text.
		 randomNumber = Random.Range(1,6);
		if(randomNumber == 1){
			hints.text = "Match tips: Server must always serve diagonally.";
		}
		
		if(randomNumber == 2){
			hints.text = "Match tips: Win Maximum matches to improve your progress.";
		}

		if(randomNumber == 3){
			hints.text = "Match tips: Fault will be consider if a player hit two sidelines of court.";
		}
		
		if(randomNumber == 4){
			hints.text = "Match tips: Server has the oppurtunity to serve twice in case of first fault. ";
		}
		
		if(randomNumber == 5){
			hints.text = "Match tips: Swipe Down to slower down your shot speed. ";
		}
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}

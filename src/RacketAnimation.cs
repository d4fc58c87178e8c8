/*
 * Turns the racket around y with iTween as the ball's distance changes: to 40 at 5–7 units, to -40
 * under 4, back to 0 at 12–13, and always to 0 when the game mode is NONE or FOUL.
 */
using UnityEngine;

public class RacketAnimation : MonoBehaviour {

    public GameObject ball;
    private float difference;

	// Use this for initialization
	void Start () {
	}
	
	
	void LateUpdate () {
		if ((GamePlayManager.gameMode != GamePlayManager.GameMode.NONE) && (GamePlayManager.gameMode != GamePlayManager.GameMode.FOUL)){
			difference = Vector3.Distance(gameObject.transform.position, ball.gameObject.transform.position);

			// At distances outside these bands no new rotation is started and the last one stands.
			if((difference < 7) && (difference >5)){
				iTween.RotateTo(gameObject, iTween.Hash("y", 40, "Time", 0.6f, "easeType", "linear", "loopType", "none", "islocal", false));
			}

			if(difference < 4)
			{
				iTween.RotateTo(gameObject, iTween.Hash("y", -40, "Time", 0.6f, "easeType", "linear", "loopType", "none", "islocal", false));
			}

			if((difference > 12) && (difference < 13))
			{
				iTween.RotateTo(gameObject, iTween.Hash("y", 0, "Time", 0.6f, "easeType", "linear", "loopType", "none", "islocal", false));
			}
		}
		else
			iTween.RotateTo(gameObject, iTween.Hash("y", 0, "Time", 0.6f, "easeType", "linear", "loopType", "none", "islocal", false));

	}
}

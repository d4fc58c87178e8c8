using UnityEngine;

public class ModeSelection : MonoBehaviour {

	// Use this for initialization
	public GameObject quickMode;
	public GameObject tournamentMode;
	void Start () {
	
		// Quick mode is shown by default, so any mode other than QUICK or TOURNAMENT still shows
		// it.
		quickMode.SetActive(true);
		if(GamePlayManager.mode == GamePlayManager.Mode.QUICK_MATCH){
			tournamentMode.SetActive(false);
			quickMode.SetActive(true);
		}else if(GamePlayManager.mode == GamePlayManager.Mode.TOURNAMENT){
			tournamentMode.SetActive(true);
			quickMode.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

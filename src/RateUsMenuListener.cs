/*
 * Rate-us popup: rating opens the store page, records that the user rated, and closes the popup,
 * while the later button only closes it.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void RateNowButtonClicked(){
		IOS_SocialPluginManagerScript.OpenAppstoreUrlForId(GameConstants.ratepopubUrl);
		ControllerScript.userHasRatedApp();
		Destroy(transform.root.gameObject);
	}
	
	public void LaterButtonClicked(){
		Destroy(transform.root.gameObject);
	}
}

// Stand-in for the ad service's manager: ads are not rebuilt here. ChangeState only says which
// state, AdConstants.currentState, it would show ads for.
using UnityEngine;

public class AdManager : MonoBehaviour {

	public void ChangeState() {
		Debug.Log("Ads: " + AdConstants.currentState);
	}
}

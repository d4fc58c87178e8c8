/*
 * Shows a one-off alert configured by static fields that callers set before instantiating the
 * prefab. Awake applies them and pops the body in with a bounce that ignores time scale, and
 * either button destroys the whole root.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public static bool enableCloseButton;

	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;

	public delegate void OnClickEvent();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	void Awake(){
				
		if (enableCloseButton == false) {
			Destroy(closeButton);
		}
		
		descriptionLabel.text = descriptionText;

		iTween.ScaleFrom(alertBoxBody,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true,"EaseType","easeOutBounce"));
	}
	
	public void closeButtonClicked(){
		// Nulling the event drops every subscriber, so a later dialog's confirm reaches no handler
		// left from this one.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}
	
	public void okButtonClicked(){
	
		Debug.Log ("ok button taped on alertbox");
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();		
		}

		Destroy(transform.root.gameObject);
	}
}

// Stand-in for the native iOS social plugin: no device here, so the store page's address for the
// app id goes to Application.OpenURL.
using UnityEngine;

public class IOS_SocialPluginManagerScript {

	public static void OpenAppstoreUrlForId(string appId) {
		Application.OpenURL("itms-apps://itunes.apple.com/app/id" + appId);
	}
}

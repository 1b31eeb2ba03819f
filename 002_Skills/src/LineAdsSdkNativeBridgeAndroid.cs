/*
 * Forwards offerwall, install and action requests from Unity to a static Java plugin class on
 * Android. Start caches the current activity; the two setting methods store IDs in fields; each
 * request method passes the activity plus the stored strings to the plugin.
 */
using UnityEngine;

public class LineAdsSdkNativeBridgeAndroid : MonoBehaviour {

	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject mActivity;

	private string securityKey = "YOUR_SECURITY_KEY";
	private string applicationId = "YOUR_APPLICATION_ID";
	private string userId = "unityandroiduserid";
	private string pubId = "pubID";
	private string action = "tutorial";

	// Use this for initialization
	void Start () {
		unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// The activity is cached only here, and every request method passes it on, so those
		// methods rely on Start having already run.
		mActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void settingSNO(string sno)
	{
		userId = sno;
		Debug.Log ("setting CGP userID = " + userId);
	}

	public void settingPubID(string id)
	{
		pubId = id;
		Debug.Log ("setting CGP pubID = " + pubId);
	}

	
	public void openOfferwall ()
	{
		Debug.Log ("plugin->openOfferwall");
		AndroidJavaClass currentActivity = new AndroidJavaClass ("com.linecorp.ads.sdk.android.unity.Plugin");
		// Only this call sends pubId, so an ID set through settingPubID reaches the plugin only
		// here; the five arguments must match the Java method's parameter order.
		currentActivity.CallStatic ("openOfferwall", mActivity, securityKey, applicationId, userId, pubId);
	}
	
	public void requestInstall() 
	{
		Debug.Log ("plugin->requestInstall");
		AndroidJavaClass currentActivity = new AndroidJavaClass ("com.linecorp.ads.sdk.android.unity.Plugin");
		currentActivity.CallStatic("requestInstall", mActivity, securityKey, applicationId, userId);
	}
	
	public void requestAction() 
	{
		Debug.Log ("plugin->requestAction");
		AndroidJavaClass currentActivity = new AndroidJavaClass ("com.linecorp.ads.sdk.android.unity.Plugin");
		// Sends the action field, which no method in this class changes.
		currentActivity.CallStatic ("requestAction", mActivity, securityKey, applicationId, userId, action);
	}
}

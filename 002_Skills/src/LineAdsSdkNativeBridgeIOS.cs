/*
 * Declares native functions that DllImport("__Internal") binds to code linked into the app binary,
 * and wraps each one in a public static method that skips the call inside the macOS editor. The
 * class holds no state: IDs passed to settingSNO and settingPubID go straight to native code.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class LineAdsSdkNativeBridgeIos : MonoBehaviour {

    [DllImport("__Internal")]
    private static extern void openOfferwall_(); //dll에 선언된 함수를 쓰기 위한 선언
	
	[DllImport("__Internal")]
    private static extern void requestInstall_(); //dll에 선언된 함수를 쓰기 위한 선언
	
	[DllImport("__Internal")]
    private static extern void requestAction_(); //dll에 선언된 함수를 쓰기 위한 선언
	
	[DllImport("__Internal")]
	private static extern void settingSNO_(string sno);
	
	[DllImport("__Internal")]
	private static extern void settingPubID_(string pid);

	public static void settingPubID(string pid)
	{
		// Only the macOS editor is excluded; every other platform attempts the native call.
		if (Application.platform != RuntimePlatform.OSXEditor)
			settingPubID_ (pid);
	}
	
	public static void settingSNO(string sno)
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
			settingSNO_ (sno);
	}

	public static void openOfferwall()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
			openOfferwall_ ();
	}
	
	public static void requestInstall()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
			requestInstall_ ();
	}
	
	public static void requestAction()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
			requestAction_ ();
	}
}

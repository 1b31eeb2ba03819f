/*
 * Wraps the LineGameAdvertise SDK in a singleton component that is created on demand. GetInstance
 * builds a host GameObject on first use. SetupLineGameAdvertiseConfiguration fills a configuration
 * and initializes the SDK with it, and ShowBanner asks the SDK for a banner. A successful init for
 * a new cross-promotion account, or a successful banner, leads to reading the SDK's GData string.
 * That string is relayed to the lobby as a cookie message together with the user number.
 */
using UnityEngine;
using System;
using LineGameAdvertise;

public class LineGameAdvertiseSDKController : CaramelBehaviour {

	public const string VERSION  = "1.0.0";
	private const string DEFAULT_APP_ID = "LGTEST";
	private const string DEFAULT_USER_ID = "LG_AD_TEST_USER";
	private const string DEFAULT_COUNTRY_CODE = "JP";
	private const string DEFAULT_SERVICE_NAME = "com.lantezo.LGTEST";
	private const string DEFAULT_SITE_KEY = "YOUR_SITE_KEY";
	private const string DEFAULT_INVENTORY_KEY = "YOUR_INVENTORY_KEY";

	private LineGameAdvertiseConfiguration config;

	public static LineGameAdvertiseSDKController _instance;
	private static GameObject _container=null;
	/// <summary>
	/// Unity's overloaded bool test treats a destroyed component as missing, so in that case a
	/// fresh container and component replace it.
	/// </summary>
	public static LineGameAdvertiseSDKController GetInstance() {
		if (!_instance) {
			_container = new GameObject ();
			_container.name = "LineGameAdvertiseSDKController";
			_instance = _container.AddComponent (typeof(LineGameAdvertiseSDKController)) as LineGameAdvertiseSDKController;
		}
		return _instance;
	}

	/// <summary>
	/// The arguments go straight to the chained setters. The configuration's package id is the
	/// fixed string given to its constructor, not one of these arguments.
	/// </summary>
	public void SetupLineGameAdvertiseConfiguration(string gamePhase, string userId, string contryCode, string serveiceName, string version, string siteKey,
											string inventoryKey, bool isDebugMode, bool isLineGameCrossPromotionNewAccount) {
		config = new LineGameAdvertiseConfiguration("YOUR_APP_PACKAGE_ID");
		if (config == null) {
			Debug.Log ("     >>      SetupLineGameAdvertise config is null");
		}
		config.setGamePhase(gamePhase)
			  .setUserId(userId)
			  .setCountryCode(contryCode)
			  .setServiceName(serveiceName)
			  .setServiceVersion(version)
			  .setSiteKey(siteKey)
			  .setInventoryKey(inventoryKey)
			  .setDebugMode(isDebugMode);
		Debug.Log ("     >>      SetupLineGameAdvertise Okay");

		Init (isLineGameCrossPromotionNewAccount);
	}

	private void Init(bool isLineGameCrossPromotionNewAccount) {
		// The SDK instance is taken in a using block, so it is disposed when the block ends. A
		// null instance skips initialization with no log.
		using (LineGameAdvertiseSDK sdk = LineGameAdvertiseSDK.getInstance ()) {
			if (sdk != null) {
				bool paramBool = sdk.initialize (config);
				if (paramBool) {
					Debug.Log ("     >>      Init Success");

					// The advertiser cookie is sent only for a new cross-promotion account, and
					// only after initialization has returned true.
					if (isLineGameCrossPromotionNewAccount) {
						SendAdvertiserCookieInfoToServer ();
					}
				} else {
					Debug.Log ("     >>      Init Fail");
				}
			}
		}
	}

	public void ShowBanner()
	{
		using (LineGameAdvertiseSDK sdk = LineGameAdvertiseSDK.getInstance()) {
			if (sdk != null) {
				// On success the callback relays the publisher cookie. On failure it shows the
				// error message in an okay dialog and logs the code and message.
				sdk.showBanner (new LineGameAdvertiseSDK.ShowBannerCallbackDelegate (
						(bool isSuccess, LineGameAdvertiseSDK.LineGameAdvertiseActionType actionType, Error error) => {
							if (isSuccess) {
								Debug.Log ("-----------------------------------------------\n" 
								           + "showBanner:\n\tisSuccess: " + isSuccess + ",\n\tactionType: " + actionType + ",\n" 
								           + "-----------------------------------------------\n");
								//Send Publisher Cookie to Server
								SendPublisherCookieInfoToServer ();

							} else {
								ShowOkayDialog (error.getMessage (), null);
								Debug.Log ("-----------------------------------------------\n" 
								           + "showBanner:\n\tisSuccess: " + isSuccess + ",\n\tactionType: " + actionType 
								           + ",\n\terror:"
								           + "\n\t\tcode: " + error.getCode ()
								           + ",\n\t\tmessage: " + error.getMessage () 
								           + ",\n-----------------------------------------------\n");
							}
						}));
			}
		}
	}

	/// <summary>
	/// Returns the SDK's GData string, or string.Empty when no SDK instance is available. Both send
	/// methods treat an empty result as nothing to send.
	/// </summary>
	private string GetGData()
	{
		using (LineGameAdvertiseSDK sdk = LineGameAdvertiseSDK.getInstance()) {
			if (sdk != null) {
				string success = LineGameAdvertiseSDK.getInstance ().getGData ();
				Debug.Log ("-----------------------------------------------\nGData : " + success + "\n-----------------------------------------------\n");
				return success;
			}
		}
		return string.Empty;
	}

	private void SendAdvertiserCookieInfoToServer()
	{
		string cookie = GetGData ();
		Debug.Log ("     >>      SendAdvertiserCookieInfoToServer Advertiser Cookie -> " + cookie);
		// An empty cookie sends nothing, so a missing SDK produces no server message.
		if (cookie != string.Empty) {
			LobbyRelay (new XDR.IMessage[] { 
				MakeMessage (typeof(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToS), "userNo", (Int64)caramel.user._number, "cookie", cookie) 
			});
		}
	}

	/// <summary>
	/// Works like the advertiser path but uses the publisher message type, and is reached only from
	/// a successful banner.
	/// </summary>
	private void SendPublisherCookieInfoToServer()
	{
		string cookie = GetGData ();
		Debug.Log ("     >>      SendAdvertiserCookieInfoToServer Publisher Cookie -> " + cookie);
		if (cookie != string.Empty) {
			LobbyRelay (new XDR.IMessage[] { 
				MakeMessage (typeof(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToS), "userNo", (Int64)caramel.user._number, "cookie", cookie) 
			});
		}
	}
}

/*
 * Connects the game to the ArmorSdk protection SDK through one persistent controller. InitGame
 * creates the callback listener, starts the SDK with it, sets the release phase and the user
 * number, logs the SDK version and then requests a check. The listener pushes each reported
 * callback type onto a stack and turns it into a dialog, and every dialog path that has an action
 * ends by quitting the application.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ArmorSdk.Unity;

public class LpAirArmorController : CaramelBehaviour
{
	private static LpAirArmorController m_kcInstance = null;
	public static LpAirArmorController pInstance
	{
		get
		{
			return m_kcInstance;
		}
	}
	
	
	LpAirArmorCallbackListener m_kcListener;
	
	/// <summary>
	/// The first instance becomes the singleton. A duplicate destroys its GameObject and returns
	/// before DontDestroyOnLoad.
	/// </summary>
	void Awake()
	{
		if( null == m_kcInstance )
		{
			m_kcInstance = this;
		}
		else if( m_kcInstance != this )
		{
			Destroy( gameObject );
			return;
		}

		DontDestroyOnLoad( gameObject );
	}

	/// <summary>
	/// User data must already be loaded, because the user number is read here. The listener is
	/// created before AirInitialize so that the SDK has a callback target.
	/// </summary>
	public void InitGame()
	{
		//init
		m_kcListener = new LpAirArmorCallbackListener();
		
		Api.AirInitialize( m_kcListener, 1 );
		Api.AirSetPhase( Api.EAirPhase.AIR_PHASE_RELEASE );

		string strUserId = CaramelBehaviour.caramel.user._number.ToString();
		Api.AirSetUserId( strUserId );

		string strSdkVer = Api.AirSdkVersion();
		Debug.Log(string.Format( "LpAirArmorController::InitGame() Version : {0}", strSdkVer ));

		Api.AirCheck( 1, 0 );
	}

	/// <summary>
	/// Does nothing until InitGame has created the listener.
	/// </summary>
	public void ShowPopup()
	{
		if( null != m_kcListener )
		{
			m_kcListener.ShowPopup();
		}
	}

	public static void ShowRootingMessagePopup()
	{
		string strMessage = StringValues.AirArmorRooting_Msg;

		string strPermit = StringValues.AirArmorRooting_Permit;

		string strRefuse = StringValues.AirArmorRooting_Refuse;

		// The first action is null, so accepting only closes the dialog. The second action quits
		// the application.
		YesNoDialog.ShowYesNoMedium(	strMessage,
										null, () =>
		{
			Application.Quit();
		}, strPermit, strRefuse );
	}

	public static void ShowCheatingMessagePopup()
	{
		string strMessage = StringValues.AirArmorCheating_Msg;

		string strConfirm = StringValues.AirArmorCheating_Confirm;
		
		// Both the okay and dismiss actions quit, so the game cannot continue past this dialog.
		YesNoDialog.ShowOkayMedium( strMessage, () =>
		{
			Application.Quit();
		}, () =>
		{
			Application.Quit();
		} );

	}
	
	private class LpAirArmorCallbackListener : Api.IAirCallbackListener
	{
		/// <summary>
		/// Because this is a stack, the most recent callback type is shown first.
		/// </summary>
		Stack<Api.EAirCallbackType> m_kcCallbackStack = new Stack<Api.EAirCallbackType>();
		bool m_bIsShowPopup = false;
		
		public void OnCallback( Api.EAirCallbackType eType, int nId, string strInfo )
		{
			Debug.Log(string.Format( "LpAirArmorCallbackListener::OnCallback() AirArmorCallback - {0} : {1} {2}", eType, nId, strInfo ));

			m_kcCallbackStack.Push( eType );

			// Nothing in this class resets the flag. After the first popup, later callbacks stay
			// on the stack until ShowPopup is called from outside.
			if( false == m_bIsShowPopup )
			{
				ShowPopup();
			}
		}

		public void ShowPopup()
		{
			int nCallbackStackCount = m_kcCallbackStack.Count;
			if( 0 < nCallbackStackCount )
			{
				Api.EAirCallbackType eType = m_kcCallbackStack.Pop();
					
				ShowPopup( eType );
			}
		}

		private void ShowPopup( Api.EAirCallbackType eType )
		{
			// The flag is set before the switch, so a callback type with no case still blocks
			// automatic popups.
			m_bIsShowPopup = true;

			switch( eType )
			{
			case Api.EAirCallbackType.AIR_CALLBACK_FAILED_CALLING:
				LpAirArmorController.ShowCheatingMessagePopup();
				Debug.Log(string.Format( "LpAirArmorCallbackListener::OnCallback() Api.EAirCallbackType.AIR_CALLBACK_FAILED_CALLING" ));
				break;
			case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_ROOTING:
				{
					LpAirArmorController.ShowRootingMessagePopup();
					Debug.Log(string.Format( "LpAirArmorCallbackListener::OnCallback() Api.EAirCallbackType.AIR_CALLBACK_DETECTED_ROOTING:" ));
				}
				break;
			case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL :
				LpAirArmorController.ShowCheatingMessagePopup();
				Debug.Log(string.Format( "LpAirArmorCallbackListener::OnCallback() Api.EAirCallbackType.AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL" ));
				break;
			case Api.EAirCallbackType.AIR_CALLBACK_REPACKAGED_SUSPICIOUS_APP :
				LpAirArmorController.ShowCheatingMessagePopup();
				break;
			case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_DEBUGGER :
				LpAirArmorController.ShowCheatingMessagePopup();
				Debug.Log(string.Format( "LpAirArmorCallbackListener::OnCallback() Api.EAirCallbackType.AIR_CALLBACK_DETECTED_DEBUGGER" ));
				break;
			case Api.EAirCallbackType.AIR_CALLBACK_INSTALLED_SUSPICIOUS_TOOL :
				LpAirArmorController.ShowCheatingMessagePopup();
				break;
			}
		}
	}
}

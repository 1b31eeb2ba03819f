/*
 * Keeps a single GameManager alive across scene loads and sets up the SDK in its first Awake. The
 * order is phase, then initialize with a logging listener, then user id, then one check. A nonzero
 * return code counts as an error but is not acted on.
 */
using UnityEngine;

using ArmorSdk.Unity;

namespace Examples
{
	public class GameManager : MonoBehaviour
	{
		public static GameManager instance = null;

		private class AirCallbackListener : Api.IAirCallbackListener
		{
			public void OnCallback(Api.EAirCallbackType type, int id, string info){
				// Every callback is logged, and the switch cases only mark where each kind of
				// detection would be handled.
				Debug.LogWarning("AirArmorCallback - " + type + " : " + id + " : " + info);
				switch( type ){
				case Api.EAirCallbackType.AIR_CALLBACK_FAILED_CALLING: break;
				case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_ROOTING: break;
				case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL: break;
				case Api.EAirCallbackType.AIR_CALLBACK_REPACKAGED_SUSPICIOUS_APP: break;
				case Api.EAirCallbackType.AIR_CALLBACK_INSTALLED_SUSPICIOUS_TOOL: break;
				}
			}
		}

		void Awake()	
		{
			// A later copy destroys its own GameObject before InitGame runs, so initialization
			// happens once.
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy(gameObject);
				return;
			}
			
			DontDestroyOnLoad (gameObject);

			InitGame ();
		}	

		void InitGame()
		{
			// phase
			if( Debug.isDebugBuild ){
				// The phase is set before AirInitialize, using the debug or release state of the
				// build.
				if( Api.AirSetPhase( Api.EAirPhase.AIR_PHASE_DEBUG )  != 0 ){
					// error
				}
			}
			else {
				if( Api.AirSetPhase( Api.EAirPhase.AIR_PHASE_RELEASE )  != 0 ){
					// error
				}
			}
			
			// initialize
			if( Api.AirInitialize( new AirCallbackListener(), 1 ) != 0 ){
				// error	
			}
			
			// user id
			if( Api.AirSetUserId( "armor.sdk.sample.unity.TestId" ) != 0 ){
				// error
			}
			
			// check	
			if( Api.AirCheck( 1234, 0 ) != 0 ){
				// error
			}
		}
		
		void Update()
		{
			
		}
	}
	
}

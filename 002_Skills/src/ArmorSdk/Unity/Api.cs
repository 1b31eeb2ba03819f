/*
 * Connects C# game code to static methods of Java classes on Android through Unity's
 * AndroidJavaClass. Static entry points go through a lazily created singleton MonoBehaviour whose
 * Imp methods make the Java calls. AirInitialize stores the listener wrapper in Callback_ only
 * once. Strings given to CallbackProxy are parsed as "type:id:info" and passed on to that
 * listener. Pause and focus changes are reported to the Java side.
 */
using System;
using UnityEngine;

namespace ArmorSdk.Unity
{
	public class Api : MonoBehaviour
	{
		public enum EAirCallbackType
		{
			// noop
			AIR_CALLBACK_NONE = 0,
			
			// reserved
			AIR_CALLBACK_FAILED_CALLING = 1,
			/// <summary>
			/// Negative DONE and the 501/502 values sit outside the contiguous 0–9 range, so code
			/// must not treat these values as array indexes.
			/// </summary>
			AIR_CALLBACK_MODIFIED_FILE = 2,
			AIR_CALLBACK_MODIFIED_VARIABLE = 3,
			
			// policy
			AIR_CALLBACK_DETECTED_ROOTING = 4,
			AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL = 5,
			AIR_CALLBACK_REPACKAGED_SUSPICIOUS_APP = 6,
			AIR_CALLBACK_DETECTED_EMULATOR = 7,
			AIR_CALLBACK_DETECTED_DEBUGGER = 8,
			AIR_CALLBACK_INSTALLED_SUSPICIOUS_TOOL = 9,
			
			// reserved
			AIR_CALLBACK_RESERVED_01 = 501,
			AIR_CALLBACK_RESERVED_02 = 502,
			
			// dispatched
			AIR_CALLBACK_DONE = -1,
		}
		
		private class AirCallBackInternal
		{
			private IAirCallbackListener delegator_;
			
			public AirCallBackInternal(IAirCallbackListener delegator)
			{
				this.delegator_ = delegator;
			}
			
			public void OnCallback (string msg)
			{
				// The split is made on every colon and only the third part becomes msgInfo, so
				// "5:12:a:b" gives type 5, id 12 and info "a".
				String[] strArrays = msg.Split(new char[] { ':' });
				int nId = -1;
				string msgInfo = string.Empty;
				
				// A message with fewer than three fields is dropped without reaching the listener.
				if( strArrays.Length < 3 ){
					return;
				}
				
				EAirCallbackType eType;
				try
				{
					// Casting to the enum does not check the value, so "42:1:x" reaches the
					// listener as (EAirCallbackType)42.
					eType = (EAirCallbackType)int.Parse (strArrays[0]);
					nId = int.Parse (strArrays[1]);
				}
				catch (FormatException)
				{
					return;
				}
				
				msgInfo = strArrays[2];

				this.delegator_.OnCallback( eType, nId, msgInfo );
				
				return;
			}
		}
		
		/// <summary>
		/// A non-null value marks the SDK as initialized, and CallbackProxy dispatches only after
		/// that.
		/// </summary>
		private static volatile AirCallBackInternal Callback_;
		
		public static int AirInitialize( IAirCallbackListener callback, int reserved){
			// Repeat calls return 0 and keep the first listener. They make no Java call.
			if( Callback_ != null ){
				return 0;
			}
			
			// The wrapper is assigned before the Java initialize call, so CallbackProxy can
			// dispatch as soon as that call starts.
			Callback_ = new AirCallBackInternal( callback );
			
			return Api.GetInstance().AirIntializeImp( reserved );
		}
		
		public static int AirSetUserId( string id ){
			return Api.GetInstance().AirSetUserIdImp( id );
		}
		
		public static string AirSdkVersion(){
			return Api.GetInstance().AirSdkVersionImp();
		}
		
		public static int AirSetPhase( EAirPhase phase ){
			return Api.GetInstance().AirSetPhaseImp( phase );
		}
		
		public static int AirCheck( int id, int reserved ){
			return Api.GetInstance().AirCheckImp( id, reserved );
		}
		
		public enum EAirPhase
		{
			AIR_PHASE_RELEASE = 0, AIR_PHASE_DEBUG = 1
		};

		public interface IAirCallbackListener
		{
			void OnCallback (EAirCallbackType type, int id, string msg);
		};
		
		private static Api Instance_ = null;

		public static Api GetInstance()
		{
			if (Instance_ == null) {
				GameObject obj;
				obj = new GameObject();
				
				// The component's name is its GameObject's name, so the object is named
				// "ArmorApi". DontDestroyOnLoad keeps it across scene loads.
				Instance_ = obj.AddComponent(typeof(Api)) as Api;
				Instance_.name = "ArmorApi";
				
				DontDestroyOnLoad (Instance_);
			}
			
			return Instance_;
		}

		/// <summary>
		/// Strings that arrive before AirInitialize are discarded.
		/// </summary>
		public void CallbackProxy(string Msg)
		{
			if (Callback_ != null) {
				Callback_.OnCallback (Msg);
			}
		}

		public void OnApplicationPause(bool pause)
		{
			if (pause) {
				AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
				jc.CallStatic<int>("AirBackground");
			} else {
				AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
				jc.CallStatic<int>("AirForeground");
			}
		}

		public void OnApplicationFocus(bool focus)
		{
			if (focus) {
				AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
				jc.CallStatic<int>("AirActive");
			} else {
				AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
				jc.CallStatic<int>("AirInactive");
			}
		}

		public int AirIntializeImp( int reserved ){			
			int _nRet = 0;
			
			// Attaches the calling thread to the Java VM so that the JNI call that follows can run
			// on it.
			AndroidJNI.AttachCurrentThread ();
			AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.UnityApi");
			
			_nRet = jc.CallStatic<int>("InitializeFromUnity", reserved);
			
			return _nRet;
		}

		public int AirSetUserIdImp( string id){
			AndroidJNI.AttachCurrentThread ();
			AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
			
			return jc.CallStatic<int>("AirSetUserId", id);
		}
		
		public string AirSdkVersionImp(){
			 
			AndroidJNI.AttachCurrentThread ();
			AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
			return jc.CallStatic<string>("AirSdkVersion");
		}
		
		public int AirSetPhaseImp( EAirPhase phase){  
			AndroidJNI.AttachCurrentThread ();
			AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.UnityApi");
			// The enum is reduced to 1 for debug and to 0 for anything else.
			return jc.CallStatic<int>("AirSetPhase", (phase==EAirPhase.AIR_PHASE_DEBUG?1:0));
		}
		public int AirCheckImp( int id, int reserved){ 
			AndroidJNI.AttachCurrentThread ();
			AndroidJavaClass jc = new AndroidJavaClass("com.lantezo.air.sdk.Api");
			
			return jc.CallStatic<int>("AirCheck", id, reserved);
		}

	}
}

/*
 * Static helpers shared by game behaviours: dialog shortcuts over YesNoDialog, edits to the first
 * UI camera's masks, lobby/stage switching, a "loading" indicator that locks input while shown,
 * reconnect prompts, and byte-buffer packing and unpacking of XDR messages. Handler helpers keep
 * Caramel delegate chains free of duplicates and never null. Wrapped handlers are later found
 * again by reflecting over the fields their anonymous delegates capture. The CARAMEL_LOG define
 * keeps this file's LOG calls compiled in.
 */
#define CARAMEL_LOG

using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Every member except HasMessage is static, so the helpers need no instance and subclasses can
/// call them unqualified.
/// </summary>
public class CaramelBehaviour : MonoBehaviour {

	public static GameObject lobbyRoot { get; set; }
	public static GameObject gameRoot { get; set; }

#region Handling Error
	static System.Action YesEvent;
	// 에러 메시지 처리
	public static void ShowErrorDialog(int errorCode, System.Action okay = null) {
		// The cast lets the formatted text show the enum member name instead of the raw integer
		// when the code is defined.
		TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE) errorCode;

		string msg = string.Format("{0} \n[#FFC887]({1})", StringValues.RequestFail, error);
		Debug.LogError(msg);

		// The same callback is passed for both confirm and deny, so closing the dialog either way
		// runs okay.
		ShowOkayDialog(msg, okay, okay);
	}
#endregion
#region Camera Control
	/// <summary>
	/// Set bits are applied before reset bits, so a bit present in both arguments ends up cleared.
	/// The settings mask and the Unity cullingMask are kept in step. The edited settings are
	/// written back by removing camera 0 and adding it again with the new mask.
	/// </summary>
	public static void SetMask(int setFlags, int resetFlags) {
		EZCameraSettings camera = UIManager.instance.uiCameras[0];
		
		camera.mask |= setFlags;
		camera.camera.cullingMask |= setFlags;
		camera.mask &= ~resetFlags;
		camera.camera.cullingMask &= ~resetFlags;
		
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(camera.camera, camera.mask, float.PositiveInfinity, 0);
	}
	public static void SetMask(int setFlags) {
		EZCameraSettings camera = UIManager.instance.uiCameras[0];
		
		// Returns if any bit of setFlags is already on, not only when all are. Example: mask 0b01
		// with setFlags 0b11 returns and leaves bit 1 off.
		if ((camera.mask & setFlags) != 0) {
			return;
		}
		
		camera.mask |= setFlags;
		camera.camera.cullingMask |= setFlags;
		
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(camera.camera, camera.mask, float.PositiveInfinity, 0);
	}
	public static void ResetMask(int resetFlags) {
		EZCameraSettings camera = UIManager.instance.uiCameras[0];

		// Returns when none of the reset bits are on; otherwise only those bits are cleared before
		// the camera is re-registered.
		if ((camera.mask & resetFlags) == 0) {
			return;
		}
		
		camera.mask &= ~resetFlags;
		camera.camera.cullingMask &= ~resetFlags;
		
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(camera.camera, camera.mask, float.PositiveInfinity, 0);
	}

	/// <summary>
	/// Puts tm at the UI camera's position, moved by distance along z, so the object sits that far
	/// in front of or behind the camera.
	/// </summary>
	public static void AdjustPosition(Transform tm, float distance) {
		Camera camera = UIManager.instance.uiCameras[0].camera;
		
		Vector3 pos = camera.transform.position;
		pos.z += distance;
		tm.position = pos;
	}
#endregion
#region Switch State
	/// <summary>
	/// Unlike the overload below, this one always calls OnActivated and changes no lobby state.
	/// </summary>
	public static void SwitchToLobby() {
		LpLobbyControl.instance.OnActivated();
		LpLobbyControl.instance.ProcessPlaySnowStart();
	}
	/// <summary>
	/// Does nothing when no lobby controller exists.
	/// </summary>
	public static void SwitchToLobby(LobbyState s) {
		LpLobbyControl lobby = LpLobbyControl.instance;

		if (lobby != null) {
			// 별개의 씬에서 로비로 넘어가는 경우 OnActivated()를 호출해 초기화를 해야 한다.
			if (!lobby.gameObject.activeInHierarchy) {
				lobby.OnActivated();
			}
			lobby.SetState(s, true);

			LpLobbyControl.instance.ProcessPlaySnowStart();
		}
	}
	/// <summary>
	/// Configure must run before OnActivated so the stage starts with the items, minimons and
	/// tickets passed in here.
	/// </summary>
	public static void SwitchToGame(CalvirixItem items, MinimonList equipMinimon, MinimonList equipHelpMinimon, bool[] treasures, bool[] bingoTickets, bool[] leagueTickets, bool[] eventBlocks, uint lastWeekScore, float[] insertTicketRatio, uint[] hyperBlockBaseScore, ushort cheerUpHyperBlock4, ushort cheerUpHyperBlock5, int raidRedWhiteHyperBlockType) {
		StageControl stage = StageControl.instance;

		stage.Configure(items, equipMinimon, equipHelpMinimon, treasures, bingoTickets, leagueTickets, eventBlocks, lastWeekScore, insertTicketRatio, hyperBlockBaseScore, cheerUpHyperBlock4, cheerUpHyperBlock5, raidRedWhiteHyperBlockType);
		stage.OnActivated();
	}
#endregion
#region Relay Message
	/// <summary>
	/// Scoreboard takes precedence over the lobby path. When neither a scoreboard nor a joined
	/// lobby exists, the messages are dropped without notice.
	/// </summary>
	public static void LobbyRelay(params XDR.IMessage[] msgs) {
		if (null != Scoreboard.instance) {
			Scoreboard.instance.Relay(msgs);
		}
		else if (caramel.joinedLobby != null) { // 로비 상태인 경우.
			controller.XLobbyRelay(msgs);
		}
	}
	/// <summary>
	/// Requires Scoreboard.instance to be non-null.
	/// </summary>
	public bool HasMessage(System.Type type) {
		return Scoreboard.instance.HasMessage(type);
	}
#endregion
#region Dialog
	// 팝업창 Generic Version
	public static void ShowErrorDialog(string msg, int error, System.Action okay = null) {
		// The text is "msg (error)" and is logged through Logger rather than Debug.
		string errorMsg = string.Format("{0} ({1})", msg, error);
		Logger.LogError(errorMsg);
		
		ShowOkayDialog(errorMsg, okay);
	}

	public static void ShowOkayMediumDialog(string msg) {
		YesNoDialog.ShowOkayMedium(msg, null, null);
	}
	public static void ShowOkayMediumDialog(string msg, System.Action okay, System.Action deny) {
		YesNoDialog.ShowOkayMedium(msg, okay, deny);
	}

	/// <summary>
	/// The single-callback ShowOkay overloads pass okay as both confirm and deny, while
	/// ShowYesNoDialog(msg, okay) passes null for deny.
	/// </summary>
	public static void ShowOkayDialog(string msg) {
		YesNoDialog.ShowOkay(msg, null, null);
	}
	public static void ShowOkayDialog(string msg, System.Action okay) {
		YesNoDialog.ShowOkay(msg, okay, okay);
	}
	public static void ShowOkayDialog(string msg, System.Action okay, System.Action deny) {
		YesNoDialog.ShowOkay(msg, okay, deny);
	}

	public static void ShowYesNoDialog(string msg, System.Action okay) {
		YesNoDialog.ShowYesNo(msg, okay, null);
	}
	public static void ShowYesNoDialog(string msg, System.Action okay, System.Action deny) {
		YesNoDialog.ShowYesNo(msg, okay, deny);
	}
	
	public static void EnableToppingImageYesNoDialog(bool bEnable) {
		YesNoDialog.EnableToppingImage(bEnable);
	}
#endregion
#region Brown Animator
	/// <summary>
	/// Cached indicator transform, resolved lazily by walkingBrown.
	/// </summary>
	private static Transform _walkingBrown = null;
	/// <summary>
	/// Reads and toggles the active state of the walkingBrown indicator and pairs it with UI input
	/// locking.
	/// </summary>
	public static bool waiting {
		get {
			return walkingBrown.gameObject.activeSelf;
		}
		set {
			// Showing is skipped while the bootstrap loading indicator is active. Hiding is always
			// processed.
			if (value && null != Bootstrap.mainLoadingBrown && Bootstrap.mainLoadingBrown.gameObject.activeSelf) {
				return;
			}

			// Returning on no change keeps LockInput and UnlockInput paired: each lock comes from
			// a real off-to-on change and each unlock from on-to-off.
			if (waiting == value) {
				return;
			}
			
			if (value) {
				// The indicator is placed 10 units along z from the UI camera before it is shown.
				AdjustPosition(walkingBrown, 10f);
				UIManager.instance.LockInput();
			}
			else {
				UIManager.instance.UnlockInput();
			}
			
			if (walkingBrown.gameObject.activeSelf != value) {
				walkingBrown.gameObject.SetActive(value);
			}
		}
	}
	/// <summary>
	/// Lookup order: a root scene object named "loading", then an instance of the Resources prefab
	/// "Prefabs/loading". Null is returned and an error logged when neither exists.
	/// </summary>
	public static Transform walkingBrown {
		get {
			// UnityEngine.Object's bool conversion also treats a destroyed object as missing, so
			// it is found or created again.
			if (!_walkingBrown) {
				GameObject go = GameObject.Find("/loading");
				
				if (null != go) {
					_walkingBrown = go.transform;
				}
				else {
					go = Resources.Load("Prefabs/loading") as GameObject;

					if (null != go) {
						go = Instantiate(go) as GameObject;
						_walkingBrown = go.transform;
						// Instantiate adds a "(Clone)" suffix. Renaming lets a later
						// GameObject.Find("/loading") hit this same object.
						_walkingBrown.name = "loading";
					}
					else {
						Logger.LogError("unable to find 'walkingbrown'");
					}
				}
			}
			
			return _walkingBrown;
		}
		private set {
			_walkingBrown = value;
		}
	}

	// 로비에서 몇 판 째 플레이 중인지
	public static int playCount {
		// -1 means no lobby controller exists.
		get {
			if (!LpLobbyControl.instance) {
				return -1;
			}
			return (int) LpLobbyControl.instance.playCount;
		}
	}

	/// <summary>
	/// Coroutine; run it with StartCoroutine. It borrows the lobby's heart radiation object, moves
	/// it under tm at local z -10, and plays each child's animation. Afterwards it restores the
	/// parent, hides the object, unlocks input and calls completed. Stopping the coroutine before
	/// the end skips the UnlockInput call.
	/// </summary>
	public static System.Collections.IEnumerator _RadiateHeart(Transform tm, System.Action completed) {
		UIManager.instance.LockInput();
		
		// Waits one frame after locking input before touching the radiation object.
		yield return null;
		
		Transform rad = LpLobbyControl.instance._heartRadiation;
		Transform parent = rad.transform.parent;
		
		rad.gameObject.SetActive(true);
		rad.transform.parent = tm;
		rad.transform.localPosition = new Vector3(0f, 0f, -10f);
		
		Animation anim = null;
		
		// anim ends up as the last child with an Animation, and only that one is waited on.
		foreach (Transform heart in rad) {
			if (null != heart.animation) {
				heart.animation.Play();
				anim = heart.animation;
			}
		}
		
		if (null != anim) {
			if (null != anim.clip) {
				// Waits one clip length, then polls at most one more second before forcing Stop.
				// Example: a 0.8 s clip waits 0.8 s, then up to 1 s more.
				yield return new WaitForSeconds(anim.clip.length);
			}

			float started = Time.time;

			while (anim.isPlaying) {
				if (Time.time - started >= 1f) {
					break;
				}
				yield return null;
			}

			if (anim.isPlaying) {
				anim.Stop();
			}
		}
		
		rad.transform.parent = parent;
		rad.gameObject.SetActive(false);
		
		UIManager.instance.UnlockInput();
		
		if (null != completed) {
			completed();
		}
	}

	/// <summary>
	/// Same lock, wait and unlock sequence as _RadiateHeart, but it plays the lobby's league-ticket
	/// reduction object in place.
	/// </summary>
	public static System.Collections.IEnumerator _ReduceLeagueTicket(System.Action completed) {
		UIManager.instance.LockInput();
		
		yield return null;
		
		GameObject reduce = LpLobbyControl.instance._leagueTicketReduce;

		// When the object or its animation is missing, input is unlocked and completed runs after
		// the single frame wait.
		if (null != reduce && null != reduce.animation) {
			reduce.gameObject.SetActive(true);

			Animation anim = reduce.animation;

			if (null != anim) {
				anim.Play();

				if (null != anim.clip) {
					yield return new WaitForSeconds(anim.clip.length);
				}
				
				float started = Time.time;
				
				while (anim.isPlaying) {
					if (Time.time - started >= 1f) {
						break;
					}
					yield return null;
				}
				
				if (anim.isPlaying) {
					anim.Stop();
				}
				
				reduce.gameObject.SetActive(false);
			}
		}
		
		UIManager.instance.UnlockInput();

		if (null != completed) {
			completed();
		}
	}
#endregion
#region Connect Questions
	/// <summary>
	/// True only when a stage exists and its timer is updating.
	/// </summary>
	public static bool isPlaying {
		get {
			const bool PLAYING = true;
			StageControl stage = StageControl.instance;
			return null != stage && PLAYING == stage.updatingTimer;
		}
	}
	/// <summary>
	/// Clears the indicator first and is silent during play. Okay retries the connection; deny
	/// clears pending scoreboard packets.
	/// </summary>
	public static void ShowRetryConnectQuestion() {
		waiting = false;
		if (isPlaying) return;

		ShowOkayDialog(StringValues.ForcedDisconnection, RetryConnect, OnRetryConnectDenied);
		// With a "Disconnected.Lobby" flavor present, the dialog also listens to caramel.OnFlavor.
		// AddHandler keeps it from being added twice on repeated prompts.
		if (caramel.HasFlavor("Disconnected.Lobby")) {
			AddHandler(ref caramel.OnFlavor, YesNoDialog.instance.OnFlavor);
		}
	}

	/// <summary>
	/// The indicator stays on while connecting. Success only hides it; failure goes to
	/// OnRetryConnectFailed, which prompts again, so retries repeat until a connect succeeds or the
	/// user declines.
	/// </summary>
	public static void RetryConnect() {
		waiting = true;
		controller.TryConnect(delegate {
			waiting = false;
		}, OnRetryConnectFailed);
	}

	public static void RetryConnect(System.Action connected) {
		waiting = true;
		controller.TryConnect(connected, OnRetryConnectFailed);
	}

	private static void OnRetryConnectFailed() {
		waiting = false;
		if (isPlaying) return;

		// controller.OnRestored is captured when the failure happens and used as the success
		// callback of the next retry, unlike the parameterless RetryConnect.
		System.Action restored = controller.OnRestored;
		ShowOkayDialog(StringValues.ForcedDisconnection, delegate {
			RetryConnect(restored);
		}, OnRetryConnectDenied);
		if (caramel.HasFlavor("Disconnected.Lobby")) {
			AddHandler(ref caramel.OnFlavor, YesNoDialog.instance.OnFlavor);
		}
	}
	/// <summary>
	/// Declining drops queued scoreboard packets instead of resending them later.
	/// </summary>
	protected static void OnRetryConnectDenied() {
		waiting = false;
		Scoreboard.instance.ClearPendingPackets();
	}
#endregion
#region Extentions
	// Caramel extensions
	public static Caramel caramel {
		get {
			return Caramel.instance;
		}
	}
	/// <summary>
	/// Assumes Caramel.instance is non-null.
	/// </summary>
	public static CaramelController controller {
		get {
			return Caramel.instance.controller;
		}
	}
#endregion
#region Handler Extentions
	/// <summary>
	/// An empty chain, as judged by Caramel.IsEmptyHandler, is replaced outright so its placeholder
	/// goes away. Otherwise remove-then-add moves an existing equal delegate to the end instead of
	/// adding a second. Example: [A,B] plus A gives [B,A]. Anonymous delegates made by separate
	/// calls are never equal, so the wrapping helpers call RemoveHandler first.
	/// </summary>
	public static void AddHandler(ref Caramel.Handler handler, Caramel.Handler newHandler) {
		if (Caramel.IsEmptyHandler(handler)) {
			handler = newHandler;
		}
		else {
			handler -= newHandler;
			handler += newHandler;
		}
	}
	public static void AddHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> newHandler) {
		if (Caramel.IsEmptyHandler(handler)) {
			handler = newHandler;
		}
		else {
			handler -= newHandler;
			handler += newHandler;
		}
	}
	public static void AddHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> newHandler) {
		if (Caramel.IsEmptyHandler(handler)) {
			handler = newHandler;
		}
		else {
			handler -= newHandler;
			handler += newHandler;
		}
	}

	/// <summary>
	/// Earlier wrappers of the same handler are removed through their captured __wrappedHandler
	/// field, so renaming that parameter would break removal. The new wrapper runs the handler only
	/// when caramel.error equals e at event time.
	/// </summary>
	public static void ErrorHandler(ref Caramel.Handler handler, Caramel.Handler __wrappedHandler, Caramel.Error e) {
		RemoveHandler(ref handler, __wrappedHandler);
		AddHandler(ref handler, delegate {
			if (caramel.error == e) __wrappedHandler();
		});
	}
	public static void ErrorHandler(ref Caramel.Handler handler, Caramel.Handler __wrappedHandler, int e, Caramel.Domain domain) {
		RemoveHandler(ref handler, __wrappedHandler);
		AddHandler(ref handler, delegate {
			if (caramel.intError == e && caramel.errorDomain == domain) __wrappedHandler();
		});
	}
	/// <summary>
	/// method names an instance method, public or not, of __wrappedTarget, and it must take at
	/// least one parameter. Each event calls it with the first message whose runtime type equals
	/// that parameter type exactly. Later matches and subclasses are ignored. A missing method
	/// throws MissingMethodException.
	/// </summary>
	public static void MessageHandler(ref Caramel.Handler<XDR.IMessage[]> handler, object __wrappedTarget, string method) {
		Type type = __wrappedTarget.GetType();
		System.Reflection.MethodInfo __method = type.GetMethod(method, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
		if (__method == null) throw new System.MissingMethodException(type.Name, method);
		// With a null oldHandler the direct match is skipped. Wrappers whose captured __method
		// Equals this MethodInfo are removed, so one target method is registered once.
		RemoveHandler(ref handler, null, "__method", __method);
		Type __paramType = __method.GetParameters()[0].ParameterType;
		AddHandler(ref handler, delegate(XDR.IMessage[] messages) {
			foreach (XDR.IMessage message in messages) {
				if (message.GetType() == __paramType) {
					__method.Invoke(__wrappedTarget, new object[]{message});
					break;
				}
			}
		});
	}

	/// <summary>
	/// Calls the handler at most once per interval, measured from registration and then from each
	/// call. Example: interval 2 registered at t=10 fires on the first update with t&gt;=12, then 2
	/// s after that firing frame. Registering the same handler again replaces the earlier timer.
	/// </summary>
	public static void TimedUpdater(Caramel.Handler __wrappedHandler, float __interval) {
		float __lastTime = Time.time;
		RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
		AddHandler(ref caramel.OnUpdate, delegate {
			if (Time.time - __lastTime >= __interval) {
				__wrappedHandler();
				__lastTime = Time.time;
			}
		});
	}
	/// <summary>
	/// Runs the handler on the next OnUpdate, then removes every OnUpdate wrapper that captured the
	/// same handler.
	/// </summary>
	public static void OnetimeUpdater(Caramel.Handler __wrappedHandler) {
		RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
		AddHandler(ref caramel.OnUpdate, delegate {
			__wrappedHandler();
			RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
		});
	}
	/// <summary>
	/// Earlier registrations are not removed first, so two calls with one handler both wait. When
	/// one fires, its RemoveHandler call drops every wrapper that captured that handler, including
	/// other pending delays and timers.
	/// </summary>
	public static void OnetimeUpdater(Caramel.Handler __wrappedHandler, float __delay) {
		float __lastTime = Time.time;
		AddHandler(ref caramel.OnUpdate, delegate {
			if (Time.time - __lastTime >= __delay) {
				__wrappedHandler();
				RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
			}
		});
	}
	/// <summary>
	/// The condition is polled each OnUpdate while it returns true; the first false unregisters it.
	/// </summary>
	public static void ConditionalUpdater(System.Func<bool> condition) {
		AddHandler(ref caramel.OnUpdate, new ConditionWrapper(condition).Update);
	}
	/// <summary>
	/// Passes a flavor on only when its kind equals __kind with ordinal string equality. Earlier
	/// filters for the same handler are removed first.
	/// </summary>
	public static void FlavorHandler(ref Caramel.Handler<Flavor> handler, Caramel.Handler<Flavor> __wrappedHandler, string __kind) {
		RemoveHandler(ref handler, __wrappedHandler);
		AddHandler(ref handler, delegate(Flavor flavor) {
			if (flavor.kind == __kind) {
				__wrappedHandler(flavor);
			}
		});
	}

	/// <summary>
	/// Holds the polled condition so Update can unregister itself.
	/// </summary>
	class ConditionWrapper {
		private System.Func<bool> _condition;
		
		public ConditionWrapper(System.Func<bool> condition) {
			_condition = condition;
		}
		
		public void Update() {
			if (!_condition()) {
				// A new Update delegate equals the registered one because target and method match,
				// so RemoveHandler takes its direct-removal path.
				RemoveHandler(ref caramel.OnUpdate, Update);
			}
		}
	}

	/// <summary>
	/// Removal keys on the captured field __wrappedHandler used by ErrorHandler, TimedUpdater,
	/// OnetimeUpdater and FlavorHandler.
	/// </summary>
	public static void RemoveHandler(ref Caramel.Handler handler, Caramel.Handler oldHandler) {
		RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
	}
	public static void RemoveHandler(ref Caramel.Handler handler, Caramel.Handler oldHandler, string fieldName, object fieldValue) {
		// GetInvocationList needs a non-null chain. The DefaultHandler refill at the end keeps
		// that true for chains managed here.
		Delegate[] invocationList = handler.GetInvocationList();
		
		// 직접 등록된 핸들러만 지우는 경우
		if (oldHandler != null && System.Array.IndexOf(invocationList, oldHandler) >= 0) {
			handler -= oldHandler;
		}
		else {
			// Otherwise every delegate whose target has a non-public instance field named
			// fieldName whose value Equals fieldValue is removed, not only the first.
			foreach (Delegate item in invocationList) {
				object item_target = item.Target;
				// Delegates with no target, such as those bound to static methods, cannot hold
				// captured fields and are skipped.
				if (item_target == null) {
					continue;
				}
				System.Reflection.FieldInfo target_field = item_target.GetType().GetField(fieldName, System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && fieldValue.Equals(target_field.GetValue(item_target))) {
					handler -= (Caramel.Handler) item;
				}
			}
		}
		
		// An emptied chain becomes Caramel.DefaultHandler() so later invocation and
		// GetInvocationList never meet null.
		if (handler == null) {
			handler = Caramel.DefaultHandler();
		}
	}
	/// <summary>
	/// Handler&lt;TArg&gt; form of the removal above, keyed on __wrappedHandler.
	/// </summary>
	public static void RemoveHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> oldHandler) {
		RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
	}
	/// <summary>
	/// Same two-stage removal as the non-generic version, with DefaultHandler&lt;TArg&gt; as the
	/// refill.
	/// </summary>
	public static void RemoveHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> oldHandler, string fieldName, object fieldValue) {
		Delegate[] invocationList = handler.GetInvocationList();
		
		// 직접 등록된 핸들러만 지우는 경우
		if (oldHandler != null && System.Array.IndexOf(invocationList, oldHandler) >= 0) {
			handler -= oldHandler;
		}
		else {
			foreach (Delegate item in invocationList) {
				object item_target = item.Target;
				if (item_target == null) {
					continue;
				}
				System.Reflection.FieldInfo target_field = item_target.GetType().GetField(fieldName, System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && fieldValue.Equals(target_field.GetValue(item_target))) {
					handler -= (Caramel.Handler<TArg>) item;
				}
			}
		}
		
		if (handler == null) {
			handler = Caramel.DefaultHandler<TArg>();
		}
	}
	/// <summary>
	/// Two-argument form, keyed on __wrappedHandler.
	/// </summary>
	public static void RemoveHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> oldHandler) {
		RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
	}
	/// <summary>
	/// Same two-stage removal for Handler&lt;TArg0, TArg1&gt;.
	/// </summary>
	public static void RemoveHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> oldHandler, string fieldName, object fieldValue) {
		Delegate[] invocationList = handler.GetInvocationList();
		
		// 직접 등록된 핸들러만 지우는 경우
		if (oldHandler != null && System.Array.IndexOf(invocationList, oldHandler) >= 0) {
			handler -= oldHandler;
		}
		else {
			foreach (Delegate item in invocationList) {
				object item_target = item.Target;
				if (item_target == null) {
					continue;
				}
				System.Reflection.FieldInfo target_field = item_target.GetType().GetField(fieldName, System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && fieldValue.Equals(target_field.GetValue(item_target))) {
					handler -= (Caramel.Handler<TArg0, TArg1>) item;
				}
			}
		}
		
		if (handler == null) {
			handler = Caramel.DefaultHandler<TArg0, TArg1>();
		}
	}
	/// <summary>
	/// Removes delegates bound directly to target, wrappers whose captured __wrappedTarget is
	/// target (as made by MessageHandler), and wrappers whose captured __wrappedHandler is bound to
	/// target. Comparison is by reference.
	/// </summary>
	public static void RemoveHandlers(ref Caramel.Handler handler, object target) {
		Delegate[] invocationList = handler.GetInvocationList();
		
		foreach (Delegate item in invocationList) {
			object item_target = item.Target;
			if (item_target == null) {
				continue;
			}
			if (item_target == target) {
				handler -= (Caramel.Handler) item;
			}
			else {
				Type type = item_target.GetType();
				System.Reflection.FieldInfo target_field = type.GetField("__wrappedTarget", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && target_field.GetValue(item_target) == target) {
					handler -= (Caramel.Handler) item;
					// Skips the __wrappedHandler check once the delegate is already removed.
					continue;
				}
				System.Reflection.FieldInfo field_field = type.GetField("__wrappedHandler", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (field_field != null && ((Delegate) field_field.GetValue(item_target)).Target == target) {
					handler -= (Caramel.Handler) item;
				}
			}
		}
		
		if (handler == null) {
			handler = Caramel.DefaultHandler();
		}
	}
	/// <summary>
	/// Handler&lt;TArg&gt; form of RemoveHandlers with the same three matches.
	/// </summary>
	public static void RemoveHandlers<TArg>(ref Caramel.Handler<TArg> handler, object target) {
		Delegate[] invocationList = handler.GetInvocationList();
		
		foreach (Delegate item in invocationList) {
			object item_target = item.Target;
			if (item_target == null) {
				continue;
			}
			if (item_target == target) {
				handler -= (Caramel.Handler<TArg>) item;
			}
			else {
				Type type = item_target.GetType();
				System.Reflection.FieldInfo target_field = type.GetField("__wrappedTarget", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && target_field.GetValue(item_target) == target) {
					handler -= (Caramel.Handler<TArg>) item;
					continue;
				}
				System.Reflection.FieldInfo field_field = type.GetField("__wrappedHandler", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (field_field != null && ((Delegate) field_field.GetValue(item_target)).Target == target) {
					handler -= (Caramel.Handler<TArg>) item;
				}
			}
		}
		
		if (handler == null) {
			handler = Caramel.DefaultHandler<TArg>();
		}
	}
	/// <summary>
	/// Two-argument form of RemoveHandlers with the same three matches.
	/// </summary>
	public static void RemoveHandlers<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, object target) {
		Delegate[] invocationList = handler.GetInvocationList();
		
		foreach (Delegate item in invocationList) {
			object item_target = item.Target;
			if (item_target == null) {
				continue;
			}
			if (item_target == target) {
				handler -= (Caramel.Handler<TArg0, TArg1>) item;
			}
			else {
				Type type = item_target.GetType();
				System.Reflection.FieldInfo target_field = type.GetField("__wrappedTarget", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (target_field != null && target_field.GetValue(item_target) == target) {
					handler -= (Caramel.Handler<TArg0, TArg1>) item;
					continue;
				}
				System.Reflection.FieldInfo field_field = type.GetField("__wrappedHandler", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				if (field_field != null && ((Delegate) field_field.GetValue(item_target)).Target == target) {
					handler -= (Caramel.Handler<TArg0, TArg1>) item;
				}
			}
		}
		
		if (handler == null) {
			handler = Caramel.DefaultHandler<TArg0, TArg1>();
		}
	}
#endregion
#region Misc
	// Loading Messages
	public static void AddProtocol(Type type) {
		// Only types that IsSubclassOf reports as deriving from XDR.IMessage are registered; any
		// other type is ignored.
		if (!type.IsSubclassOf(typeof(XDR.IMessage))) {
			return;
		}
		// Maps the type's public static nMsgID to the type, which LoadMessages uses to pick the
		// class to create.
		caramel.protocols[(int) type.InvokeMember("nMsgID", System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.GetField, null, null, null)] = type;
	}
	/// <summary>
	/// fields alternates name and value: ("nA", 1, "sB", "x") sets public field nA to 1 and sB to
	/// "x". It must have an even length, since fields[i + 1] is read for each name.
	/// </summary>
	public static XDR.IMessage MakeMessage(Type type, params object[] fields) {
		XDR.IMessage message = (XDR.IMessage) type.InvokeMember(null, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.CreateInstance, null, null, null);
		for (int i = 0; i < fields.Length; i += 2) {
			type.InvokeMember((string) fields[i], System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.SetField, null, message, new object[]{fields[i + 1]});
		}
		return message;
	}
	/// <summary>
	/// Typed wrapper; the cast fails if TMessage is not the created type.
	/// </summary>
	public static TMessage MakeMessage<TMessage>(params object[] fields) where TMessage : XDR.IMessage {
		return (TMessage) MakeMessage(typeof(TMessage), fields);
	}

	/// <summary>
	/// Each inner array becomes one bracketed line.
	/// </summary>
	public static string LogMessages(System.Collections.Generic.IEnumerable<XDR.IMessage[]> messages) {
		string log = string.Empty;
		foreach (XDR.IMessage[] roomMessages in messages) {
			log += "[" + LogMessages(roomMessages) + "]\n";
		}
		return log;
	}

	/// <summary>
	/// Output looks like "0 : T {a = 1,b = 2}1 : (null)", with no separator between entries.
	/// </summary>
	public static string LogMessages(XDR.IMessage[] messages) {
		string msg = string.Empty;
		for (int i = 0; i < messages.Length; i++) {
			msg += i.ToString() + " : ";

			XDR.IMessage message = messages[i];
			if (message == null) {
				msg += "(null)";
            }
			else {
				Type type = message.GetType();
            	System.Reflection.FieldInfo[] fields = type.GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
				msg += type.Name;
				msg += " {";
				int j = 0;
				// The last field is written after the loop so no trailing comma appears; a type
				// with no public fields gives "{}".
				for (; j < fields.Length - 1; j++) {
					msg += fields[j].Name + " = " + fields[j].GetValue(message) + ",";
				}
				if (j < fields.Length) {
					msg += fields[j].Name + " = " + fields[j].GetValue(message);
				}
				msg += "}";
			}
		}
		return msg;
	}
	/// <summary>
	/// The buffer is a run of packets, each [int length][int id][body]. Returns the first packet
	/// whose id matches TMessage's nMsgID, or default(TMessage) for a null or empty buffer or when
	/// none matches.
	/// </summary>
	public static TMessage LoadMessage<TMessage>(byte[] buffer) where TMessage : XDR.IMessage, new() {
		if (buffer == null || buffer.Length <= 0) {
			return default(TMessage);
		}
		
		// 프로토콜 종류
		int id = (int) typeof(TMessage).InvokeMember("nMsgID", System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.GetField, null, null, null);
		
		// 다룰 메모리 스트림
		MemoryStream memoryStream = new MemoryStream(buffer);

		// 읽기 스트림
		BinaryReader reader = new BinaryReader(memoryStream);
		
		// Packing된 모든 스트림
		while (memoryStream.Position <= memoryStream.Length - 8) {
			// 전체 패킷 길이
			int packetLength = XDR.Translator.Serializer.LoadInt(reader);
			
			// 프로토콜 종류
			int loadID = XDR.Translator.Serializer.LoadInt(reader);
			
			// 요청한것과 id가 다르면 지나감
			if (loadID != id) {
				// length counts the id and body but not itself, so the rest of the packet is
				// length - 4. Example: length 12 skips 8 body bytes. A length of 4 or less skips
				// nothing.
				if (packetLength - 4 > 0) {
					memoryStream.Seek(packetLength - 4, SeekOrigin.Current); // 리더기를 현재 리더기의 위치에 지정길이만큼 이동
				}
				continue;
			}
			
			// 메모리 할당
			TMessage message = new TMessage();
			
			// 로드
			XDR.Translator.Serializer.LoadMessage(reader, message);
			
			// The matched body is read by the serializer; the length field is not checked against
			// the bytes consumed.
			return message;
		}
		return default(TMessage);
	}
	/// <summary>
	/// Walks the whole buffer like LoadMessage but creates each packet from caramel.protocols.
	/// Unknown ids set ProtocolNotFound on caramel and are skipped, so decoding continues past
	/// them.
	/// </summary>
	public static XDR.IMessage[] LoadMessages(byte[] buffer) {
		if (buffer == null || buffer.Length <= 0) {
			return null;
		}
		
		System.Collections.Generic.List<XDR.IMessage> list = new System.Collections.Generic.List<XDR.IMessage>();
		
		// 다룰 메모리 스트림
		MemoryStream memoryStream = new MemoryStream(buffer);
		
		// 읽기 스트림
		BinaryReader reader = new BinaryReader(memoryStream);
		
		// Packing된 모든 스트림
		while (memoryStream.Position <= memoryStream.Length - 8) {
			// 전체 패킷 길이
			int packetLength = XDR.Translator.Serializer.LoadInt(reader);
			
			// 프로토콜 종류
			int loadID = XDR.Translator.Serializer.LoadInt(reader);
			
			Type type = null;
			if (!caramel.protocols.TryGetValue(loadID, out type)) {
				caramel.SetError(Caramel.Error.ProtocolNotFound, loadID.ToString(), "nMsgID=" + loadID);
				if (packetLength - 4 > 0) {
					memoryStream.Seek(packetLength - 4, SeekOrigin.Current); // 리더기를 현재 리더기의 위치에 지정길이만큼 이동
				}
				continue;
			}
			
			// 메모리 할당
			XDR.IMessage message = (XDR.IMessage) type.InvokeMember(null, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.CreateInstance, null, null, null);
			
			// 로드
			XDR.Translator.Serializer.LoadMessage(reader, message);
			
			// A compressed list message is not returned itself. Each entry is inflated and decoded
			// in list order, and entries with unknown ids are reported and skipped.
			if (message.GetID() == XXP_COMM_CompressMsgListToC.nMsgID) {
				foreach (_COMM_CompressMsg csmsg in ((XXP_COMM_CompressMsgListToC) message).vecMsg) {
					if (!caramel.protocols.TryGetValue(csmsg.nMsgId, out type)) {
						caramel.SetError(Caramel.Error.ProtocolNotFound, csmsg.nMsgId.ToString(), "nMsgId=" + csmsg.nMsgId);
						continue;
					}
					MemoryStream dst = new MemoryStream();
					UZip.Inflate(UZip.StreamWriter(dst), UZip.StreamReader(new MemoryStream(csmsg.vecData)));
					message = (XDR.IMessage) type.InvokeMember(null, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.CreateInstance, null, null, null);
					// Reading starts at byte 4 of the inflated data, skipping its first four
					// bytes.
					dst.Position = 4L;
					XDR.Translator.Serializer.LoadMessage(new BinaryReader(dst), message);
					list.Add(message);
				}
			}
			else {
				list.Add(message);
			}
		}
		// Null, not an empty array, when nothing was decoded.
		if (list.Count > 0) {
			return list.ToArray();
		}
		return null;
	}
	/// <summary>
	/// No length prefix is written; the bytes are only what message.Save writes. The writer is
	/// closed to flush it, and MemoryStream.ToArray still works after the stream closes.
	/// </summary>
	public static byte[] SaveMessage(XDR.IMessage message) {
		using(MemoryStream memoryStream = new MemoryStream()) {
			BinaryWriter writer = new BinaryWriter(memoryStream);
			message.Save(writer);
			writer.Close();
			return memoryStream.ToArray();
		}
	}
	/// <summary>
	/// Each message is preceded by its GetLength() value as an int, matching the length field that
	/// LoadMessages reads.
	/// </summary>
	public static byte[] SaveMessages(params XDR.IMessage[] messages) {
		using(MemoryStream memoryStream = new MemoryStream())
		{
			BinaryWriter writer = new BinaryWriter(memoryStream);

			foreach(XDR.IMessage message in messages) {
				XDR.Translator.Serializer.SaveInt(writer, message.GetLength());
				message.Save(writer);
            }
            writer.Close();

			return memoryStream.ToArray();
		}
	}
	public static XDR.IMessage[] ExtraMessages(XDR.IMessage[] messages, int id) { // doesn't make duplicate messages
		System.Collections.Generic.List<XDR.IMessage> extraMessages = new System.Collections.Generic.List<XDR.IMessage>();
		// Messages come back in chain order, not array order.
		foreach (int extraIndex in ExtraIndices(messages, id)) {
			extraMessages.Add(messages[extraIndex]);
		}
		return extraMessages.ToArray();
	}
	/// <summary>
	/// Follows a chain of ids. It finds the first message with the current id, records its index,
	/// and takes its public nExtraMsgID as the next id. It stops when no message matches, the field
	/// is absent, or the next id equals the current one. Example: A(id 5, extra 7), B(id 7, extra
	/// 7) from id 5 gives [0,1].
	/// </summary>
	public static System.Collections.Generic.List<int> ExtraIndices(XDR.IMessage[] messages, int id) {
		System.Collections.Generic.List<int> extraIndices = new System.Collections.Generic.List<int>();

		if (messages == null) {
			return extraIndices;
		}

		int currentID;
		do {
			currentID = id;
			for (int i = 0; i < messages.Length; i++) {
				XDR.IMessage message = messages[i];
				if (message != null && message.GetID() == currentID) { // 멤버변수에 nMsgID 필드가 있는지, equals / difference
					extraIndices.Add(i);
					System.Reflection.FieldInfo field = message.GetType().GetField("nExtraMsgID");
					if (field != null)
						id = (int) field.GetValue(message);
					break;
				}
			}
		} while (currentID != id);

		return extraIndices;
	}
	public static XDR.IMessage[] NormalizeMessages(XDR.IMessage[] messages, string keyName) {
		// Normalizes every index of the array.
		return NormalizeMessages(messages, keyName, ListRange(messages.Length));
	}
	public static XDR.IMessage[] NormalizeMessages(XDR.IMessage[] messages, string keyName, System.Collections.Generic.List<int> extraIndices) {
		// NormalizeMessages만 double 처리. raw 형태의 message를 평탄화시킴
		foreach (int i in extraIndices) {
			XDR.IMessage extra = messages[i];
			Type extraType = extra.GetType();
			// Messages that already have keyName are left unchanged.
			if (extraType.GetField(keyName, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance) == null) {
				System.Reflection.FieldInfo[] fields = extraType.GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
				foreach (System.Reflection.FieldInfo field in fields) {
					if (field.FieldType.GetField(keyName, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance) != null) { // KeyName을 nested struct로 가진 필드가 있다.
						// The array passed in is changed in place and then returned.
						messages[i] = (XDR.IMessage) field.GetValue(extra);
						break; // nested struct는 한 개인 것으로 전제.
					}
				}
			}
		}
		return messages;
	}
	/// <summary>
	/// Groups the elements of each message's generic collection fields by their keyName value.
	/// Elements with a null key are skipped, and a key seen again appends in encounter order.
	/// </summary>
	public static Table<object, XDR.IMessage[]> TransposeMessages(XDR.IMessage[] messages, string keyName) {
		LOG(1, "Before transposing messages,{0}", messages);
		Table<object, XDR.IMessage[]> dict = new Table<object, XDR.IMessage[]>();
		if (messages == null) {
			return dict;
		}
		foreach (XDR.IMessage message in messages) {
			if (message == null) {
				continue;
			}
			System.Reflection.FieldInfo[] fields = message.GetType().GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
			foreach (System.Reflection.FieldInfo field in fields) {
				Type t = field.FieldType;
				// GetInterface matches by the simple name "IEnumerable`1", so any generic
				// IEnumerable passes here. The element type is checked on the next lines.
				if (t.GetInterface(typeof(System.Collections.Generic.IEnumerable<XDR.IMessage>).Name) == null || !t.IsGenericType) { // field가 XDR.IMessage의 array가 아니면 continue
					continue;
				}
				Type genericArg = t.GetGenericArguments()[0]; // field의 array의 element의 type을 가져옴
				if (!genericArg.IsSubclassOf(typeof(XDR.IMessage))) { // element는 XDR.IMessage에서 상속받음
					continue;
				}
				System.Reflection.FieldInfo keyfield = genericArg.GetField(keyName, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
				if (keyfield == null) { // element의 type이 keyName으로 찾는 필드를 가짐
					continue;
				}
				System.Collections.IEnumerable elements = (System.Collections.IEnumerable) field.GetValue(message);
				foreach (XDR.IMessage element in elements) {
					object key = keyfield.GetValue(element);
					if (key == null) {
						continue;
					}
					XDR.IMessage[] list;
					if (!dict.TryGetValue(key, out list)) {
						list = new XDR.IMessage[]{ element };
					}
					else {
						// The array grows by one slot per added element.
						Array.Resize(ref list, list.Length + 1);
						list[list.Length - 1] = element;
					}
					dict[key] = list;
				}
			}
		}
		LOG(1, "After transposing messages,{0}", dict.Values);
		return dict;
	}
	/// <summary>
	/// Returns 0..count-1; a negative count throws from the List capacity argument.
	/// </summary>
	public static System.Collections.Generic.List<int> ListRange(int count) {
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>(count);
		for (int i = 0; i < count; i++) {
			list.Add(i);
		}
		return list;
	}
	/// <summary>
	/// Groups messages by their own public keyName field, skipping messages without it. Unlike
	/// TransposeMessages, null keys are not filtered.
	/// </summary>
	public static Table<object, XDR.IMessage[]> KeyMessages(XDR.IMessage[] messages, string keyName) {
		Table<object, XDR.IMessage[]> dict = new Table<object, XDR.IMessage[]>();
		foreach (XDR.IMessage message in messages) {
			System.Reflection.FieldInfo keyField = message.GetType().GetField(keyName, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
			if (keyField == null) {
				continue;
			}
			object key = keyField.GetValue(message);
			XDR.IMessage[] list;
			if (!dict.TryGetValue(key, out list)) {
				list = new XDR.IMessage[]{ message };
			}
			else {
				Array.Resize(ref list, list.Length + 1);
				list[list.Length - 1] = message;
			}
			dict[key] = list;
		}
		return dict;
	}
	/// <summary>
	/// Reads the string field and starts a request through CaramelInt, then polls CaramelString
	/// each update. Null means not ready and keeps polling. Empty calls __error. Anything else is
	/// written back into the field before __send.
	/// </summary>
	public static void ModerateMessage(XDR.IMessage __message, string __fieldToModerate, System.Action<XDR.IMessage> __send, System.Action<XDR.IMessage> __error) {
		System.Reflection.FieldInfo __field = __message.GetType().GetField(__fieldToModerate, System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance);
		int __convert = CaramelController.CaramelInt((string) __field.GetValue(__message), new long[]{14, 40, 0}).Value;
		ConditionalUpdater(delegate {
			string result = CaramelController.CaramelString(null, 14, 40, 100, __convert); // 다른 문자 정책으로 요청(blank, forbidden로 리턴)
			if (result == null) {
				return true;
			}
			if (result.Length <= 0) {
				__error(__message);
			}
			else {
				__field.SetValue(__message, result);
				__send(__message);
			}
			return false;
		});
	}
	/// <summary>
	/// Ids of 2 to 4 dash-separated integers, such as "1314-16-24-12", are sent for moderation. Any
	/// other id is handed back unchanged on the next update. Example: "a-1" and "1-2-3-4-5" pass
	/// through.
	/// </summary>
	public static void ModeratedString(string id, System.Action<string> __update) {
		string[] tokens = id.Split('-');
		if (tokens.Length > 1 && tokens.Length < 5) { // to get name and no from avatarID
			int num = 0;
			while (num < tokens.Length) {
				int dummy;
				if (!int.TryParse(tokens[num], out dummy)) {
					break;
				}
				num++;
			}
			if (num < tokens.Length) {
				OnetimeUpdater(delegate {
					__update(id);
				});
				return;
			}
		}
		else {
			OnetimeUpdater(delegate {
				__update(id);
			});
			return;
		}
		// Polling works like ModerateMessage. An empty result reports null, a result not starting
		// with '0' reports an empty string, and "0Name" reports "Name".
		int __revert = CaramelController.CaramelInt(id, new long[]{14, 41, 0}).Value; // ex) "1314-16-24-12"
		ConditionalUpdater(delegate {
			// \n, 공백, 빈문자열,특수문자('-')만 있을 경우도 필터링. flag는 변경 불가능...(ex.nick -> blank)
			string result = CaramelController.CaramelString(null, 14, 41, 100, __revert);
			if (result == null) {
				return true;
			}
			if (result.Length <= 0) {
				__update(null);
			}
			else if (result[0] != '0') { // forbidden
				__update(string.Empty);
			}
			else { // safe
				__update(result.Substring(1));
			}
			return false;
		});
	}
	#region Logging
	/// <summary>
	/// Calls compile only where CARAMEL_LOG or DEVELOPMENT_BUILD is defined at the call site, so
	/// argument expressions are not evaluated elsewhere.
	/// </summary>
	[System.Diagnostics.Conditional("CARAMEL_LOG")]
	[System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
	public static void LOG(int level, string format, params object[]args) {
		// Arguments are turned into readable text first: null becomes "(null)", a WWW becomes its
		// unescaped URL, and message arrays and room lists go through the formatters below.
		if (args != null && args.Length > 0) {
			object[] objs = new object[args.Length];
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == null) {
					objs[i] = "(null)";
				}
				else if (args[i] is UnityEngine.WWW) {
					objs[i] = System.Uri.UnescapeDataString(((UnityEngine.WWW) args[i]).url);
				}
				else if (args[i] is XDR.IMessage[]) {
					objs[i] = LogMessages((XDR.IMessage[]) args[i]);
				}
				else if (args[i] is System.Collections.Generic.IList<XDR.IMessage[]>) {
					objs[i] = LogMessages((System.Collections.Generic.IList<XDR.IMessage[]>) args[i]);
				}
				else if (args[i] is System.Collections.Generic.List<Room>) {
					objs[i] = LogRooms((System.Collections.Generic.List<Room>) args[i]);
				}
				else {
					objs[i] = args[i];
				}
			}
			caramel.OnLog(level, string.Format(format, objs));
		}
		else {
			// With no arguments the format text is logged verbatim, so braces in it are not
			// treated as placeholders.
			caramel.OnLog(level, format);
		}
	}
	/// <summary>
	/// Lists "index:number" pairs and puts the window [roomIndex, roomIndex + roomCount) in
	/// parentheses. Example: four rooms numbered 10 to 13 with first 1 and recent 2 give
	/// "{0:10(,1:11,2:12),3:13}". With first 0 the parenthesis opens before element 0.
	/// </summary>
	public static string LogRooms(System.Collections.Generic.List<Room> rooms) {
		string log = "{";
		int first = caramel.roomIndex;
		int recent = caramel.roomCount;
		// [first, first + recent)
		if (rooms.Count > 0) {
			int i = 0;
			if (first == 0) {
				log += "(";
			}
			log += i + ":" + rooms[i]._number;
			i++;
			while (i < first) {
				log += "," + i + ":" + rooms[i]._number;
				i++;
			}
			if (first > 0) {
				log += "(";
			}
			while (i < first + recent) {
				log += "," + i + ":" + rooms[i]._number;
				i++;
			}
			log += ")";
			while (i < rooms.Count) {
				log += "," + i + ":" + rooms[i]._number;
				i++;
			}
		}
		log += "}";
		return log;
	}
	#endregion
#endregion
}

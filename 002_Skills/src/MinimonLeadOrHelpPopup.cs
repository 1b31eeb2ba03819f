/*
 * Shows the currently equipped lead and helper minimon on two stages and lets the player equip the
 * chosen minimon in either role. ShowMinimonChoicePopup stores the candidate and calls
 * InitLeadOrHelpPopup, which reads lobby state to fill or clear stage 0 (lead) and stage 1
 * (helper). It also enables the help button only when a lead is equipped and the helper slot is
 * open. Selecting a role sends an equip message through LobbyRelay and locks both buttons for two
 * seconds, after which UnlockSelectButton restores them.
 */
using UnityEngine;
using System.Collections.Generic;

using XDR;

public class MinimonLeadOrHelpPopup : CaramelBehaviour {
	/// <summary>
	/// Index 0 is the lead stage and index 1 the helper stage; _minimonBase, _stars and _titles use
	/// the same indexes. PlayAnim(1) marks an occupied stage and PlayAnim(0) an empty one.
	/// </summary>
	public PackedSprite[] _stages;
	
	[SerializeField] MinimonBase[] _minimonBase;
	[SerializeField] GameObject[] _stars;
	public Vector3[] _starPos;
	[SerializeField] GameObject[] _titles;
	
	public MinimonList _minimon;
	
	public UIButton _selLeadButton;
	public UIButton _selHelpButton;
	public PackedSprite _selHelpText;
	/// <summary>
	/// Set by InitLeadOrHelpPopup and read by UnlockSelectButton, so a timed unlock never
	/// re-enables a help button that the last init disabled.
	/// </summary>
	private bool helpEnable;

	public void ShowMinimonChoicePopup(MinimonList minimon) {
		_minimon = minimon;

		InitLeadOrHelpPopup();
	}
	
	public void InitLeadOrHelpPopup() {
		if (LpLobbyControl.instance.lobbyEquipMinimon != MinimonList.None) {
			CreateMinimon(LpLobbyControl.instance.lobbyEquipMinimon, 0);				
			_stages[0].PlayAnim(1);
			
			_selHelpButton.SetColor(new Color(1,1,1,1));
			_selHelpButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			helpEnable = true;
			_selHelpText.SetColor(new Color(1,1,1,1));
		} else {
			
			InitStage(0);
			
			_selHelpButton.SetColor(new Color(1,1,1,0.5f));
			_selHelpButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			helpEnable = false;
			_selHelpText.SetColor(new Color(1,1,1,0.5f));
			
			// A helper equipped without a lead is logged as inconsistent and init stops here, so
			// the open-slot check and stage 1 setup are skipped and stage 1 keeps its previous
			// content.
			if (LpLobbyControl.instance.lobbyEquipHelpMinimon != MinimonList.None) {
				Logger.LogError("why not main, have sub???????!!");
				return;
			}
		}
		
		// Runs after either branch and can only disable, so help stays enabled only when a lead
		// exists and the helper slot is open.
		if (LpLobbyControl.instance._minimonMain._minimonEquip._helpMinimon._isOpen == false) {
			_selHelpButton.SetColor(new Color(1,1,1,0.5f));
			_selHelpButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			helpEnable = false;
			_selHelpText.SetColor(new Color(1,1,1,0.5f));
		} 	
		
		if (LpLobbyControl.instance.lobbyEquipHelpMinimon != MinimonList.None) {
			CreateMinimon(LpLobbyControl.instance.lobbyEquipHelpMinimon, 1);				
			_stages[1].PlayAnim(1);							
		} else {
			InitStage(1);
		}
	}
	
	private void InitStage(int array) {
		DelMinimon(array);
		_stages[array].PlayAnim(0);
		
		// Checks the array length first and skips an entry that is empty or already destroyed.
		if (_stars.Length > array && _stars[array]) {
			Destroy(_stars[array]);
		}
		
		// With no star the title sits at y 93; SetStar raises it to 110 to make room for the star.
		_titles[array].transform.localPosition = new Vector3(0, 93, 0);
	}
	
	private void SetStar(int starGrade, int array) {
		if (_stars.Length > array && _stars[array]) {
			Destroy(_stars[array]);
		}
		
		// Grade 0 leaves no star: the old one is already destroyed, and the title position is left
		// unchanged.
		if (starGrade == 0) {
			return;
		}
		
		// Grades 1 to 4 use _starArray[grade - 1], and any other value uses _starArray[4]. For
		// example, grade 3 gives index 2 and grade 7 gives index 4.
		if (starGrade == 1) {
			_stars[array] =  Instantiate(MinimonHatchResult.instance._starArray[0]) as GameObject;
		} else if (starGrade == 2) {
			_stars[array] =  Instantiate(MinimonHatchResult.instance._starArray[1]) as GameObject;
		} else if (starGrade == 3) {
			_stars[array] =  Instantiate(MinimonHatchResult.instance._starArray[2]) as GameObject;
		} else if (starGrade == 4) {
			_stars[array] =  Instantiate(MinimonHatchResult.instance._starArray[3]) as GameObject;
		} else {
			_stars[array] =  Instantiate(MinimonHatchResult.instance._starArray[4]) as GameObject;
		}
		
		_titles[array].transform.localPosition = new Vector3(0, 110, 0);
		
		_stars[array].transform.parent = _stages[array].transform;
		_stars[array].transform.localPosition = new Vector3(0,80,0);
		_stars[array].transform.localScale = new Vector3(0.4f, 0.4f, 1);
	}
	
	private void DelMinimon(int array) {
		if (null != _minimonBase[array]) {
			Destroy(_minimonBase[array].gameObject);
		}
	}

	private void CreateMinimon(MinimonList minimon, int array) {
		if (null != _minimonBase[array]) {
			Destroy(_minimonBase[array].gameObject);
		}

		// The created object may be null; the star is still set from the lobby grade below.
		_minimonBase[array] = MinimonManager.Instance.CreateMinimon(minimon, _stages[array].transform);
		
		if (null != _minimonBase[array]) {
			_minimonBase[array].transform.localPosition = new Vector3(0, 0, -1);
		}
		
		// Slot 0 takes the lead grade and any other slot takes the helper grade.
		if (array == 0 ) {
			SetStar(LpLobbyControl.instance.lobbyEquipMinimonGrade, array);
		} else {
			SetStar(LpLobbyControl.instance.lobbyEquipHelpMinimonGrade, array);			
		}
	}

	private void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Close);
		gameObject.SetActive(false);

		// Both close paths hide the popup and, if a root "/popups" object exists, move it back
		// under that object.
		GameObject popupsParentObject = GameObject.Find("/popups");

		if (null != popupsParentObject) {
			transform.parent = popupsParentObject.transform;
		}
	}
	
	public void ClosePopup() {
		Speaker.instance.Play(SoundTags.Close);
		gameObject.SetActive(false);

		GameObject popupsParentObject = GameObject.Find("/popups");

		if (null != popupsParentObject) {
			transform.parent = popupsParentObject.transform;
		}
	}
		
	/// <summary>
	/// Sends the same lead-equip message as OnSelectLeadMinimon but does not lock the buttons.
	/// </summary>
	public void OnSelectButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);

		List<IMessage> messages = new List<IMessage>();
		
		// send XXP_TELRERO_V41_0_EquipPetToS
		messages.Add(MakeMessage(typeof(XXP_TELRERO_V41_0_EquipPetToS),
		                         "userNo", (long)caramel.user._number,
								 "petID", (ushort)_minimon));

		LobbyRelay(messages.ToArray());
	}
	
	public void OnSelectLeadMinimon() {
		Logger.Log("OnSelectLeadMinimon _minimon = " + _minimon);
		Speaker.instance.Play(SoundTags.Button);

		List<IMessage> messages = new List<IMessage>();
		
		// send XXP_TELRERO_V41_0_EquipPetToS
		messages.Add(MakeMessage(typeof(XXP_TELRERO_V41_0_EquipPetToS),
		                         "userNo", (long)caramel.user._number,
		                         "petID", (ushort)_minimon));
		
		LobbyRelay(messages.ToArray());
		LockSelectButton();
	}
	
	public void OnSelectHelpMinimon() {
		Logger.Log("OnSelectHelpMinimon _minimon = " + _minimon);
		Speaker.instance.Play(SoundTags.Button);
		
		List<IMessage> messages = new List<IMessage>();
		
		// send XXP_TELRERO_V41_0_EquipSubPetToS
		messages.Add(MakeMessage(typeof(XXP_TELRERO_V41_0_EquipSubPetToS), "userNo", (long)caramel.user._number,
		                         "subPetSlot", (byte)0,
		                         "petID", (ushort)_minimon));
		
		LobbyRelay(messages.ToArray());
		LockSelectButton();
	}
	
	void LockSelectButton() {
		_selLeadButton.controlIsEnabled = false;
		_selHelpButton.controlIsEnabled = false;
		
		// Cancelling any pending unlock first restarts the timer, so the lock always lasts two
		// seconds from the latest call.
		if (this.IsInvoking(UnlockSelectButton)) {
			this.CancelInvoke(UnlockSelectButton);
		}
		
		this.Invoke(UnlockSelectButton, 2);
	}
	
	public void UnlockSelectButton() {
		_selLeadButton.controlIsEnabled = true;
		if (helpEnable) {
			_selHelpButton.controlIsEnabled = true;
		}
		
		// Cancelling here means a direct call also drops any pending timed unlock.
		if (this.IsInvoking(UnlockSelectButton)) {
			this.CancelInvoke(UnlockSelectButton);
		}
	}
}

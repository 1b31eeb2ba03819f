/*
 * Fills the minimon detail popup for one minimon and handles its buttons. InitMinimon is the entry
 * point: it builds the model under _stage, sets stars, marks, name and skill texts, plays a sound,
 * then picks a popup state from the lobby's equipped lead and help minimons. SetMinimonPopupState
 * sets panel frames, text colours and one of three apply-button setups, and that setup sets
 * _equipment. OnCloseButtonClicked reads _equipment and _popupState to either send an unequip
 * message or close. ClosePopup hides the object and moves it back under the root "/popups" object.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinimonSelect : CaramelBehaviour {
	public MinimonBase _minimonBase;			///< 미니몬 베이스
	
	const float MINIMON_SKILL_TEXT_SIZE = 22f; 	///< 미니몬 스킬 글자 크기	
	
	MinimonPopupState _popupState;					///< 팝업 상태
	MinimonList _minimon;
	public MinimonList 
		minimon {get{return _minimon;}}
	
	//---------------------------- From 150116 Renewal -----------------------
	public PackedSprite _mainTitle;				///< 상단의 "미니몬을" with or without 선택해주세요 텍스트 출력
	public PackedSprite _stage;					///< stage
	public GameObject[] _stars;					///< 별 모양 
	public GlobalText[] _names;					///< 미니몬 이름 텍스트
	
	public PackedSprite _leadTitle;				///< "대표 나피달 스킬" 글씨
	public PackedSprite[] _skillsExplains;		///< 미니몬 스킬 설명이 있는 배경
	public GlobalText[] _skillsTexts;				///< 미니몬 스킬 수치가 있는 글씨
	public SpriteText[] _skillsTexts_shadow;
	public GameObject _notEvolvable;				///< 진화할 수 없음 표시
	
	public PackedSprite _helpTitle;				///< "서브 나피달 스킬" 글씨
	public PackedSprite _helpSkillsExplain;		///< 미니몬 스킬 설명이 있는 배경
	public SpriteText _helpSkillText;			///< 미니몬 스킬 수치가 있는 글씨
	public SpriteText _helpSkillText_shadow;
	
	public UIButton _ApplyButton;				///< "착용하기 / 해제하기" 버튼
	public PackedSprite _ApplyText;				///< "착용하기 / 해제하기" 글씨
	public PackedSprite _CloseText;				///< "닫기" 글씨
	public PackedSprite _specialMark;			///< 특수 미니몬 표시
	public GlobalSprite _saleEnded;				///< 판매 종료 표시
	public GlobalSprite _birthDay;				///< 생일 미니몬 표기
	public Sprite _backRotate;					///< 배경이 회전됨
	public PackedSprite _backRotate5star;		///< 배경이 회전됨 (5성)
	public GameObject _leadBack;				///< 대표 배경
	public GameObject _helpBack;				///< 보조 배경
	
	bool _equipment;							///<  장착 중 플래그
	//------------------------------------------------------------------------

	void CreateMinimon(MinimonList minimon, bool hasMinimon) {
		
		// The previous model is destroyed first, so calling InitMinimon again replaces the model
		// instead of adding a second one.
		if(null != _minimonBase) {
			Destroy(_minimonBase.gameObject);
		}
		
		if(hasMinimon) {
			_minimonBase = MinimonManager.Instance.CreateMinimon(minimon, _stage.transform);
		} else {
			_minimonBase = MinimonManager.Instance.CreateShadow(minimon, _stage.transform);
		}
		
		if(null != _minimonBase) {
			_minimonBase.transform.parent = _stage.transform;
			// The model is offset by -1 on z from the stage's origin.
			_minimonBase.transform.localPosition = new Vector3(0f, 0f, -1f);			
			
			if(hasMinimon) {
				_minimonBase.animation.Play("Minimon_select");
				// Only the first enumerated clip is queued as a cross-fade after "Minimon_select",
				// because the loop breaks after one pass.
				foreach(AnimationState state in _minimonBase.animation) {
					_minimonBase.animation.CrossFadeQueued(state.name);
					break;
				}
			} else {
				_minimonBase.animation.Play();
			}
		}
	}
	
	/// <summary>
	/// A star of 1 to 5 shows exactly one of the five star objects, for example 3 shows _stars[2].
	/// Any other value leaves all five hidden.
	/// </summary>
	void SelectStar(int star) {
		for(int i = 0;i < 5;i++) {
			_stars[i].SetActive(false);
		}
		
		switch(star) {
		case 1:	_stars[0].SetActive(true);		break;
		case 2:	_stars[1].SetActive(true);		break;
		case 3:	_stars[2].SetActive(true);		break;
		case 4:	_stars[3].SetActive(true);		break;
		case 5:	_stars[4].SetActive(true);		break;
		}
	}

	void SetMinimonName(MinimonList minimon) {
		// Index 0 is the outline text and index 1 the main text, and both receive the same name.
		GlobalText outline = _names[0];
		string miniName = MinimonManager.GetMinimonName(minimon);
		_names[1].Text = miniName;
		outline.Text = miniName;
	}
	
	void SetMinimonSkillsExplain(MinimonList minimon) {	
		List<string> skillExplain;
		
		// Without Bootstrap and without a root "/Lobby" object, a fixed two-entry list is used
		// instead of the manager lookup.
		if(!Bootstrap.Exists() &&
			!GameObject.Find("/Lobby")) {
			skillExplain  = new List<string>();
			skillExplain.Add("first !");
			skillExplain.Add("second !");
		} else {
			skillExplain = MinimonManager.GetMinimonSkillExplain(minimon);
		}
		
		// All panels are hidden, then one panel is shown for each explanation. The explanation
		// count must not exceed the lengths of the three skill arrays.
		foreach(var t in _skillsExplains) {
			t.gameObject.SetActive(false);
		}
		
		for(int i = 0;i < skillExplain.Count;i++) {
			_skillsExplains[i].gameObject.SetActive(true);
			GlobalText t = _skillsTexts[i];
			string key = skillExplain[i];
			
			_skillsTexts_shadow[i].Text = key;
			t.Text = key;
			_skillsTexts[i].SetCharacterSize(MINIMON_SKILL_TEXT_SIZE);
			_skillsTexts_shadow[i].SetCharacterSize(MINIMON_SKILL_TEXT_SIZE);
		}
		
		//146:보조 미니몬 추가
		SpriteText helpT = _helpSkillText;
		// Only the first sub-skill explanation is shown, so the returned list needs at least one
		// entry.
		string helpKey = MinimonManager.GetSubMinimonSkillExplain(minimon)[0];
		
		_helpSkillText_shadow.Text = helpKey;
		helpT.Text = helpKey;
		_helpSkillText.SetCharacterSize(MINIMON_SKILL_TEXT_SIZE);
		_helpSkillText_shadow.SetCharacterSize(MINIMON_SKILL_TEXT_SIZE);
	}

	public void InitMinimon(MinimonList minimon, bool hasMinimon, int star, bool onSale) {
		_minimon = minimon;
		CreateMinimon(minimon, hasMinimon);
		SelectStar(star);
		_backRotate5star.gameObject.SetActive(false);
		_backRotate.gameObject.SetActive(false);
		
		// Only an owned minimon gets a rotating background: 4 stars uses _backRotate and 5 stars
		// uses _backRotate5star. Otherwise both stay hidden from the lines above.
		if (hasMinimon && star == 4) {
			_backRotate.gameObject.SetActive(true);
		} else if(hasMinimon && star == 5) {
			_backRotate5star.gameObject.SetActive(true);
		}

		SetEvolveInfo(minimon);
		
		//150112 Renewal
		SetMinimonName(minimon);
		SetMinimonSkillsExplain(minimon);
		
		// Bany always shows the special mark and the birthday mark and never the sale-ended mark.
		// For any other minimon, the special mark shows only when it is neither owned nor on sale,
		// and sale-ended shows whenever it is not on sale.
		if(minimon == MinimonList.Bany) {
			_specialMark.gameObject.SetActive(true);
			_saleEnded.gameObject.SetActive(false);
			_birthDay.gameObject.SetActive(true);
		} else {
			_specialMark.gameObject.SetActive(!hasMinimon && !onSale);
			_birthDay.gameObject.SetActive(false);
			_saleEnded.gameObject.SetActive(!onSale);
		}
		
		if(hasMinimon) {
			MinimonManager.Instance.PlayMinimonSound(minimon);
		} else {
			Speaker.instance.Play(SoundTags.Button);	
		}
		
		// The order matters: being equipped as lead, then as help, wins over plain ownership.
		if (LpLobbyControl.instance.lobbyEquipMinimon == _minimon) {
			SetMinimonPopupState(MinimonPopupState.LeadMinimon);
		} else if (LpLobbyControl.instance.lobbyEquipHelpMinimon == _minimon) {
			SetMinimonPopupState(MinimonPopupState.HelpMinimon);
		} else if (hasMinimon) {
			SetMinimonPopupState(MinimonPopupState.HasMinimon);
		} else {
			SetMinimonPopupState(MinimonPopupState.None);
		}
	}
	
	void SetEvolveInfo(MinimonList minimon) {
		// The marker is hidden first so that a value left from a previously shown minimon is
		// cleared.
		_notEvolvable.SetActive(false);
		
		//153 일반 진화 미니몬 수정 : 야콘 여신으로는 진화하나 보스 미니몬은 진화하지 못함.				
		if(MinimonMain.instance.IsNotEvolvablePet((int)minimon) == true) {
			_notEvolvable.SetActive(true);
		}
	}
	
	void SetMinimonPopupState(MinimonPopupState state) {
		_popupState = state;
		
		// Japanese maps to 0 and every other language to 1. This value is passed as the second
		// argument of each PlayAnim call below.
		int language = LPUIManager.language == SystemLanguage.Japanese
			? 0 : 1;
		
		// Each state shows the five lead panels and the sub panel either highlighted (frame 0 or
		// 1, light yellow text with a dark shadow) or dimmed (frame 2, brown text with an orange
		// shadow). The loops always touch five entries whatever the skill count.
		switch(state) {
		// Not owned: both backgrounds are hidden, every panel is dimmed and the apply button is
		// disabled.
		case MinimonPopupState.None:
			_leadBack.SetActive(false);
			_helpBack.SetActive(false);
			_leadTitle.PlayAnim(0, language);
			_helpTitle.PlayAnim(0, language);
			
			for(int i = 0;i < 5;i++) {
				_skillsExplains[i].PlayAnim(2);
				_skillsTexts[i].SetColor(new Color(0.57254905f, 0.2627451f, 0.03529412f));
				_skillsTexts_shadow[i].SetColor(new Color(0.8784314f, 0.5921569f, 0.21568628f));
			}
			
			_helpSkillsExplain.PlayAnim(2);
			_helpSkillText.SetColor(new Color(0.57254905f, 0.2627451f, 0.03529412f));
			_helpSkillText_shadow.SetColor(new Color(0.8784314f, 0.5921569f, 0.21568628f));
			
			_mainTitle.PlayAnim (2, language);
			_stage.PlayAnim(0);
			
			SetApplyButtonHasNotMinimon();
			break;
		// Owned but not equipped: both panels are highlighted and the apply button is enabled.
		case MinimonPopupState.HasMinimon:
			_leadBack.SetActive(true);
			_helpBack.SetActive(true);
			_leadTitle.PlayAnim(0, language);
			_helpTitle.PlayAnim(0, language);
			
			for(int i = 0;i < 5;i++) {
				_skillsExplains[i].PlayAnim(0);
				_skillsTexts[i].SetColor(new Color(1f, 0.9254902f, 0.62352943f));
				_skillsTexts_shadow[i].SetColor(new Color(0.2901961f, 0.11372549f, 0.0627451f));
			}
			
			_helpSkillsExplain.PlayAnim(1);
			_helpSkillText.SetColor(new Color(1f, 0.9254902f, 0.62352943f));
			_helpSkillText_shadow.SetColor(new Color(0.2901961f, 0.11372549f, 0.0627451f));
			
			_mainTitle.PlayAnim (2, language);
			_stage.PlayAnim(0);
			
			SetApplyButtonHasMinimon();
			break;
		// Equipped as lead: the lead panels are highlighted, the sub panel is dimmed and
		// _equipment becomes true.
		case MinimonPopupState.LeadMinimon:
			_leadBack.SetActive(true);
			_helpBack.SetActive(false);
			_leadTitle.PlayAnim(0, language);
			_helpTitle.PlayAnim(1, language);
			
			for(int i = 0;i < 5;i++) {
				_skillsExplains[i].PlayAnim(0);
				_skillsTexts[i].SetColor(new Color(1f, 0.9254902f, 0.62352943f));
				_skillsTexts_shadow[i].SetColor(new Color(0.2901961f, 0.11372549f, 0.0627451f));
			}
			
			_helpSkillsExplain.PlayAnim(2);
			_helpSkillText.SetColor(new Color(0.57254905f, 0.2627451f, 0.03529412f));
			_helpSkillText_shadow.SetColor(new Color(0.8784314f, 0.5921569f, 0.21568628f));
			
			_mainTitle.PlayAnim (0, language);
			_stage.PlayAnim(2);
			
			SetApplyButtonUseMinimon();
			break;
		
		// Equipped as help: the reverse of the lead case.
		case MinimonPopupState.HelpMinimon:
			_leadBack.SetActive(false);
			_helpBack.SetActive(true);
			_leadTitle.PlayAnim(1, language);
			_helpTitle.PlayAnim(0, language);
			
			for(int i = 0;i < 5;i++) {
				_skillsExplains[i].PlayAnim(2);
				_skillsTexts[i].SetColor(new Color(0.57254905f, 0.2627451f, 0.03529412f));
				_skillsTexts_shadow[i].SetColor(new Color(0.8784314f, 0.5921569f, 0.21568628f));
			}
			
			_helpSkillsExplain.PlayAnim(1);
			_helpSkillText.SetColor(new Color(1f, 0.9254902f, 0.62352943f));
			_helpSkillText_shadow.SetColor(new Color(0.2901961f, 0.11372549f, 0.0627451f));
			
			_mainTitle.PlayAnim (1, language);
			_stage.PlayAnim(1);
			
			SetApplyButtonUseMinimon();
			break;
		}
		
		// The three titles are paused after the switch, so each stays held on the animation chosen
		// above.
		_leadTitle.PauseAnim();
		_helpTitle.PauseAnim();
		_mainTitle.PauseAnim();
	}
	
	/// <summary>
	/// Owned, not equipped: full opacity, enabled, and text animation 0.
	/// </summary>
	void SetApplyButtonHasMinimon() {
		_equipment = false;
		
		_ApplyButton.SetColor(new Color(1f, 1f, 1f, 1f));
		_ApplyButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		
		_ApplyText.SetColor(new Color(1f, 1f, 1f, 1f));
		
		int language = LPUIManager.language == SystemLanguage.Japanese
			? 0 : 1;
		
		_ApplyText.PlayAnim(0, language);
		_ApplyText.PauseAnim();
		
		_CloseText.PlayAnim(0, language);
		_CloseText.PauseAnim();
	}
	
	/// <summary>
	/// Not owned: half opacity, disabled, and text animation 0.
	/// </summary>
	void SetApplyButtonHasNotMinimon() {
		_equipment = false;
		
		_ApplyButton.SetColor(new Color(1f, 1f, 1f, 0.5f));
		_ApplyButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		_ApplyText.SetColor(new Color(1f, 1f, 1f, 0.5f));
		
		int language = LPUIManager.language == SystemLanguage.Japanese
			? 0 : 1;
		
		_ApplyText.PlayAnim(0, language);
		_ApplyText.PauseAnim();
		
		_CloseText.PlayAnim(0, language);
		_CloseText.PauseAnim();
	}
	
	/// <summary>
	/// Equipped: the apply button is disabled and the close text switches to animation 1. With
	/// _equipment true, the close button then sends the unequip request.
	/// </summary>
	void SetApplyButtonUseMinimon() {
		_equipment = true;
		
		_ApplyButton.SetColor(new Color(1f, 1f, 1f, 0.5f));
		_ApplyButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		_ApplyText.SetColor(new Color(1f, 1f, 1f, 0.5f));
		
		int language = LPUIManager.language == SystemLanguage.Japanese
			? 0 : 1;
		
		_ApplyText.PlayAnim(1, language);
		_ApplyText.PauseAnim();
		
		_CloseText.PlayAnim(1, language);
		_CloseText.PauseAnim();
	}
	
	void OnCloseButtonClicked() {
		Logger.Log.Invoke("MinimonSelect.OnOkayButtonClicked");
		
		// While equipped, the close button unequips instead of closing, and the popup stays open
		// on this path.
		if(_equipment) {
			Speaker.instance.Play(SoundTags.Button);
		
			if(_popupState == MinimonPopupState.LeadMinimon) {
				
				// ! 보조 나피달 있으면 메인 나피달 못지움
				if(LpLobbyControl.instance.lobbyEquipHelpMinimon != MinimonList.None) {
					CaramelBehaviour.ShowOkayDialog(StringValues.MinimonCantUnEquipLead, null);
				} else {
					// The message type comes from typeof, followed by name/value pairs; here the
					// user number is sent as a long.
					CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V9_UnequipPetToS),
						"userNo", 		(long)CaramelBehaviour.caramel.user._number));
				}
			} else {
				// Any equipped state other than LeadMinimon reaches here, and
				// SetApplyButtonUseMinimon is used only for LeadMinimon and HelpMinimon.
				CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V29_6_UnequipSubPetToS),
					"userNo", 		(long)CaramelBehaviour.caramel.user._number,
					"subPetSlot",	(byte)0)); // 보조 미니몬은 해제할 수 없으므로 0으로 고정.
			}
		} else {
			ClosePopup();
		}
	}
	
	public void ClosePopup() {
		Logger.Log.Invoke("MinimonSelect.ClosePopup");
		
		Speaker.instance.Play(SoundTags.Close);
		
		// Deactivated before reparenting. If no "/popups" object exists, the popup keeps its
		// current parent.
		gameObject.SetActive(false);
		
		GameObject popup = GameObject.Find("/popups");
		if(null != (Object) popup) {
			transform.parent = popup.transform;
		}
	}
	
	public void OnSelectButtonClicked() {
		Logger.Log.Invoke("MinimonSelect.OnSelectButtonClicked");
		
		Speaker.instance.Play(SoundTags.Button);
		// The selection is passed to the lobby before the popup closes.
		LpLobbyControl.instance.OnMinimonSelect(_minimon);
		ClosePopup();
	}
	
	public void EquipPet() {
		ClosePopup();
	}
}

/*
 * Drives one slot in a minimon grid: a model or shadow placed at _minimonPos, a star badge, name
 * labels, and status marks for limited, new, chance-up, in-use and selected. Either
 * InitMinimonFrame overload fills the slot from a pet record, and SetHasMinimon swaps between a
 * real model and a shadow. The star and name are rebuilt only on first use or when the pet id
 * changes. When _parentContainer is set, every spawned model and star sprite is registered with it
 * and removed from it before being destroyed. Clicks are routed to the main, fusion or evolution
 * screen depending on the lobby state, and the Set...Mark methods redraw the marks for those
 * screens.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinimonFrame : MonoBehaviour
{
	/// <summary>
	/// Values are the animation indexes passed to _stage.PlayAnim: Detached (0) for an unselected
	/// stage, Attached (1) for a selected one.
	/// </summary>
	enum Menu { Detached, Attached }

	public int _index;
	public int _evolvePetId;
	private GameObject _star;

	public UIListItemContainer _parentContainer;
	public PackedSprite _stage;
	public GameObject _inUse;
	public GameObject _limited;
	public GameObject _birthdayLimited;
	public GameObject _newMark;
	public GameObject _chanceUpMark;
	public GameObject _limitedParent;
	public SpriteText _remainAmount;
	public GameObject _limitedSoldOut;
	public GameObject _minimonCountBoard;

	private bool _birthDayMinimon;
	public GlobalText _minimonName;
	public GlobalText _minimonNameShadow;
	public Transform _minimonPos;
	public MinimonBase _minimonBase;
	public Vector3 _starPos;
	public Sprite _backRotate;
	public PackedSprite _backRotate5star;
	public SpriteText _minimonCount;
	public GameObject _selectMark;

	private bool _hasMinimon = false;
	private bool _isLimited = false;
	private int _starLevel = 0;
	private bool _selected = false;
	public bool _notevolvablePet;
	private bool _onSale = true;
	/// <summary>
	/// Stays true until a pet record has been applied, which forces the model, star and name to be
	/// built on the first InitMinimonFrame call.
	/// </summary>
	private bool _init = true;
	private int _count = 0;
	public List<XXP_TELRERO_V30_5_MaterialInfo> _lstMaterialInfo;

	/// <summary>
	/// The setter also refreshes the count label; for example, a value of 3 shows "X3".
	/// </summary>
	public int count
	{
		get { return _count; }
		set { _count = value; _minimonCount.Text = "X" + _count.ToString(); }
	}

	/// <summary>
	/// Replays the attached animation when a selected frame is re-enabled, going through Invoke
	/// rather than calling it directly.
	/// </summary>
	void OnEnable()
	{
		if (_selected)
			Invoke("StartAttachedAnimation", 0);
	}

	/// <summary>
	/// Drops a pending replay so it does not fire after the frame has been disabled.
	/// </summary>
	void OnDisable()
	{
		if (IsInvoking("StartAttachedAnimation"))
			CancelInvoke("StartAttachedAnimation");
	}

	void StartAttachedAnimation()
	{
		if (_selected)
		{
			_stage.PlayAnim((int)Menu.Attached);
		}
	}

	/// <summary>
	/// Destroys any previous model, unregistering it from the container first, then creates the
	/// owned model for _index.
	/// </summary>
	private void InitActiveMinimon()
	{
		if (null != _minimonBase)
		{
			if (null != _parentContainer)
				_parentContainer.RemoveChild(_minimonBase._minimon.gameObject);
			Destroy(_minimonBase.gameObject);
		}

		_minimonBase = MinimonManager.Instance.CreateMinimon(_index, _minimonPos);

		// The frame is switched on while the model is added to the container, and afterwards
		// returned to its earlier active state.
		bool activeSelf = gameObject.activeSelf;
		if (!activeSelf)
			gameObject.SetActive(true);

		if (null != _parentContainer)
		{
			_parentContainer.AddChild(_minimonBase._minimon.gameObject);
		}

		if (!activeSelf)
			gameObject.SetActive(false);
	}

	/// <summary>
	/// Works like InitActiveMinimon but creates a shadow, and it does not toggle the frame's active
	/// state.
	/// </summary>
	private void InitShadowMinimon()
	{
		if (null != _minimonBase)
		{
			if (null != _parentContainer)
				_parentContainer.RemoveChild(_minimonBase._minimon.gameObject);
			Destroy(_minimonBase.gameObject);
		}

		_minimonBase = MinimonManager.Instance.CreateShadow(_index, _minimonPos);
		if (null != _parentContainer)
		{
			_parentContainer.AddChild(_minimonBase._minimon.gameObject);
		}
	}

	/// <summary>
	/// A rotating back is shown only for owned minimons: _backRotate at 4 stars, _backRotate5star
	/// at 5, and neither otherwise, so _starLevel must already be set. The model is rebuilt only
	/// when ownership changes or _init is set, so repeating the same value keeps the existing
	/// model.
	/// </summary>
	public void SetHasMinimon(bool hasMinimon)
	{
		_backRotate.gameObject.SetActive(false);
		_backRotate5star.gameObject.SetActive(false);
		if (hasMinimon)
		{
			if (_starLevel == 4) _backRotate.gameObject.SetActive(true);
			else if (_starLevel == 5) _backRotate5star.gameObject.SetActive(true);
		}

		if (hasMinimon != _hasMinimon || _init)
		{
			if (hasMinimon)
			{
				InitActiveMinimon();
			}
			else
			{
				InitShadowMinimon();
			}

			if (null != _minimonBase)
			{
				_minimonBase.animation.Play();
			}
		}
		_hasMinimon = hasMinimon;
	}
	/// <summary>
	/// Grade 0 leaves any existing star in place. Grades 1 to 4 pick _star[0] to _star[3], and any
	/// other value, including negatives or grades above 5, uses _star[4]; for example, grade 3
	/// picks _star[2].
	/// </summary>
	private void SetStar(int starGrade)
	{
		if (starGrade == 0) return;
		// The old star's sprites are unregistered from the container before the star is destroyed.
		if (_star != null)
		{
			if (null != _parentContainer)
			{
				Component[] list = _star.GetComponentsInChildren(typeof(PackedSprite));

				foreach (PackedSprite comp in list)
				{
					_parentContainer.RemoveChild(comp.gameObject);
				}
			}
			Destroy(_star);
		}

		if (starGrade == 1) _star = Instantiate(MinimonMain.instance._star[0]) as GameObject;
		else if (starGrade == 2) _star = Instantiate(MinimonMain.instance._star[1]) as GameObject;
		else if (starGrade == 3) _star = Instantiate(MinimonMain.instance._star[2]) as GameObject;
		else if (starGrade == 4) _star = Instantiate(MinimonMain.instance._star[3]) as GameObject;
		else _star = Instantiate(MinimonMain.instance._star[4]) as GameObject;
		_star.transform.parent = transform;
		_star.transform.localPosition = _starPos;

		// Each PackedSprite under the new star is registered with the container.
		if (null != _parentContainer)
		{
			Component[] list = _star.GetComponentsInChildren(typeof(PackedSprite));

			foreach (PackedSprite comp in list)
			{
				_parentContainer.AddChild(comp.gameObject);
			}
		}

	}

	public void SetMinimonName()
	{
		string name = MinimonManager.GetMinimonName((MinimonList)_index);

		_minimonName.Text = name;
		_minimonNameShadow.Text = name;
	}

	// mode : inventory
	public void InitMinimonFrame(XXP_TELRERO_V41_0_PetSlot minimon, bool myMinimon = true, bool setFirst = false)
	{
		// A different pet id raises _init, so the star and name are rebuilt only then. An id of 0
		// hides the names and returns early, leaving the other marks as they were.
		if (_index != minimon.id)
			_init = true;

		_index = minimon.id;
		_evolvePetId = minimon.evolvePetId;

		if (_index == (int)MinimonList.Bany)
			_birthDayMinimon = true;

		if (minimon.id == 0)
		{
			_minimonName.gameObject.SetActive(false);
			_minimonNameShadow.gameObject.SetActive(false);
			return;
		}

		_starLevel = minimon.grade;
		_onSale = minimon.onSale;
		// A pet counts as limited only while it is on sale.
		_isLimited = minimon.isLimited && _onSale;
		count = (int)minimon.petCount;
		_notevolvablePet = minimon.showNotEvolvable;
		_lstMaterialInfo = minimon.materialList;

		if (_birthDayMinimon)
			_birthdayLimited.SetActive(_isLimited);
		else
			_limited.SetActive(_isLimited);

		_newMark.SetActive(minimon.isNew);
		_chanceUpMark.SetActive(minimon.isFreqUp);

		_selectMark.SetActive(false);
		_limitedParent.SetActive(minimon.isLimitedQuantities);
		// A limited-quantity pet with 0 left hides the counter and shows sold out. Otherwise the
		// remaining amount is shown with group separators and no decimals, for example 1200
		// becomes "1,200" under an English culture.
		if (minimon.isLimitedQuantities && minimon.limitedQuantities == 0)
		{
			_limitedParent.SetActive(false);
			_limitedSoldOut.SetActive(true);
		}
		else
		{
			_remainAmount.Text = minimon.limitedQuantities.ToString("N0");
			_limitedSoldOut.SetActive(false);
		}

		// This call must come after _starLevel is assigned, because SetHasMinimon picks the
		// rotating back from it.
		SetHasMinimon(minimon.isOwned);

		if (setFirst && null != _minimonBase)
		{
			_minimonBase._minimon.SetFirstItem();
		}

		if (_init)
		{
			SetStar(minimon.grade);
			SetMinimonName();
		}

		_init = false;
	}

	// mode : gotcha
	public void InitMinimonFrame(XXP_TELRERO_V41_0_GotchaPetInfo minimon, bool myMinimon = true, bool setFirst = false)
	{
		// Every gacha pet is shown as owned, with no evolve target (-1), not on sale, no quantity
		// limit and no count board.
		if (_index != minimon.id)
			_init = true;

		_index = minimon.id;
		_evolvePetId = -1;

		if (_index == (int)MinimonList.Bany) _birthDayMinimon = true;

		if (minimon.id == 0)
		{
			_minimonName.gameObject.SetActive(false);
			_minimonNameShadow.gameObject.SetActive(false);
			return;
		}

		_starLevel = minimon.grade;
		_onSale = false;
		_isLimited = minimon.isLimited;

		if (_birthDayMinimon)
			_birthdayLimited.SetActive(_isLimited);
		else
			_limited.SetActive(_isLimited);

		_newMark.SetActive(minimon.isNew);
		_chanceUpMark.SetActive(minimon.isFreqUp);

		_selectMark.SetActive(false);
		_limitedParent.SetActive(false);
		_limitedSoldOut.SetActive(false);

		SetHasMinimon(true);

		if (setFirst && null != _minimonBase)
		{
			_minimonBase._minimon.SetFirstItem();
		}

		if (_init)
		{
			SetStar(minimon.grade);
			SetMinimonName();
		}

		_minimonCountBoard.SetActive(false);

		_init = false;
	}

	/// <summary>
	/// For limited pets, the limited badge is hidden while the slot is selected and restored when
	/// it is deselected. _selected lets OnEnable replay the attached animation.
	/// </summary>
	public void SetSlectStage(bool select)
	{
		if (select)
		{
			_stage.PlayAnim((int)Menu.Attached);
			_inUse.SetActive(true);
			if (_isLimited)
			{
				if (_birthDayMinimon) _birthdayLimited.SetActive(false);
				else _limited.SetActive(false);
			}
		}
		else
		{
			_stage.PlayAnim((int)Menu.Detached);
			_inUse.SetActive(false);
			if (_isLimited)
			{
				if (_birthDayMinimon) _birthdayLimited.SetActive(true);
				else _limited.SetActive(true);
			}
		}
		_selected = select;
	}

	public void DestroyMySelf()
	{
	}

	public void OnClickedMinimon()
	{
		Logger.Log("OnClickedMinimon index = " + _index.ToString() + " equipminimon = " + (int)LpLobbyControl.instance.lobbyEquipMinimon);

		// Indexes at or beyond the manager's minimon count are ignored.
		if (_index >= MinimonManager.Instance.GetMinimonCount())
			return;


		if (LpLobbyControl.instance.pCurrState == LobbyState.MinimonMain)
		{
			MinimonMain.instance.OnClickedMinimon(_index, _hasMinimon, _starLevel, _onSale);
		}
		else if (LpLobbyControl.instance.pCurrState == LobbyState.MiniMonFusion)
		{
			// In fusion, the equipped or help minimon is refused while only one copy remains. Any
			// other slot with at least one copy is passed on.
			if ((_index == (int)LpLobbyControl.instance.lobbyEquipMinimon && count == 1)
				|| (_index == (int)LpLobbyControl.instance.lobbyEquipHelpMinimon && count == 1))
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.FusionWarningInuseMinimon, null, null);
			}
			else if (count > 0)
			{
				LpLobbyControl.instance._minimonFusion.OnMinimonSelect(_index, _starLevel, this);
			}
		}
		else if (LpLobbyControl.instance.pCurrState == LobbyState.MiniMonEvolution)
		{
			// In evolution, the equipped or help minimon is refused at 5 copies or fewer. Other
			// slots are passed on whatever their count.
			if ((_index == (int)LpLobbyControl.instance.lobbyEquipMinimon && count <= 5)
			|| (_index == (int)LpLobbyControl.instance.lobbyEquipHelpMinimon && count <= 5))
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.EvolutionWarningInuseMinimon, null, null);
			}
			else
			{
				LpLobbyControl.instance._minimonEvolution.OnMinimonSelect(_index, _starLevel, this);
			}
		}
	}

	/// <summary>
	/// The equipped or help minimon with one copy shows in-use, and a count of 0 shows nothing.
	/// Otherwise the select mark appears only on matching grades; for example,
	/// SetSelectFusionMark(3) marks only 3-star slots that have copies.
	/// </summary>
	public void SetSelectFusionMark(int starLevel = 0)
	{
		if ((_index == (int)LpLobbyControl.instance.lobbyEquipMinimon && count == 1)
			|| (_index == (int)LpLobbyControl.instance.lobbyEquipHelpMinimon && count == 1))
		{
			_inUse.SetActive(true);
			_selectMark.SetActive(false);
		}
		else if (count == 0)
		{
			_inUse.SetActive(false);
			_selectMark.SetActive(false);
		}
		else
		{
			_inUse.SetActive(false);
			_selectMark.SetActive(starLevel == _starLevel && count > 0);
		}
	}

	/// <summary>
	/// The equipped or help minimon with fewer than 5 copies shows in-use. Otherwise the select
	/// mark needs bShow, at least 5 copies, and an evolvable pet.
	/// </summary>
	public void SetSelectEvolutionMark(bool bShow)
	{
		if ((_index == (int)LpLobbyControl.instance.lobbyEquipMinimon && count < 5)
			|| (_index == (int)LpLobbyControl.instance.lobbyEquipHelpMinimon) && count < 5)
		{
			_inUse.SetActive(true);
			_selectMark.SetActive(false);
		}
		else
		{
			_inUse.SetActive(false);
			_selectMark.SetActive(bShow && count >= 5 && _notevolvablePet == false && count > 0);
		}
	}
}

/*
 * Drives one cell of a frame-selection list. InitFrame replaces the shown frame sprite with one
 * created by FrameManager for the given index, re-registers the new frame and its children with
 * the parent list container, and shows the cell as open. SetOpen then records whether the frame is
 * owned, toggles the lock and open visuals, and sets the button state. The five achievement frames
 * stay clickable and show a question mark even when locked. OnClicked passes owned frames to
 * UserFrameControlNew and shows a hint dialog for locked achievement frames.
 */
using UnityEngine;

public class FrameItems : MonoBehaviour
{
	#region inspector argument
	public UIListItemContainer _parentContainer;

	public GameObject _lock;
	public GameObject _open;

	public PackedSprite _lockIcon;

	// 업적으로 획득할 수 있는 프레임 보상의 자물쇠들 
	public GlobalSprite		_lockIcon_QuestHero;
	public GlobalSprite		_lockIcon_LeagueChampion;
	public GlobalSprite		_lockIcon_QuestMaster;
	public GlobalSprite		_lockIcon_RaidMaster;
	public GlobalSprite		_lockIcon_QuestLegend;

	public PackedSprite		_QuestionMark;

	public PackedSprite _selectBorder;
	public PackedSprite _frame;
	public Transform	_tranFormFrame;
	public UIButton		_buttonMyself;
	#endregion

	#region public Member Variable
	public int			_index;
	#endregion

	#region private Member Variable
	bool				m_bIsOpenFrame;
	#endregion

	#region MonoBehaviour Method
	void OnEnable()
	{
		// A zero-delay Invoke defers the animation start until after OnEnable returns. OnDisable
		// cancels it if the object is disabled before it fires.
		Invoke("StartAttachedAnimation", 0.0f);
	}

	void OnDisable()
	{
		if (IsInvoking("StartAttachedAnimation"))
			CancelInvoke("StartAttachedAnimation");
	}
	#endregion

	#region private Method
	private void StartAttachedAnimation()
	{
		if (null != _frame && _frame.animations.Length > 0)
			_frame.PlayAnim(0);
	}
	#endregion

	#region public Method
	public void InitFrame(int index)
	{
		Logger.Log(string.Format("FrameItems::InitFrame() FrameIndex : {0}", index));
		
		_index = index;

		if (null != _frame)
		{
			// The old frame and its direct children are removed from the container before the
			// frame is destroyed, mirroring how they were added below.
			if (null != _parentContainer)
			{
				for (int i = 0; i < _frame.transform.childCount; ++i)
					_parentContainer.RemoveChild(_frame.transform.GetChild(i).gameObject);

				_parentContainer.RemoveChild(_frame.gameObject);
			}
			
			Destroy(_frame.gameObject);
		}

		_frame = FrameManager.Instance.CreateFrame(_index, _tranFormFrame);
		if (null != _frame)
			_frame.transform.localPosition = Vector3.zero;

		// Only direct children of the new frame are registered, which matches the removal loop
		// above.
		if (null != _parentContainer && null != _frame)
		{
			_parentContainer.AddChild(_frame.gameObject);

			for (int i = 0; i < _frame.transform.childCount; ++i)
				_parentContainer.AddChild(_frame.transform.GetChild(i).gameObject);
		}
		
		// InitFrame always leaves the cell open and unselected, whatever the ownership. SetOpen is
		// what applies the lock state afterwards.
		_open.SetActive(true);
		_lock.SetActive(false);
		_selectBorder.gameObject.SetActive(false);
	}
	public void SelectItem(bool _value)
	{
		_selectBorder.gameObject.SetActive(_value);
	}

	/// <summary>
	/// Only 1 counts as owned, so any other value, such as 0 or 2, locks the cell.
	/// </summary>
	public void SetOpen(int _value)
	{
		if (_value == 1)
			m_bIsOpenFrame = true;
		else
			m_bIsOpenFrame = false;

		_open.SetActive(_value == 1);
		_lock.SetActive(!(_value == 1));
		_selectBorder.gameObject.SetActive(false);

		if (null != _QuestionMark)
			_QuestionMark.gameObject.SetActive(false);

		if (_value == 1)	// 프레임을 획득 햇다면...
		{
			_buttonMyself.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		else if (IsAchievementFrame(_index))
		{
			_buttonMyself.SetControlState(UIButton.CONTROL_STATE.NORMAL);

			if (null != _QuestionMark)
				_QuestionMark.gameObject.SetActive(true);
		}
		else
		{
			_buttonMyself.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}

	void OnClicked()
	{
		Speaker.instance.Play(SoundTags.Button);

		// A locked frame that is not an achievement frame does nothing here beyond the click
		// sound, and SetOpen also disables its button.
		if (m_bIsOpenFrame)	// 프래임 획득 햇을 때
		{
			UserFrameControlNew.instance.OnClickedFrame(_index);
		}
		else if (IsAchievementFrame(_index))	// 업적으로 얻는 프레임 일 때
		{
			OnActiveAchievementFramePopup(_index);
		}
	}
	#endregion

	#region private Method
	private bool IsAchievementFrame(int nIndex)
	{
		if (nIndex == (int)FrameIndex.FRAME_QUEST_HERO ||
			nIndex == (int)FrameIndex.FRAME_LEAUGE_CHAMPION ||
			nIndex == (int)FrameIndex.FRAME_QUEST_MASTER ||
			nIndex == (int)FrameIndex.FRAME_RAID_MASTER ||
			nIndex == (int)FrameIndex.FRAME_QUEST_LEGEND)
		{
			return true;
		}

		return false;
	}

	private void OnActiveAchievementFramePopup(int nIndex)
	{
		string strPopText = null;

		switch (nIndex)
		{
			case (int)FrameIndex.FRAME_QUEST_HERO :
				strPopText = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_FRAME_POPUP_040);
				break;
			case (int)FrameIndex.FRAME_LEAUGE_CHAMPION :
				strPopText = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_FRAME_POPUP_067);
				break;
			case (int)FrameIndex.FRAME_QUEST_MASTER :
				strPopText = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_FRAME_POPUP_071);
				break;
			case (int)FrameIndex.FRAME_RAID_MASTER :
				strPopText = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_FRAME_POPUP_087);
				break;
			case (int)FrameIndex.FRAME_QUEST_LEGEND :
				strPopText = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_FRAME_POPUP_096);
				break;
			// OnClicked only calls this for the five achievement indexes, so this branch is not
			// reached from there.
			default :
				strPopText = "No Text";
				break;
		}

		CaramelBehaviour.ShowOkayDialog(strPopText, null);
	}
	#endregion
}

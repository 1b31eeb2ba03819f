/*
 * Shows one ranked user as a list row: the rank setter writes the number, isMine toggles the
 * highlight background, and frame and pet are rebuilt on request. SetFrame only stores an index,
 * so CreateFrame must follow it to show the frame.
 */
using UnityEngine;

/// <summary>
/// One row of the last daily-league ranking: nickname, score, portrait, frame and pet of a user.
/// </summary>
public class LeagueRankingItem : UIListItemContainer
{
	public SpriteText _nickname;
	public SpriteText _score;
	public SpriteText _rank;
	public Sprite _profile;
	public GameObject _bgMine;
	public Transform _frameParent;
	public Transform _minimonParent;
	public UIButton _minimonButton;
	public UIButton _frameButton;

	public string _photoUrl;
	public long _userNo;

	private uint _rankValue;
	private int _frameIndex;
	private PackedSprite _frame;
	private MinimonBase _minimonBase;

	public bool isMine
	{
		get { return _bgMine.activeSelf; }
		set { _bgMine.SetActive(value); }
	}

	public uint rank
	{
		get { return _rankValue; }
		set
		{
			_rankValue = value;
			// N0 adds group separators and drops decimals in the current culture, so 12345 shows
			// as "12,345".
			_rank.Text = value.ToString("N0");
		}
	}

	public void SetFrame(int index)
	{
		_frameIndex = index;
	}

	/// <summary>
	/// Replaces the row's frame with the one of the index last set.
	/// </summary>
	public void CreateFrame()
	{
		if (_frame != null)
		{
			RemoveChild(_frame.gameObject);
			Destroy(_frame.gameObject);
		}

		_frame = FrameManager.Instance.CreateFrame(_frameIndex, _frameParent);
		// With no frame for the index, the old one is already destroyed, so the row shows none.
		if (_frame == null)
			return;
		_frame.transform.localPosition = new Vector3(0f, 0f, -5f);
		AddChild(_frame.gameObject);
	}

	public void SetMinimon(MinimonList minimon)
	{
		if (_minimonBase != null)
		{
			RemoveChild(_minimonBase._minimon.gameObject);
			Destroy(_minimonBase.gameObject);
			_minimonBase = null;
		}

		// None only clears the row's pet; nothing is created.
		if (minimon == MinimonList.None)
			return;

		_minimonBase = MinimonManager.Instance.CreateMinimon(minimon, _minimonParent);
		_minimonBase.transform.localPosition = new Vector3(0f, 0f, -1f);
		AddChild(_minimonBase._minimon.gameObject);
	}
}

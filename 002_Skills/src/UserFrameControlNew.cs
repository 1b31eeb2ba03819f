/*
 * Shows a user's profile card with portrait, nickname and equipped frame, plus a scrollable grid
 * of every frame with its open and locked state. InitFrames drives it: the grid is built once from
 * FrameManager, and then each call applies the inventory, equips the given frame and, for someone
 * else's profile, disables the frame buttons. Clicking a frame equips it at once when neither
 * Bootstrap nor a /Lobby object exists. Otherwise it sends an equip request, and the reply,
 * OnEquipFrame, equips the frame and updates the other views that show the player's frame.
 * Portrait loading follows the enabling and disabling of the object.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UserFrameControlNew : MonoBehaviour
{
    private string _photoUrl = string.Empty;                //유저 사진
    private long _userNo;                                    //유저 번호

	/// <summary>
	/// Holds the last frame index applied or requested; -1 matches no index, so the next click
	/// sends a request.
	/// </summary>
	private int _equipFrameIndex = -1;

    public DynamicText _nickname;                            //유저 닉네임
    public Sprite _profile;                                 //유저 이미지
    public Texture2D _defaultTexture;                    //원래 이미지

    private PackedSprite _frame;                            //유저가 착용하고 있는 프레임
    public Transform _tranFormFrame;                        //프레임이 생성될 위치

	private FrameItems[] _frames;		// 보유한 프레임들.
	private FrameListItemContainer[] _frameLists;	// 한줄에 보여지는 프레임

	public UIScrollList _list;
	public FrameListItemContainer _frameListSet;

	// FrameItem 가져온다. 최초 1회.
	private bool m_bInitialize = false;

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static UserFrameControlNew instance
    {
        get;
        private set;
    }
    public static Caramel caramel { get { return Caramel.instance; } }		// 맞춰줌.

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Builds the grid only once; later calls return immediately. _frames keeps the size of the
	/// first inventory, and SettingFrame pads or ignores any later difference.
	/// </summary>
	private void CreateFrameAll(int nServerFrameCount)
	{
		if( true == m_bInitialize )
		{
			return;
		}

		int nFrameCount = FrameManager.Instance.GetFrameCount();
		if (nServerFrameCount > nFrameCount)		// 클라이언트에서 아직 추가되기 않았다면.
		{
			nServerFrameCount = nFrameCount;
		}

		_frames = new FrameItems[nServerFrameCount];

		// Rows are counted at four frames each, so 10 frames give ceil(2.5) = 3 rows.
		int nLineCount = Mathf.CeilToInt(nServerFrameCount / 4.0f);
		Logger.LogWarning("ServerFrameCount = " + nServerFrameCount + ", frameSet Count = " + nLineCount);

		_frameLists = new FrameListItemContainer[nLineCount];
		int frameIndex = 0;
		// Slots are filled in a fixed order. The first slot gets index 0, the following slots
		// count down from nServerFrameCount - 1 to 1, and any slots left after that are hidden.
		// For example, 6 frames in two rows of four give 0, 5, 4, 3, 2, 1, hidden, hidden.
		for (int i = 0; i < _frameLists.Length; ++i)
		{
			_frameLists[i] = _list.CreateItem(_frameListSet.gameObject) as FrameListItemContainer;

			for (int j = 0; j < _frameLists[i].frames.Length; j++)
			{
				// frameIndex.-1 ~ nFrameCount - 1

				int nTmpIndex = nFrameCount - 1;
				if (frameIndex < 0)		// Index, 없으면 비활성화.
				{
					_frameLists[i].frames[j].gameObject.SetActive(false);
				}
				else if (nTmpIndex < frameIndex) 
				{
					// Retries the same slot with the next lower index while the counter is past
					// the client's last frame.
					frameIndex--;
					j--;
					continue;
				}
				else
				{
					// 컨테이너에는 있는데 없다면 비활성화. 하지만 Frame Index 는 증가시킴.
					if (frameIndex >= 0)
					{
						_frames[frameIndex] = _frameLists[i].frames[j];
						_frames[frameIndex].InitFrame(frameIndex);
					}
					else		// 음수면, 위에서 비활성화 시켰고 증가 시키지 않음.  
					{
						_frameLists[i].frames[j].gameObject.SetActive(false);	// 0 으로 만들지 않는다면 활성화 된다. 
					}

					if (0 == frameIndex)
					{
						// After index 0 is placed, the counter jumps to the top so that the
						// decrement below yields the highest index.
						frameIndex = nServerFrameCount;		
					}

					// 마지막 Lobby Frame Index ++
					frameIndex--;

					// -1 이면 비활성화 시킴
					if (0 == frameIndex)
					{
						// Reaching 0 again means every index from 1 upward has been placed, and -1
						// marks the remaining slots as hidden. With a single frame, this happens
						// straight after index 0.
						frameIndex = -1;
					}
				}
			}
		}

		m_bInitialize = true;
	}
	
    void OnEnable()
    {
		// A URL takes priority. Without one, a nonzero user number tries a texture from
		// Versioning, and a null result leaves the current texture in place.
		if (!string.IsNullOrEmpty(_photoUrl))
		{
			PortraitLoader.Download(_profile, _photoUrl, _userNo);
		}
		else if (_userNo != 0)
		{
			var fileTexture = Versioning.TryLoadTexture(_userNo);
			if (null != fileTexture)
			{
				_profile.renderer.material.mainTexture = fileTexture;
			}
		}
    }

	/// <summary>
	/// 창이 닫히면 다운로드도 정지시킨다.
	/// </summary>
	void OnDisable()
	{
		PortraitLoader.CancelDownload(_photoUrl, _userNo);
		// Runs on every disable, including when _photoUrl is empty.
		SetDefaultTexture();
	}

	/// <summary>
	/// Same rule as in the friend row: only a texture with an empty name is destroyed and swapped
	/// for _defaultTexture.
	/// </summary>
	private void SetDefaultTexture()
	{
		if (null != _profile)
		{
			var currentTexture = _profile.renderer.material.mainTexture;
			if (null != currentTexture && currentTexture.name.Length == 0)
			{
				GameObject.Destroy(currentTexture);
				if (null != _defaultTexture)
				{
					_profile.renderer.material.mainTexture = _defaultTexture;
				}
			}
		}
	}

    /// <summary>
    /// userFrame창을 닫는다.
    /// </summary>
    void OnCloseUserFrameButtonClicked()
    {
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    //서버로부터 받아온 유저의 사진과 번호를 저장해놓는다.
    public void SetPhotoInfo(string photoUrl, long userNo)
    {
        _photoUrl = photoUrl;
        _userNo = userNo;
    }

    public void InitFrames(List<byte> frameInventory, int indexMyFrame, bool myFrame, string nickname)
    {
        // Has to run before SettingFrame and EquipFrame, because both of them walk _frames.
        CreateFrameAll(frameInventory.Count);

		// Storing this lets OnClickedFrame skip a click on the frame that is already equipped.
		_equipFrameIndex = indexMyFrame;
        _nickname.Text = nickname;

        SettingFrame(frameInventory);
        EquipFrame(indexMyFrame);

		// 내 프로필 클릭시, 타인 프로필 클릭시 개별 locking
		if (false == myFrame)
		{
			// Another user's frames cannot be chosen, so each frame's own button is disabled.
			LockFrameButton();
		}
		// Scrolls back to the start every time the card is initialised.
		_list.ScrollListTo(0.0f);
    }

	private void LockFrameButton()
	{
		for (int i = 0; i < _frames.Length; ++i)
		{
			_frames[i]._buttonMyself.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}

	//프레임 클릭시 서버에 장착을 요청한다. 로비가 없으면 바로 장착.
	public void OnClickedFrame(int index)
	{
		// Without Bootstrap and without a /Lobby object there is no server request; the frame is
		// equipped locally, and _equipFrameIndex is left unchanged.
		if (!Bootstrap.Exists() && !GameObject.Find("/Lobby"))
		{
			EquipFrame(index);
		}
		else
		{
			if (_equipFrameIndex == index)
			{
				return;
			}

			// Stored before the server replies, so repeated clicks on the same frame send only one
			// request; an error reply clears it so a retry is sent.
			_equipFrameIndex = index;
			// The index travels as a byte, together with the player's own user number.
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]{
				CaramelBehaviour.MakeMessage
				(typeof(XXP_TELRERO_V7_EquipFrameToS), "userNo", (long)caramel.user._number,
				                                          "frameIndex", (byte)index)
			});
		}
	}

    //[프레임 아이템]에서 선언한 SetOpen 함수.
    //받아온 프레임 정보에 따라 오픈하느냐 아니냐를 결정한다.
    public void SettingFrame(List<byte> frameInventory)
    {
        int frameLenth = _frames.Length;
        int frameServer = frameInventory.Count;

        // Frames beyond the inventory length are closed with SetOpen(0), and inventory entries
        // beyond _frames are ignored.
        for (int i = 0; i < frameLenth; ++i)
        {
            if (i < frameServer)
            {
                _frames[i].SetOpen(frameInventory[i]);

                // Five fixed indices (40, 67, 71, 87 and 96) each show one dedicated lock icon in
                // place of the plain one. Every other index within the inventory shows the plain
                // icon and hides all five special ones.
                if (i == 40)
                {
                    _frames[i]._lockIcon.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestHero.gameObject.SetActive(true);
                    _frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestMaster.gameObject.SetActive(false);
                    _frames[i]._lockIcon_RaidMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(false);
                }
                else if (i == 67)
                {
                    _frames[i]._lockIcon.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestHero.gameObject.SetActive(false);
                    _frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(true);
                    _frames[i]._lockIcon_QuestMaster.gameObject.SetActive(false);
                    _frames[i]._lockIcon_RaidMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(false);
                }
                else if (i == 71)
                {
                    _frames[i]._lockIcon.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestHero.gameObject.SetActive(false);
                    _frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestMaster.gameObject.SetActive(true);
                    _frames[i]._lockIcon_RaidMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(false);
                }
                else if (i == 87)
                {
                    _frames[i]._lockIcon.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestHero.gameObject.SetActive(false);
                    _frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestMaster.gameObject.SetActive(false);
                    _frames[i]._lockIcon_RaidMaster.gameObject.SetActive(true);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(false);
                }
				else if (i == 96)
				{
					_frames[i]._lockIcon.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestHero.gameObject.SetActive(false);
					_frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_RaidMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(true);
				}
                else
                {
                    _frames[i]._lockIcon.gameObject.SetActive(true);
                    _frames[i]._lockIcon_QuestHero.gameObject.SetActive(false);
                    _frames[i]._lockIcon_LeagueChampion.gameObject.SetActive(false);
                    _frames[i]._lockIcon_QuestMaster.gameObject.SetActive(false);
                    _frames[i]._lockIcon_RaidMaster.gameObject.SetActive(false);
					_frames[i]._lockIcon_QuestLegend.gameObject.SetActive(false);
                }
            }
            else
            {
                _frames[i].SetOpen(0);
            }
        }
    }

    //update: EquipFrame error code 삽입.
    public void OnEquipFrame(XXP_TELRERO_V7_EquipFrameToC msg)
    {
        // An errCode of 0 means success: the frame is equipped here, and the index is passed on to
        // the record popup and both ranking views.
        if (msg.errCode == 0)
        {
            EquipFrame(msg.equipFrameIndex);
            UserRecordPopup.instance.IndexMyFrame = msg.equipFrameIndex;
			RankingScrollList.instance.SetMyFrame(msg.equipFrameIndex);
			LeagueRanking.instance.SetMyFrame(msg.equipFrameIndex);
        }
        else
        {
            // Clears the pending index so that a retry on the same frame is sent again.
            _equipFrameIndex = -1;
            CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
        }
    }

    //index를 받아와 프레임을 장착시킨다.
    private void EquipFrame(int index)
    {
        // Only one frame object exists at a time; the old one is destroyed before the new one is
        // created under _tranFormFrame.
        if (null != _frame)
        {
            Destroy(_frame.gameObject);
        }

        _frame = FrameManager.Instance.CreateFrame(index, _tranFormFrame);
        // When CreateFrame returns null no frame is shown, but the grid selection below still
        // updates.
        if (null != _frame)
            _frame.transform.localPosition = Vector3.zero;

        // Only the grid item at index is selected, so an index outside _frames, such as -1,
        // selects none.
        for (int i = 0; i < _frames.Length; i++)
        {
            if (i == index)
            {
                _frames[i].SelectItem(true);
            }
            else
            {
                _frames[i].SelectItem(false);
            }
        }
    }
}

/*
 * Drives a hyper-block level panel that sends a level-info request when its first tab is chosen.
 * OnHyperBlockLevelInfo rebuilds the tab's list from the server reply, making one row per entry
 * and keeping each row by its index. OnHyperBlockUpgrade applies an upgrade reply to the row whose
 * index equals msg.type. The cookie balance and a per-index base-score array are cached here. Rows
 * read the balance through the static instance set in Awake, and an upgrade reply depends on the
 * rows from an earlier info reply.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class HyperBlockLevelInfo : CaramelBehaviour
{
	[HideInInspector]
	public HYPERBLOCK_LEVEL_INFO_TAB_STATE _currentState;
	
	public GameObject	_hyper4Object;
	public GameObject	_hyper5Object;

	public UIScrollList	_hyper4List;
	public UIScrollList	_hyper5List;

	public HyperBlockLevelListItem _hyperBlockLevelListItem;
	
	private uint		_nCookieCount;
	
	public PackedSprite	_tabButton;
	
	public SpriteText	_cookieCount;
	
	static public HyperBlockLevelInfo instance { get; private set; }
	
	XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC _hyperBlockLevelInfo;
	private Dictionary<int, HyperBlockLevelListItem> _dicHyperBlockLevelListItem = new Dictionary<int, HyperBlockLevelListItem>();

    /// <summary>
    /// Seven slots indexed like the rows, filled from the info reply and overwritten by each
    /// successful upgrade reply.
    /// </summary>
    private uint[] _hyperBlockBaseScore = new uint[7];

	public HyperBlockLevelInfo()
	{
	}

	public uint GetCookieCount()
	{
        return this._nCookieCount;
    }

    public uint[] hyperBlockBaseScore
    {
        get
        {
            return this._hyperBlockBaseScore;
        }
    }

	void Awake()
	{
        // Rows reach this panel only through this static reference, so it must be set before any
        // row's upgrade button is clicked.
        HyperBlockLevelInfo.instance = this;
	}

	void OnEnable()
	{
		// Empties both lists on each enable, so rows appear only after an info reply has rebuilt
		// them.
		_hyper4List.ClearList(true);
		_hyper5List.ClearList(true);
	}

	public void OnHyperBlock_4_TabClicked()
	{
		Logger.Log("OnHyperBlock_4_TabClicked()");
		Speaker.instance.Play(SoundTags.Button);

		// The button sound still plays, but re-clicking the active tab neither clears the lists
		// nor sends another request.
		if(_currentState == HYPERBLOCK_LEVEL_INFO_TAB_STATE.HLIT_HYPER_4)
		{
			return;
		}

		_currentState = HYPERBLOCK_LEVEL_INFO_TAB_STATE.HLIT_HYPER_4;

		// Shows frame 0 of animation 0 and holds it there, marking this tab as selected.
		_tabButton.PlayAnim(0,0);
		_tabButton.PauseAnim();

		_hyper4Object.SetActive(true);
		_hyper5Object.SetActive(false);

		_hyper4List.ClearList(true);
		_hyper5List.ClearList(true);

		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToS),
        				"userNo",	(long)(caramel.user._number)));
	}

	public void OnHyperBlockLevelInfo(XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC msg)
	{
		_hyperBlockLevelInfo = msg;

		_nCookieCount = msg.blockCookie;

		_cookieCount.Text = _nCookieCount.ToString("N0");

		_dicHyperBlockLevelListItem.Clear();

		_hyper4List.ClearList(true);

		// The row index doubles as the block type, which InitListItem casts to Jewel.Category. The
		// price, bonus and upgrade-bonus arrays are read at the same index, so each needs at least
		// as many entries as hyperBlockLevelList.
		for(int i = 0; i < _hyperBlockLevelInfo.hyperBlockLevelList.Length; ++i)
		{
			HyperBlockLevelListItem item = (object)_hyper4List.CreateItem(_hyperBlockLevelListItem.gameObject) as HyperBlockLevelListItem;

			item.DoActiveTask(()=>
			{
				item.InitListItem(i, 
								  _hyperBlockLevelInfo.hyperBlockLevelList[i], 
								  _hyperBlockLevelInfo.hyperBlockLevelLimit,
								  _hyperBlockLevelInfo.hyperBlockUpgradePriceList[i], 
								  _hyperBlockLevelInfo.hyperBlockBonusList[i],
								  _hyperBlockLevelInfo.UpgradeHyperBlockBonusList[i]);
			});

			_dicHyperBlockLevelListItem[i] = item;

            // A row's base score is the bonus it currently grants; for example, an entry with
            // bonus 300 stores 300 at its index.
            _hyperBlockBaseScore[i] = _hyperBlockLevelInfo.hyperBlockBonusList[i];
		}
		
		_hyper4List.RepositionItems();
		
	}

	private void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		
		// Resetting to NONE lets the next click on the hyper-4 tab pass the early return and fetch
		// fresh data.
		_currentState = HYPERBLOCK_LEVEL_INFO_TAB_STATE.HLIT_NONE;

		LpLobbyControl.instance.RestoreState();

		Resources.UnloadUnusedAssets();
	}

	public void OnHyperBlockUpgrade(XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC msg)
	{
		// The row disabled its button when it sent the request, so it is re-enabled before the
		// error check, and a failed upgrade can be retried. Row keys run from 0 to Count-1, which
		// is what this bound checks.
		if(msg.type < _dicHyperBlockLevelListItem.Count)
		{
			_dicHyperBlockLevelListItem[msg.type].SetUpgradeButtonEnable(true);
		}

		if(msg.errCode != 0)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{		
			case TELRERO_ERROR_CODE.ERR_HYPERBLOCK_UPGRADE_NOT_ENOUGH_BLOCK_COOKIE:
				ShowOkayDialog(StringValues.HyperBlockUpgrade_NotEnoughBlockCookie, null);
				break;

			case TELRERO_ERROR_CODE.ERR_HYPERBLOCK_UPGRADE_MAX_LEVEL:
				ShowOkayDialog("ERR_HYPERBLOCK_UPGRADE_MAX_LEVEL", null);
				break;

			case TELRERO_ERROR_CODE.ERR_HYPERBLOCK_UPGRADE_INVALID_BLOCK_TYPE:
				ShowOkayDialog("ERR_HYPERBLOCK_UPGRADE_INVALID_BLOCK_TYPE", null);
				break;

			default:
				ShowErrorDialog(msg.errCode, null);
				break;
			}

			return;
		}

		// The new balance replaces the cached one, so the next IsEnoughBlockCookie check in a row
		// uses it.
		_nCookieCount = msg.blockCookie;

		_cookieCount.Text = _nCookieCount.ToString("N0");

		// The row saved this value when the user confirmed, and the dialog shows it as the old
		// bonus next to the new msg.blockBonus.
		uint prevBonusScore = _dicHyperBlockLevelListItem[msg.type].prevBonusScore;

		ShowOkayDialog(string.Format(StringValues.HyperBlockIsUpgraded, 
									 HyperBlockLevelListItem.GetBlockTypeText((Jewel.Category)msg.type),
									 msg.blockLevel,prevBonusScore, msg.blockBonus), null);

		_dicHyperBlockLevelListItem[msg.type].SetUpgradeInfo(msg.blockLevel, msg.blockUpgradePrice, msg.blockBonus, msg.UpgradeBlockBonus);

        _hyperBlockBaseScore[msg.type] = msg.blockBonus;
    }

	public void OnInfoButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		
		controller.LaunchWeb(" ", StringValues.RaidEventInfoUrl_aos);		
	}
}

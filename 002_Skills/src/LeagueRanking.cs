/*
 * Requests ranking pages by offset, then rebuilds the list from each reply and remembers the index
 * of the user's own row. SetMyMinimon and SetMyFrame later update that row in place. In the
 * startup queue, InitialStatus sends the main play start and is replaced by WaitForMainPlay.
 * StartupRequest sends the pre-play start and appends WaitForSinglePlay, which readyForSinglePlay
 * looks for at the head of the queue. A wait step that times out with nothing else queued starts
 * the sequence over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily league screen: the ranking list, the league play button, and the steps of a league
/// play start, queued on LpLobbyControl.startupSequence like the single play's steps.
/// </summary>
public class LeagueRanking : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; of several LeagueRanking objects, the last to awake is the one held.
	/// </summary>
	public static LeagueRanking instance { get; private set; }

	public LeagueRankingItem _item;
	public UIScrollList _list;
	public LeagueRankingLabels _labels;
	public GameObject _playButton;

	public uint sequence;

	/// <summary>
	/// Offset of the last request, overwritten by the offset each reply carries; Request() with no
	/// argument asks for it again.
	/// </summary>
	int _offset;
	/// <summary>
	/// List index of the user's own row, or -1 when the shown list has none; only SetRankingList
	/// sets it to a row.
	/// </summary>
	int _myIndex = -1;

	void Awake()
	{
		instance = this;
	}

	public static string MaskNickname(string nickname)
	{
		return DailyLeagueLastLeagueRanking.MaskNickname(nickname);
	}

	public bool readyForSinglePlay
	{
		get {
			var control = LpLobbyControl.instance;
			// True only while the lobby object is active and the first queued step is a
			// WaitForSinglePlay.
			return control.gameObject.activeInHierarchy && control.startupSequence.Count > 0 && control.startupSequence[0] is WaitForSinglePlay;
		}
	}

	public void Request()
	{
		Request(_offset);
	}

	public void Request(int offset)
	{
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_LeagueRankingToS),
			"userNo", (long)Caramel.instance.user._number, "rankingOffset", offset));
		// Stored right after sending, so a repeat Request() asks for the same page even before a
		// reply arrives.
		_offset = offset;
	}

	public void ClearLeagueRanking()
	{
		_list.ClearList(true);
		_myIndex = -1;
	}

	public void SetRankingList(XXP_TELRERO_V41_0_LeagueRankingToC msg)
	{
		// Each reply rebuilds the list from scratch, which also resets the own-row index to -1.
		ClearLeagueRanking();
		_offset = msg.rankingOffset;
		if (null != _labels)
			_labels.SetInfo(msg);

		foreach (XXP_TELRERO_V41_0_LeagueRankingInfo info in msg.leagueRankingList)
		{
			LeagueRankingItem item = _list.CreateItem(_item.gameObject) as LeagueRankingItem;
			// A row is the user's own when its rank equals myRanking; only that row shows the
			// nickname unmasked.
			item.isMine = info.rank == msg.myRanking;
			item._nickname.Text = item.isMine ? info.nick : MaskNickname(info.nick);
			item._score.Text = info.score.ToString("N0");
			item._photoUrl = info.photoURL;
			item._userNo = info.userNo;
			item.rank = info.rank;
			item.SetFrame(info.equipFrameIndex);
			item.CreateFrame();
			item.SetMinimon((MinimonList)info.equipPetID);

			// The item was just appended, so Count - 1 is its index.
			if (item.isMine)
				_myIndex = _list.Count - 1;
		}
	}

	public void SetMyMinimon(ushort minimonIndex)
	{
		// Does nothing until a ranking containing the user's row has been shown.
		if (_myIndex != -1)
			(_list.GetItem(_myIndex) as LeagueRankingItem).SetMinimon((MinimonList)minimonIndex);
	}

	public void SetMyFrame(byte frameIndex)
	{
		if (_myIndex == -1)
			return;
		var item = _list.GetItem(_myIndex) as LeagueRankingItem;
		item.SetFrame(frameIndex);
		item.CreateFrame();
	}

	/// <summary>
	/// First step of a league play: asks the server for the league play's settings.
	/// </summary>
	public class InitialStatus : LpLobbyControl.IReaction
	{
		public void React(LpLobbyControl control)
		{
			Logger.LogWarning("send LeagueMainPlayStartToS");

			CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToS),
				"userNo", (long)CaramelBehaviour.caramel.user._number));
			// The wait step is queued before this step leaves, so the queue is never empty between
			// the two.
			control.startupSequence.Add(new WaitForMainPlay());
			control.startupSequence.Remove(this);

			CaramelBehaviour.controller.itemEnabled = false;
		}
	}

	/// <summary>
	/// Timeout step: after 3 seconds without a reply it removes itself and, if nothing else is
	/// pending, starts over from InitialStatus.
	/// </summary>
	public class WaitForResponse : LpLobbyControl.IReaction
	{
		/// <summary>
		/// Set when the step is constructed, so the 3-second timeout counts from the moment it is
		/// queued.
		/// </summary>
		float birth = Time.time;

		public void React(LpLobbyControl control)
		{
			if (Time.time - birth > 3f)
			{
				control.startupSequence.Remove(this);
				// Restarts only when no other step is waiting. The new InitialStatus is queued and
				// run at once, which resends the request and queues a fresh wait step.
				if (control.startupSequence.Count == 0)
				{
					var initialStatus = new InitialStatus();
					control.startupSequence.Add(initialStatus);
					initialStatus.React(control);
				}
			}
		}
	}

	public class WaitForMainPlay : WaitForResponse
	{
	}

	public class WaitForSinglePlay : WaitForResponse
	{
	}

	public class NormalItemSelection : LpLobbyControl.NormalItemSelection
	{
	}

	public class StartupRequest : LpLobbyControl.StartupRequest
	{
		protected override void SendMessage(LpLobbyControl control)
		{
			Logger.LogWarning("send PreLeaguePlayStartToS");

			// Input stays locked until Invoke unlocks it after 3 seconds, the same span as the
			// WaitForResponse timeout.
			UIManager.instance.LockInput();
			UIManager.instance.Invoke("UnlockInput", 3f);

			// Sends the start message only if Scoreboard does not already hold one of this type;
			// the wait step is queued either way.
			if (!Scoreboard.instance.HasMessage(typeof(XXP_TELRERO_V44_0_PreLeaguePlayStartToS)))
			{
				var itemShop = control.itemShop;
				CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V44_0_PreLeaguePlayStartToS),
					"userNo", (long)CaramelBehaviour.caramel.user._number,
					"buyGameItemCodeList", itemShop.purchasedItems,
					"useInventoryItemList", itemShop.spinItems,
					"equipPet", (UInt16)control.lobbyEquipMinimon));
			}

			control.startupSequence.Add(new WaitForSinglePlay());
		}
	}

	public class StartImmediately : LpLobbyControl.IReaction
	{
		int _heart;

		public StartImmediately(int heart)
		{
			_heart = heart;
		}

		public void React(LpLobbyControl control)
		{
			// Saves the payment info under the league play cost message type before starting with
			// the stored hearts, then leaves the queue.
			control.SavePaymentInfo(typeof(XXP_TELRERO_V30_9_PayLeaguePlayCostToS));
			control.StartGameImmediately(_heart);
			control.startupSequence.Remove(this);
		}
	}
}

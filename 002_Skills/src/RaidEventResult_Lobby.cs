/*
 * Shows the lobby popup that reports the raid team scores. Create loads the prefab from Resources,
 * instantiates it under an optional parent and returns its component, or null if loading fails.
 * Initialize picks one of three banners (neck and neck, win, lose), the player's team flag, and
 * the character matching targetType. The button asks the lobby for the raid main screen data with
 * raidType 0.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class RaidEventResult_Lobby : CaramelBehaviour
{
	private const string PREFAB_PATH = "Prefabs/Lobby/RaidEventResult_Lobby";

	private const ushort RED_TEAM = 1;

	private const ushort WHITE_TEAM = 2;

	[SerializeField]
	private GlobalSprite _desc_Win;

	[SerializeField]
	private GlobalSprite _desc_Lose;

	[SerializeField]
	private GlobalSprite _desc_NeckToNeck;

	[SerializeField]
	private PackedSprite _redFlag;

	[SerializeField]
	private PackedSprite _whiteFlag;

	[SerializeField]
	private List<PackedSprite> _lineFriends;

	public void Initialize(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC data)
	{
		// num starts as the player's team, so a tied score leaves it there and the tie counts as
		// the player's win.
		int num = data.teamId;
		long value = 0L;
		long value2 = 0L;
		data.mapTeamScore.TryGetValue(1, out value);
		data.mapTeamScore.TryGetValue(2, out value2);
		if (value > value2)
		{
			num = 1;
		}
		else if (value < value2)
		{
			num = 2;
		}
		bool flag = ((data.teamId != num) ? false : true);
		bool flag2 = true;
		// Neck and neck when the gap is under 5% of the larger score, checked before win or lose.
		// Example: 1000 vs 960 gives a gap of 40 < 50, so neck and neck; 1000 vs 900 does not.
		// Both zero keeps it true.
		if (Mathf.Max(value, value2) > 0f)
		{
			flag2 = Mathf.Abs(value - value2) < Mathf.Max(value, value2) * 0.05f;
		}
		if (flag2)
		{
			_desc_Win.gameObject.SetActive(false);
			_desc_Lose.gameObject.SetActive(false);
			_desc_NeckToNeck.gameObject.SetActive(true);
		}
		else if (flag)
		{
			_desc_Win.gameObject.SetActive(true);
			_desc_Lose.gameObject.SetActive(false);
			_desc_NeckToNeck.gameObject.SetActive(false);
		}
		else
		{
			_desc_Win.gameObject.SetActive(false);
			_desc_Lose.gameObject.SetActive(true);
			_desc_NeckToNeck.gameObject.SetActive(false);
		}
		// Any teamId other than 1 shows the white flag.
		if (data.teamId == 1)
		{
			_redFlag.gameObject.SetActive(true);
			_whiteFlag.gameObject.SetActive(false);
		}
		else
		{
			_redFlag.gameObject.SetActive(false);
			_whiteFlag.gameObject.SetActive(true);
		}
		// The list index must equal targetType; a targetType outside the list hides every
		// character.
		for (int i = 0; i < _lineFriends.Count; i++)
		{
			if (i == data.targetType)
			{
				_lineFriends[i].gameObject.SetActive(true);
			}
			else
			{
				_lineFriends[i].gameObject.SetActive(false);
			}
		}
	}

	public void OnButtonClicked()
	{
		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_RaidEventMainToS), "userNo", (long)caramel.user._number, "raidType", (byte)0));
	}

	public static RaidEventResult_Lobby Create(Transform parent = null)
	{
		return Create(parent, Vector3.zero);
	}

	/// <summary>
	/// Logs and returns null when the prefab is missing, and destroys the new instance when it has
	/// no RaidEventResult_Lobby. The parent is set before localPosition, so position is relative to
	/// the parent.
	/// </summary>
	public static RaidEventResult_Lobby Create(Transform parent, Vector3 position)
	{
		GameObject gameObject = Resources.Load<GameObject>("Prefabs/Lobby/RaidEventResult_Lobby");
		if (gameObject != null)
		{
			GameObject gameObject2 = Object.Instantiate(gameObject) as GameObject;
			if (parent != null)
			{
				gameObject2.transform.parent = parent;
			}
			gameObject2.transform.localPosition = position;
			RaidEventResult_Lobby component = gameObject2.GetComponent<RaidEventResult_Lobby>();
			if (component == null)
			{
				Logger.LogError("The given prefab does not have RaidEventReward component");
				Object.DestroyImmediate(gameObject2);
				return null;
			}
			return component;
		}
		Logger.LogError("RaidEventReward prefab was not found");
		return null;
	}
}

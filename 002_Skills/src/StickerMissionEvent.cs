/*
 * Lays out and handles buttons for a sticker mission event screen. On start, the period label is
 * moved to one of two horizontal positions depending on whether the UI language is Japanese. The
 * close button returns the lobby to its main state, and the info button opens the sticker-mission
 * info page through the web launcher.
 */
using System;

using UnityEngine;

public class StickerMissionEvent : MonoBehaviour {
	/// <summary>
	/// The three low values are single bits and can be combined; MissionInComplete covers bits 8 to
	/// 15, so it never overlaps them.
	/// </summary>
	[Flags]
	public enum Missionstate {
		None				= 0x0000,
		OnGoingEvent		= 0x0001,
		FinishEvent			= 0x0002,
		MissionComplete		= 0x0004,
		MissionInComplete	= 0x00FF00,
	};

	public GlobalText _period;
	public MissionListItem _listItem;

	public int _missionBlock = 1;
	public UIListItemContainer _detailInfoItem;
	public UIScrollList _list;
	public GameObject _finishEventLabel;
	public GameObject _periodObj;

	public Missionstate _state = Missionstate.None;


	void Start() {
		if (LPUIManager.language == SystemLanguage.Japanese) {
			_period.gameObject.transform.localPosition = new Vector3(36f, 1f, -1f);
		}
		else {
			_period.gameObject.transform.localPosition = new Vector3(56f, 1f, -1f);
		}
	}

	void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		LpLobbyControl.instance.SetState(LobbyState.Main, true);
	}

	void OnInfoButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		Caramel.instance.controller.LaunchWeb(string.Empty, StringValues.InfoMissionSticker);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's clock at work in the lobby's jobs: Invokes by name, coroutines and WaitForSeconds,
// the toolkit's animation completion delegates, and PlayerPrefs kept across a restart. The lobby is
// the one Bootstrap builds; the server's replies reach it through Caramel's relay.
[Collection("Scene")]
public class TimingTests
{
	const float Frame = 1f / 30f;

	static LpLobbyControl Boot(Action<LpLobbyControl> setup = null)
	{
		Host.Reset();
		new GameObject("Bootstrap").AddComponent<Bootstrap>();
		if (setup != null) setup(LpLobbyControl.instance);
		Host.Step(Frame);
		return LpLobbyControl.instance;
	}

	static void Run(float seconds)
	{
		for (float t = 0; t < seconds - Frame / 2; t += Frame) Host.Step(Frame);
	}

	static void Run(Func<bool> done)
	{
		for (int frame = 0; frame < 600 && !done(); frame++) {
			Host.Step(Frame);
			System.Threading.Thread.Sleep(2);
		}
		Assert.True(done());
	}

	static T[] Make<T>(int count, Transform parent) where T : Component
	{
		T[] made = new T[count];
		for (int i = 0; i < count; i++) {
			made[i] = new GameObject(typeof(T).Name + i).AddComponent<T>();
			made[i].transform.parent = parent;
		}
		return made;
	}

	[Fact]
	public void TheResultCountsItsTotalUpAfterTheDelayAndSetsTheStarGoingOnceTheBoardLands()
	{
		// a single play, as the lobby starts it
		Result result = Boot(l => {
			typeof(LpLobbyControl).GetProperty("playCount").SetValue(l, 10u);
			l._result._totalScore = Make<Counter>(1, l._result.transform)[0];	// the scene's own, not the scoreboard's
		})._result;
		CaramelBehaviour.SwitchToGame(CalvirixItem.None, MinimonList.None, MinimonList.None, new bool[4], new bool[4], new bool[4], new bool[4], 0,
			new float[4], new uint[7], 0, 0, -4);
		Run(() => !CaramelBehaviour.lobbyRoot.activeSelf);
		Caramel.instance.OnRelayLobby(new XDR.IMessage[] { new XXP_LINEPANGPANG_V40_0_SinglePlayResultToC {
			score = 10000, bonusScore = 1000, itemBonusScore = 1200, rareItemBonusScore = 500 } });
		Vector3 star = result._glowingStar.localPosition;

		Run(0.4f);		// the counters' Invoke("Animate") waits 0.5 s
		Assert.Equal("0", result._totalScore.Text);
		Run(0.6f);		// then counts for 1 s
		int halfway = int.Parse(result._totalScore.Text, System.Globalization.NumberStyles.AllowThousands);
		Assert.InRange(halfway, 3000, 9000);
		Run(0.8f);		// the board lands at 1.5 s; the star waits its clip (0.5 s) before it moves
		Assert.Equal("12,700", result._totalScore.Text);
		Assert.Equal(star, result._glowingStar.localPosition);
		Run(0.4f);
		Assert.NotEqual(star, result._glowingStar.localPosition);
	}

	[Fact]
	public void ADailyBonusWinStopsTheReelsOneByOneThenPopsTheResult()
	{
		SlotMachine slots = null;
		Boot(l => {	// the machine's reels, fragments, lights and result popup as the scene holds them
			slots = l._slotmachine;
			for (int i = 0; i < 3; i++)
				slots._slots.Add(new Spinner.Slot { _items = new List<PackedSprite>(Make<PackedSprite>(3, slots.transform)), _busyItems = new List<PackedSprite>() });
			slots._fragments = Make<PackedSprite>(3, slots.transform);
			slots._lightballs = Make<Sprite>(1, slots.transform);
			slots._blurMaterial = new Material((Shader)null);
			slots._resultPopup.gameObject.SetActive(false);
		});
		Caramel.instance.OnRelayLobby(new XDR.IMessage[] { new XXP_TELRERO_V25_DailyBonusSpinToC { result = 2, hp = 5 } });

		Assert.True(slots.spinning && slots.blinking);
		Run(1.0f);
		Assert.True(slots._slots[0].idle && slots.spinning);	// the first reel (5 turns) stops first
		Run(() => !slots.spinning);
		Assert.False(slots.blinking);		// the last reel's stop ended the spin
		Assert.True(UIManager.instance.inputLocked);
		Assert.False(slots._resultPopup.gameObject.activeSelf);
		Run(1.6f);		// Invoke("PopupResult", 1.5f)
		Assert.False(UIManager.instance.inputLocked);
		Assert.True(slots._resultPopup.gameObject.activeSelf);
	}

	[Fact]
	public void EachDailyBonusReelStopsWithItsResultFaceAtTheCentre()
	{
		SlotMachine slots = null;
		Boot(l => {	// the reels' faces at their art's size, which parks the spare faces above
			slots = l._slotmachine;
			foreach (Spinner.Slot slot in slots._slots)
				foreach (PackedSprite face in slot._items) face.SetSize(100f, 100f);
		});
		Caramel.instance.OnRelayLobby(new XDR.IMessage[] { new XXP_TELRERO_V25_DailyBonusSpinToC { result = 2, hp = 5 } });

		Run(() => !slots.spinning);
		foreach (Spinner.Slot slot in slots._slots)
		{
			List<PackedSprite> shown = slot._items.FindAll(face => face.gameObject.activeSelf);
			Assert.Single(shown);
			Assert.Equal(Vector3.zero, shown[0].transform.localPosition);
		}
	}

	[Fact]
	public void TheMusicVolumeSetInSettingsIsTheSpeakersAfterARestart()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
		Host.PlayerPrefsPath = prefs;
		GameServer server = new GameServer(0);
		try {
			LpLobbyControl lobby = Boot(l => {	// the settings screen as the scene holds it
				l._settings.transform.parent = l._states[(int)LobbyState.Settings].transform;
				l._settings._languageButtons = Make<UIRadioBtn>(6, l._settings.transform);
				Caramel.instance.controller._port = server.Port;
			});
			Run(() => !Bootstrap.mainLoadingBrown.gameObject.activeSelf);
			lobby.OnEnterButtonClicked();
			Run(() => lobby.pCurrState == LobbyState.Main);

			lobby.SendMessage("OnSettingButtonClicked");
			Host.Step(Frame);
			lobby._settings._musicVolume.Value = 0.2f;
			lobby._settings.SendMessage("OnCloseSettingButtonClicked");
			Host.Step(Frame);
			Assert.Equal(LobbyState.Main, lobby.pCurrState);

			Boot();
			Run(() => Speaker.instance.started);
			Assert.Equal(0.2f, Speaker.instance.MusicVolume);
		}
		finally {
			server.Stop();
			Host.PlayerPrefsPath = null;
			File.Delete(prefs);
		}
	}
}

/*
 * Tests the settings screen, the join's notices and the loading phase through a Session. Tests
 * that restart inside one run keep PlayerPrefs in a temp file through WithPrefsFile. A second
 * LogIn or Start then reads what the first one saved. OpenSettings sends the lobby's settings
 * click and runs one frame before handing back the settings component. Redeem types a coupon code
 * the way a user does, waiting on the code panel's height for the keyboard to go up and come down
 * again.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The settings screen (push, language, coupon), the notices of the join and the start's order, as a
// user reaches them from the lobby Bootstrap builds; a restart keeps PlayerPrefs in a file.
[Collection("Scene")]
public class SettingsTests : Session
{
	static void Step()
	{
		Host.Step(1f / 30f);
	}

	/// <summary>Runs the jobs of a user whose PlayerPrefs live in a file, as the host keeps them.</summary>
	static void WithPrefsFile(Action jobs)
	{
		// A fresh GUID in N format names a file that no other test run shares.
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
		Host.PlayerPrefsPath = prefs;
		try {
			jobs();
		}
		finally {
			// The path is cleared before the delete, in the finally, so later tests go back to no
			// file even when an assertion fails.
			Host.PlayerPrefsPath = null;
			File.Delete(prefs);
		}
	}

	Settings OpenSettings()
	{
		_lobby.SendMessage("OnSettingButtonClicked");
		Step();
		return _lobby._settings;
	}

	[Fact]
	public void APushChoiceIsSavedWhenTheSettingsCloseAndIsStillSetAfterARestart()
	{
		WithPrefsFile(() => {
			LogIn();
			Settings settings = OpenSettings();
			settings._pushModeButton.Click();
			// Closing the settings is what saves the push choice, and the lobby goes back to its
			// main screen.
			settings.SendMessage("OnCloseSettingButtonClicked");
			Assert.Equal(LobbyState.Main, _lobby.pCurrState);

			LogIn();
			// The restarted login reads the saved choice back from the same file.
			Assert.True(Settings.pushMode);
		});
	}

	[Fact]
	public void AChosenLanguageGivesTheTextsOfItsColumnAtOnceAndItsStringsAfterARestart()
	{
		WithPrefsFile(() => {
			LogIn();
			Settings settings = OpenSettings();
			settings.SendMessage("OnLanguageSettingButtonClicked");
			settings.SendMessage("OnLangJapaneseButtonClicked");
			// Round 0 marks the chosen language and round 1 is no longer marked.
			Assert.True(settings._languageSelRound[0].gameObject.activeSelf);
			Assert.False(settings._languageSelRound[1].gameObject.activeSelf);
			Okay();
			// After the confirm, UI text lookups come from the Japanese column at once, without a
			// restart.
			Assert.Equal("JP Cosmos popup 01", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
			settings.SendMessage("OnCloseSettingButtonClicked");
			settings.SendMessage("OnCloseSettingButtonClicked");

			// A start without login is enough to load the saved language's strings, font included.
			Start();
			Assert.Equal("JP Client version", StringValues.ClientVersion);
			Assert.StartsWith(StringValues.ClientVersion, _lobby._settings._clientVersion.Text);
			Assert.NotNull(LPUIManager._fontAsset);
		});
	}

	[Fact]
	public void TheJoinsNoticesShowOneAfterAnotherAndItsNewsSlides()
	{
		LogIn();
		NoticePopup notices = _lobby._noticePopup;
		// Reads the message of the first list item, which each close replaces with the next
		// notice.
		Func<string> shown = () => ((NoticeListItem)notices._scrollList.GetItem(0))._message.Text;

		Assert.True(notices.gameObject.activeInHierarchy);
		string first = shown();
		notices.SendMessage("OnCloseButtonClicked");
		Assert.True(notices.gameObject.activeInHierarchy);
		Assert.NotEqual(first, shown());
		notices.SendMessage("OnCloseButtonClicked");
		// Two closes empty the join's notices, and the popup hides.
		Assert.False(notices.gameObject.activeSelf);

		Assert.True(_lobby._slideNews.gameObject.activeSelf && _lobby._slideNews._slide);
		Assert.Equal(3, _lobby._slideNews._list.Count);	// the news line between two blank ones
	}

	/// <summary>
	/// A user's tap on the code field, typing once the keyboard is up (the panel lifted above it),
	/// and OK once it is down.
	/// </summary>
	void Redeem(CouponInOutPutPopup coupon, string code)
	{
		coupon.SendMessage("popupKeyBoard");
		// The panel rises above zero while the keyboard is up; typing is checked only then.
		Assert.True(Run(() => coupon._backPanel.localPosition.y > 0));
		Assert.True(TouchScreenKeyboard.Type(code));
		// OK is sent only once the panel is back at zero, after the keyboard goes down.
		Assert.True(Run(() => coupon._backPanel.localPosition.y == 0));
		coupon.SendMessage("OnOkButtonClicekd");
	}

	[Fact]
	public void ATypedCouponAddsItsRewardOnceAndAUsedOrWrongCodeIsRefused()
	{
		LogIn();
		Settings settings = OpenSettings();
		settings.SendMessage("OnCouponButtonClicked");
		CouponInOutPutPopup coupon = _lobby._couponRewardPopup;
		int rubies = _lobby.rubies;

		Redeem(coupon, "RUBIES000010");
		Assert.True(Run(() => coupon._couponOutput.activeSelf));
		// The code adds 10 rubies, and the output view says so.
		Assert.Equal(rubies + 10, _lobby.rubies);
		Assert.Equal(string.Format(StringValues.RecieveRubies, 10), coupon._description.Text);
		coupon.SendMessage("OnOkButtonClicekd");

		settings.SendMessage("OnCouponButtonClicked");
		Redeem(coupon, "RUBIES000010");
		Assert.True(Run(() => YesNoDialog.instance.gameObject.activeSelf));
		// The same code a second time gets the already-used message.
		Assert.Equal(StringValues.Coupon_ERR_AlreadyUse, YesNoDialog.instance.message.Text);
		Okay();
		Redeem(coupon, "ABCDEFGHIJKL");
		Assert.True(Run(() => YesNoDialog.instance.gameObject.activeSelf));
		Assert.Equal(StringValues.Coupon_ERR_InvalidNumber, YesNoDialog.instance.message.Text);
		// Neither refused code changed the rubies.
		Assert.Equal(rubies + 10, _lobby.rubies);
	}

	[Fact]
	public void TheScreensStartOnceTheDownloadedTextAndSoundsAreIn()
	{
		Host.Reset();
		Bootstrap boot = new GameObject("Bootstrap").AddComponent<Bootstrap>();
		// The download URL points through the file scheme at the Downloads folder beside the
		// resources root; no server is started.
		boot._downloadUrl = UDownload.FileScheme + Path.GetFullPath(Path.Combine(Host.ResourcesRoot, "..", "Downloads"));
		// The lobby stays inactive until loading ends.
		Assert.False(CaramelBehaviour.lobbyRoot.activeSelf);
		Assert.True(Run(() => !Bootstrap.mainLoadingBrown.gameObject.activeSelf));

		Assert.Equal(Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_DESC_01), LpLobbyControl.instance._BingoQuest.transform.Find("_BingoQuestDesc").GetComponent<GlobalText>().Text);
		Assert.True(Run(() => Speaker.instance.started));
		Speaker.instance.PlayMusic(SoundTags.Combo1);	// the first clip the sound player loads
		// Playing a tag loads its clip into the first audio source.
		Assert.NotNull(Speaker.instance.GetComponents<AudioSource>()[0].clip);
	}
}

/*
 * Tests the start outside a Session. Most tests reset the host, build the boot object with a
 * download URL and run frames until the loading overlay hides and the download queue is empty.
 * They then check which UI text table and bundles were loaded. Folder copies the shipped download
 * folder to a fresh temp directory and swaps one text in the UI text bundle. A lookup then shows
 * whether the downloaded table was used ("Downloaded text") or the built-in one ("Cosmos popup
 * 01"). One test logs in to a local server, and one parses a CSV table directly.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in one xUnit collection do not run in parallel, which these need since they share the
/// host's scene.
/// </summary>
[Collection("Scene")]
public class StartTests
{
	/// <summary>
	/// At most 600 steps of 1/30 s, 20 s of engine time, with a short sleep so server threads can
	/// answer.
	/// </summary>
	static bool Run(Func<bool> done)
	{
		for (int frame = 0; frame < 600 && !done(); frame++)
		{
			Host.Step(1f / 30f);
			Thread.Sleep(2);
		}
		return done();
	}

	/// <summary>
	/// Starts the boot object as the host does and runs frames until its loading phase has ended.
	/// </summary>
	static Bootstrap Start(string downloadUrl)
	{
		Host.Reset();
		Bootstrap boot = new GameObject("Bootstrap").AddComponent<Bootstrap>();
		// The URL is set before any frame is run.
		boot._downloadUrl = downloadUrl;
		Assert.True(Run(() => !Bootstrap.mainLoadingBrown.gameObject.activeSelf));
		// An empty queue shows that no download was left pending when loading ended.
		Assert.Empty(UDownload._queue);
		return boot;
	}

	/// <summary>
	/// A copy of the shipped update folder, with the UI text bundle giving its own text.
	/// </summary>
	static string Folder(string text)
	{
		string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		foreach (string file in Directory.GetFiles(Path.Combine(Host.ResourcesRoot, "..", "Downloads")))
			File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
		string table = Path.Combine(dir, "UITextTable.unity3d");
		// The copy's table is rewritten with the given text in place of the built-in one.
		File.WriteAllText(table, File.ReadAllText(table).Replace("Cosmos popup 01", text));
		return dir;
	}

	[Fact]
	public void EnterOnTheTitleLogsInToTheServerAndReachesTheLobbyMain()
	{
		// Port 0 makes the server take a free port, which the controller is then told.
		GameServer server = new GameServer(0);
		try
		{
			Host.Reset();
			new GameObject("Bootstrap").AddComponent<Bootstrap>();
			Caramel.instance.controller._port = server.Port;
			Assert.True(Run(() => !Bootstrap.mainLoadingBrown.gameObject.activeSelf));
			Assert.Equal(LoginState.Not, LpLobbyControl.instance.loginState);

			LpLobbyControl.instance.OnEnterButtonClicked();

			Assert.True(Run(() => LpLobbyControl.instance.pCurrState == LobbyState.Main));
			Assert.NotNull(Caramel.instance.joinedLobby);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void TheUITextIsLookedUpInTheTable()
	{
		// An empty URL skips downloading, leaving the built-in table.
		Start(string.Empty);
		Assert.Equal("Cosmos popup 01", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
		Assert.Equal("Bingoquest popup desc 03 {0}", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_03));
	}

	[Fact]
	public void TheStartDownloadsTheListIntoTheCacheAndTheNextStartFindsItCached()
	{
		string dir = Folder("Downloaded text");
		string url = UDownload.FileScheme + dir;

		Start(url);
		Assert.Equal("Downloaded text", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
		// Both downloaded items are stored in the cache as version 1.
		Assert.True(Caching.IsVersionCached(url + "/UITextTable.unity3d", 1));
		Assert.True(Caching.IsVersionCached(url + "/AssetData_Android_Audio.unity3d", 1));

		// Only the list is left to fetch: the items come from the cache.
		File.Delete(Path.Combine(dir, "UITextTable.unity3d"));
		File.Delete(Path.Combine(dir, "AssetData_Android_Audio.unity3d"));
		Start(url);
		Assert.Equal("Downloaded text", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
		// The audio bundle still loads, now from the cache.
		Assert.NotNull(LpAssetLoader.LoadFromAssetBundle(LpRegularPath.GetAudioBundle(), LpRegularPath.GetAudioBundle()));
	}

	[Fact]
	public void AFailedItemEndsTheListWithItsCompleterAndTheOthersAreLoaded()
	{
		string dir = Folder("Downloaded text");
		// With the audio file gone that item fails, while the text table is still loaded.
		File.Delete(Path.Combine(dir, "AssetData_Android_Audio.unity3d"));

		Start(UDownload.FileScheme + dir);

		Assert.Equal("Downloaded text", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
		Assert.Null(LpAssetLoader.Load(LpRegularPath.GetAudioBundle()));
	}

	[Fact]
	public void AMissingListEndsTheLoadingWithTheBuiltInTable()
	{
		// A fresh GUID names a directory that does not exist, so there is no list to fetch.
		Start(UDownload.FileScheme + Path.Combine(Path.GetTempPath(), "start-none-" + Guid.NewGuid().ToString("N")));
		Assert.Equal("Cosmos popup 01", Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01));
	}

	[Theory]
	[InlineData("\n")]
	[InlineData("\r\n")]
	public void ACsvTableReadsTheSameWithLfOrCrlfLineEnds(string end)
	{
		LpCSVLoader csv = new LpCSVLoader();
		// The header row is not counted; the quoted field keeps its comma and loses its quotes,
		// and a trailing line end adds no row.
		Assert.True(csv.ParseCsvString("GUID,EN,VERSION" + end + "A,\"x, y\",1" + end + "B,z,2" + end));
		Assert.Equal(2, csv.GetRowCount());
		Assert.Equal(3, csv.GetColumnCount());
		Assert.Equal("x, y", csv.GetDataString(0, 1));
		Assert.Equal(2, csv.GetDataInt(1, 2));
	}
}

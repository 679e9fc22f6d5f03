/*
 * Exercises the networked paths of boot and play while WebStandIn answers. Play.Online starts it
 * and Dispose stops it. The tests cover the IP country lookup, sign-in, the cloud saved game and
 * its conflict popup, in-app purchases, leaderboards, achievements and the AccessDB user table.
 * The constructor routes all Debug output into log so tests can assert on messages, and Dispose
 * restores console output after each test. Cloud() parses the saved-game file written under the
 * data folder, so a test can compare the cloud, PlayerPrefs and in-memory values side by side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// J10 (online), J12, J21-J24: online starts through the web stand-in (stubs/WebStandIn.cs), the
/// sign-in, saved-game, billing and leaderboard stand-ins.
/// </summary>
public class OnlineTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this log starts empty each time and never
	/// carries entries over.
	/// </summary>
	readonly List<string> log = new List<string>();

	public OnlineTests() { Debug.output = log.Add; }

	public void Dispose()
	{
		// Stopping WebStandIn first sends the default proxies back to the unreachable port, so the
		// next test boots offline.
		WebStandIn.Stop();
		Debug.output = Console.WriteLine;
	}

	/// <summary>
	/// File.ReadAllBytes throws if no save file exists yet, so call this only after a signed-in
	/// save has been written.
	/// </summary>
	static SaveData Cloud() { return SaveData.FromBytes(File.ReadAllBytes(Path.Combine(Play.Data, "savedgames", "KillerDashGame"))); }

	/// <summary>
	/// Shared preamble: go online with the given country, start on a fresh data folder, and wait
	/// until the tutorial scene has loaded.
	/// </summary>
	static void OnlineFirstStart(string country = "United States")
	{
		Play.Online(country);
		Play.FirstStart();
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial");
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OfflineBootStaysLocalOnlineBootSignsInAndSavesToTheCloud(bool online)
	{
		if (online) Play.Online();
		Play.FirstStart();
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial");
		// country stays empty until the boot sets it. Offline the test expects the system language
		// name, and online the country WebStandIn reports.
		Play.Until(() => Play.GM.country != "", 20f, "country");

		// strArr[0] must hold today's date in day/month/year form whether or not the network
		// answered.
		Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), Play.GM.strArr[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("Map0"));
		Assert.Equal("first", Play.GM.DM.loginDate);
		Assert.Equal(online ? "United States" : Application.systemLanguage.ToString(), Play.GM.country);
		Assert.Equal(online, Social.localUser.authenticated);
		Assert.Equal(online, CloudSaver.singleton.userSignedIn);
		Assert.Equal(online, File.Exists(Path.Combine(Play.Data, "savedgames", "KillerDashGame")));
	}

	[Fact]
	public void ANetworkThatNeverAnswersStillLetsTheBootGoOfflineWithinSeconds()
	{
		Play.FirstStart();
		// This listener accepts connections but never reads or replies. Pointing the default proxy
		// at it makes web requests hang instead of failing at once.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		IWebProxy before = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		try
		{
			Play.Restart();
			Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial");
		}
		finally { WebRequest.DefaultWebProxy = before; silent.Stop(); }
		// This is wall-clock time, not game time: the boot must give up on the silent network in
		// under 20 real seconds.
		Assert.True(clock.Elapsed.TotalSeconds < 20, "the boot took " + clock.Elapsed);
		Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), Play.GM.strArr[0]);
		Assert.False(CloudSaver.singleton.userSignedIn);
	}

	[Fact]
	public void SignedInTheCloudSaveIsWrittenAndLoadedBackAfterARestart()
	{
		OnlineFirstStart();
		Play.GM.DM.totalCoin = 25;
		Play.GM.SaveCoin();
		Assert.Equal(25, Cloud().player_coin);

		// Lowering local coins to 3 before the restart shows which copy wins. An expected 25 means
		// the cloud value replaced the local one and was written back to PlayerPrefs.
		PlayerPrefs.SetInt("Coin", 3);
		Play.Restart();
		// One frame lets the boot begin signing in before mWaitingForAuth is polled, within 2
		// seconds of game time.
		Engine.Frame();
		Play.Until(() => !Play.GM.mWaitingForAuth, 2f, "sign-in");
		Assert.True(CloudSaver.singleton.userSignedIn);
		Assert.Equal(25, Play.GM.DM.totalCoin);
		Assert.Equal(25, PlayerPrefs.GetInt("Coin"));
		Assert.False(Play.Shown("ConflictPop(Clone)"));
	}

	[Theory]
	[InlineData("LocalBtn", 3)]
	[InlineData("CloudBtn", 25)]
	public void ACloudSaveOfAnotherVersionAsksWhichToKeep(string button, int coins)
	{
		OnlineFirstStart();
		Play.GM.DM.totalCoin = 25;
		Play.GM.SaveCoin();
		PlayerPrefs.SetInt("Coin", 3);
		// VersionSave 2 makes the local data a different version from the cloud save, and the
		// conflict popup is expected to follow. LastDate set to tomorrow keeps the other boot
		// popup away.
		PlayerPrefs.SetInt("VersionSave", 2);
		PlayerPrefs.SetString("LastDate", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));

		Play.Restart();
		Play.Until(() => Play.Shown("ConflictPop(Clone)"), 2f, "conflict popup");
		Assert.Equal("Main Camera", Play.Find("ConflictPop(Clone)").transform.parent.name);
		// Three seconds later the boot must still be held: waiting for auth, paused, and on scene
		// 0 until a button is chosen.
		Play.Wait(3f);
		Assert.True(Play.GM.mWaitingForAuth && Play.GM.pauseGame);
		Assert.Equal(0, Engine.loadedScene);

		// LocalBtn keeps 3 coins and CloudBtn keeps 25. Either choice must be written to memory,
		// PlayerPrefs and the cloud, and the cloud version must become 2.
		Play.Click("ConflictPop(Clone)/" + button);
		Play.Until(() => !Play.Shown("ConflictPop(Clone)"), 2f, "popup closed");
		Assert.Equal(coins, Play.GM.DM.totalCoin);
		Assert.Equal(coins, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(coins, Cloud().player_coin);
		Assert.Equal(2, Cloud().version);
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial");
	}

	[Fact]
	public void MapSelectSignInButtonSignsInAndShowsTheDailyKill()
	{
		// The lambda runs only once the menu is reached, so the boot itself ran offline and the
		// player arrives at the map select signed out.
		Play.ToMapSelect(() => Play.Online());
		Assert.False(Social.localUser.authenticated);
		Assert.False(Play.Shown("DailyKill"));

		Play.Click("Btn_SignIn");
		Play.Until(() => Play.Shown("DailyKill"), 2f, "daily kill");
		Assert.True(Social.localUser.authenticated);
		Assert.True(Play.Shown("DailyLogin"));
		Assert.True(File.Exists(Path.Combine(Play.Data, "savedgames", "KillerDashGame")));
	}

	[Fact]
	public void TheConfirmDialogOpensTheShopAndAPackAnswersUnpaid()
	{
		Play.Online();
		Play.ToCostumeSelect(DataManager.MapName.JAPAN);
		Engine.Tap();
		Engine.Tap();
		Play.Click("Btn_Buy");
		Play.Until(() => Play.Shown("ConfirmationPop(Clone)"), 2f, "dialog");
		Play.Click("ConfirmationPop(Clone)/Btn_Shop");
		Play.Until(() => Play.Shown("IM_Shop(Clone)"), 2f, "shop");
		Assert.False(Play.Shown("ConfirmationPop(Clone)"));

		Play.Click("IM_Shop(Clone)/Coin_300");
		// A pack not marked bought must log exactly one Not paid failure and change neither coins
		// nor bill.
		Assert.Single(log.FindAll(l => l.StartsWith("Purchase failed: Not paid")));
		Assert.Equal(0, Play.GM.DM.totalCoin);
		Assert.Equal(0, Play.GM.DM.bill);
		Assert.False(Play.Shown("PopUpCoin"));

		Play.Click("IM_Shop(Clone)/Btn_Back");
		Engine.Frame();
		Assert.False(Play.Shown("IM_Shop(Clone)"));
	}

	[Fact]
	public void OnlyABoughtPackPaysAndOnceWithTheBillTheStarAndTheCoinPopup()
	{
		Play.Online();
		Play.ToRun(DataManager.MapName.INDONESIA);
		// With the bill at 99, the 30-coin pack is expected to add 1 to reach 100. The test
		// expects 100 to show the Bronze star and report the 20-dollar achievement at 100.
		Play.GM.DM.bill = 99;
		Play.Click("Menu_Rage1");
		Play.Click("ConfirmationPop(Clone)/Btn_Shop");
		Play.Until(() => Play.Shown("IM_Shop(Clone)"), 2f, "shop");
		Play.Click("IM_Shop(Clone)/Coin_30");
		// Querying before the pack is marked bought must pay nothing.
		Play.GM.QueryInventory();
		Assert.Equal(0, Play.GM.DM.totalCoin);
		Assert.Equal(99, Play.GM.DM.bill);
		Assert.False(Play.Shown("PopUpCoin"));

		OnePF.OpenIAB.MarkBoughtForTest("kadek_coin_30");
		// Two queries after the mark check that the purchase pays only once: 30 coins and a bill
		// of 100, not 60 and 101.
		Play.GM.QueryInventory();
		Play.GM.QueryInventory();
		Assert.Equal(30, Play.GM.DM.totalCoin);
		Assert.Equal(100, Play.GM.DM.bill);
		Assert.Equal(100, PlayerPrefs.GetInt("bill_season1"));
		Assert.Equal("Bronze", Play.Find("Stars").GetComponent<Animator>().state);
		Assert.Contains(new KeyValuePair<string, double>("ACHIEVEMENT_20DOLLAR_ID", 100), Social.ReportedProgress);

		// Closing the coin popup returns to the shop without paying a second time.
		Play.Click("PopUpCoin/btn_ok");
		Play.Until(() => !Play.Shown("PopUpCoin"), 2f, "coin popup closed");
		Assert.True(Play.Shown("IM_Shop(Clone)"));
		Assert.Equal(30, Play.GM.DM.totalCoin);
	}

	[Fact]
	public void SignedInAchievementsAndScoresReachTheBoardsAndTheMenuShowsThem()
	{
		Play.Online();
		Play.ToMainMenu();
		Play.GM.PostToLeaderBoard(1234);
		Play.GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_blood);
		Play.Click("Btn_Leaderboard");
		Play.Click("Btn_Achievement");

		Assert.Contains(new KeyValuePair<string, long>("LEADERBOARD_HISCORE_ID", 1234), Social.ReportedScores);
		Assert.Contains(new KeyValuePair<string, double>("ACHIEVEMENT_FIRST_BLOOD_ID", 100), Social.ReportedProgress);
		// Debug lines starting with Social: are how the test sees that the leaderboard and
		// achievement screens were opened.
		Assert.Contains("Social: ShowLeaderboardUI", log);
		Assert.Contains("Social: ShowAchievementsUI", log);
	}

	[Fact]
	public void AnAchievementIsCountedOnceAlsoAfterARestart()
	{
		OnlineFirstStart();
		Play.GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_blood);
		// A second unlock in the same session must report nothing more. After a restart, the saved
		// Achi_first_blood flag, also stored in the cloud save, must block a third report.
		Play.GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_blood);
		Assert.Single(Social.ReportedProgress);
		Assert.Equal(1, Play.GM.DM.count_achievement);
		Assert.Equal(1, PlayerPrefs.GetInt("Achi_first_blood"));
		Assert.Equal(1, Cloud().achievement_first_blood);

		Play.Restart();
		Engine.Frame();
		Play.Until(() => !Play.GM.mWaitingForAuth, 2f, "sign-in");
		Play.GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_blood);
		Assert.Empty(Social.ReportedProgress);
		Assert.Equal(1, Play.GM.DM.count_achievement);
	}

	[Theory]
	[InlineData("Indonesia", "tittle_KadekIndo(Clone)")]
	[InlineData("Brazil", "tittle_Kadek(Clone)")]
	public void TheLookedUpCountryPicksTheTitleAndTheSaveLayout(string country, string title)
	{
		OnlineFirstStart(country);
		PlayerPrefs.SetInt("Tutor", 1);
		PlayerPrefs.SetString("LastDate", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
		Play.Restart();
		Engine.Frame();
		Play.Until(() => Play.GM.country != "", 20f, "country");
		Assert.Equal(country, Play.GM.country);
		Play.Until(() => Play.Shown(title), 30f, "title");
		// For a given country exactly one of the two title variants is active.
		Assert.False(Play.Shown(country == "Indonesia" ? "tittle_Kadek(Clone)" : "tittle_KadekIndo(Clone)"));

		// For Indonesia the spend and season score must go into the season-1 fields of the cloud
		// save. For any other country the spend goes into bill and the season fields stay 0.
		Play.GM.DM.bill = 150;
		Play.GM.DM.seasonScore = 900;
		Play.GM.SaveCoin();
		bool indonesia = country == "Indonesia";
		Assert.Equal(indonesia ? 150 : 0, Cloud().billSeason1);
		Assert.Equal(indonesia ? 900 : 0, Cloud().scoreSeason1);
		Assert.Equal(indonesia ? 0 : 150, Cloud().bill);

		// A second start the same way keeps the spend and its star: the sign-in answers once the
		// country is known, so the cloud save is read in the country's layout.
		Play.Restart();
		Play.Until(() => Play.Shown(title), 30f, "title");
		Assert.Equal(150, PlayerPrefs.GetInt("bill_season1"));
		// Entering the run through the GameManager's own scene change shows that the restored bill
		// of 150 also gives the Bronze star there.
		Play.GM.nextState = GameManager.SceneState.INGAME;
		Play.GM.changeScene = true;
		Play.Until(() => Engine.loadedScene == 5, 5f, "the run");
		Engine.Frame();
		Assert.Equal("Bronze", Play.Find("Stars").GetComponent<Animator>().state);
	}

	[Fact]
	public void AccessDBPostsItsUserRowAtBootAndReadsARowBack()
	{
		Play.Online();
		Play.FirstStart();
		AccessDB db = Play.GM.GetComponent<AccessDB>();
		// Row asks the server from outside the game. Row B with TotalCoin 700 is expected to
		// appear shortly after boot.
		Play.Until(() => Row("B").Contains("\"TotalCoin\":\"700\""), 20f, "row B posted at boot");

		db.userID_unity3d = "JANCOK";
		db.totalCoin_unity3d = 42;
		db.UpdateUserTb();
		Play.Until(() => Row("JANCOK") != "", 20f, "row JANCOK posted");
		// CheckIdUserTb is a coroutine, so it must be started through StartCoroutine, and its
		// result shows up only in the Debug log.
		db.StartCoroutine(db.CheckIdUserTb());
		Play.Until(() => log.Exists(l => l.Contains("\"UserID\":\"JANCOK\"")), 20f, "row read back");
		Assert.Contains(log, l => l.Contains("\"TotalCoin\":\"42\""));

		// Setting boolSentData is expected to resend the row. Row B must come back with 500 coins,
		// and the flag must be cleared afterwards.
		db.boolSentData = true;
		Play.Until(() => Row("B").Contains("\"TotalCoin\":\"500\""), 20f, "row B created again");
		Assert.False(db.boolSentData);
	}

	/// <summary>The DB's row for an id, asked as another client would.</summary>
	static string Row(string id)
	{
		// Each call makes its own request and runs game frames until it completes. An empty text
		// means the server returned no row for that id.
		WWW www = new WWW("http://localhost/KadekDB/CheckIdUserTb.php?id_php=" + id);
		Play.Until(() => www.isDone, 20f, "DB answer");
		return www.text;
	}
}

/*
 * Exercises the map select scene: opening a map, the daily login bonus and its streak, signing in
 * without a connection, and the score that unlocks a map. Login state is written to PlayerPrefs
 * and read back through the game's LoadPPData as a saved session. Results are checked in
 * DataManager, in PlayerPrefs and in the digit sprites on screen.
 */
using System;
using UnityEngine;
using Xunit;

public class MapSelectTests
{
	/// <summary>
	/// Dates use the same dd/MM/yyyy text the game stores in LoginDate; Day(1) is tomorrow, the
	/// next day a claim is due.
	/// </summary>
	static string Day(int offset) { return DateTime.Now.AddDays(offset).ToString("dd/MM/yyyy"); }

	static ShowNumberController SC { get { return Play.Find("ScriptMenuAreaSelect").GetComponent<ShowNumberController>(); } }

	/// <summary>The saved login state, read in by the game's own loader.</summary>
	static Action SavedLogin(string date, int streak)
	{
		// Returned as an action for Play.ToMapSelect to run, so the saved date and streak are
		// loaded by LoadPPData as if from an earlier session.
		return () =>
		{
			PlayerPrefs.SetString("LoginDate", date);
			PlayerPrefs.SetInt("LoginStreak", streak);
			Play.GM.LoadPPData();
		};
	}

	static void Claim()
	{
		Play.Wait(0.2f);
		Play.Click("ButtonClaim");
		Play.Until(() => !Play.Shown("DailyLogin"), 2f, "the popup to close");
	}

	[Fact]
	public void AnUnlockedMapLeadsToTheCostumeSelect()
	{
		Play.ToMapSelect();
		Assert.Equal("0", Play.Number(SC.spriteRendererAllDigitCoin));
		Play.Click("INDONESIA");
		Play.Until(() => Engine.loadedScene == 4, 5f, "costume select");
		Assert.Equal(DataManager.MapName.INDONESIA, Play.GM.DM.map);
	}

	[Fact]
	public void TheDailyBonusPaysStoresAndCloses()
	{
		Play.ToMapSelect();
		Assert.Equal(5, new System.Collections.Generic.HashSet<int>(Play.GM.DM.idx_mission).Count);
		Assert.Equal(Play.GM.DM.idx_mission[4], PlayerPrefs.GetInt("DK_MiID5"));
		Claim();
		Assert.Equal(2, Play.GM.DM.totalCoin);
		Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("2", Play.Number(SC.spriteRendererAllDigitCoin));
		Assert.Equal(Day(1), PlayerPrefs.GetString("LoginDate"));
		Assert.Equal(1, PlayerPrefs.GetInt("LoginStreak"));
		Assert.Equal(1, Play.GM.DM.loginStreak);

		// Every new day's mission holds only looks that LoadSystemsObject.LoadVictim spawns.
		int[] neverSpawned = { 1, 5, 16, 23, 28, 31, 41, 42, 49, 51, 52, 56, 63 };
		SystemMenuAreaSelect SAS = Play.Find("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect>();
		for (int day = 0; day < 10; day++)
		{
			// Setting the login date back to today makes ShowLoginStat treat each pass as a new
			// day and draw five new missions.
			Play.GM.DM.loginDate = Day(0);
			SAS.ShowLoginStat();
			Assert.Equal(5, new System.Collections.Generic.HashSet<int>(Play.GM.DM.idx_mission).Count);
			Assert.DoesNotContain(Play.GM.DM.idx_mission, look => Array.IndexOf(neverSpawned, look) >= 0);
			UnityEngine.Object.Destroy(Play.Find("DailyLogin"));
			Engine.Frame();
		}
	}

	[Fact]
	public void SigningInOfflineStaysOnTheMapSelect()
	{
		Play.ToMapSelect();
		Play.Click("Btn_SignIn");
		Play.Wait(0.5f);
		Assert.False(Social.localUser.authenticated);
		Assert.False(Play.GM.mWaitingForAuth);
		Assert.Equal(3, Engine.loadedScene);
		Assert.True(Play.Shown("DailyLogin"));
	}

	[Fact]
	public void ALockedMapShowsWhatItNeedsUntilTheScoreUnlocksIt()
	{
		Play.ToMapSelect();
		Play.Click("ARAB");
		Play.Wait(0.5f);
		Assert.Equal(3, Engine.loadedScene);
		Assert.True(Play.Shown("ReqMap"));
		Assert.Equal("100000", Play.Number(SC.spriteRendererBurai));
		Assert.Equal("300", Play.Number(SC.spriteRendererFreeC));

		Play.Click("ReqMap");
		// A score of 150000 on the first map passes the 100000 shown as Arab's requirement;
		// SaveLocalDataMap stores it before the second click.
		Play.GM.DM.mapStat.score[0] = 150000;
		Play.GM.SaveLocalDataMap();
		Play.Click("ARAB");
		Play.Until(() => Engine.loadedScene == 4, 5f, "costume select");
		Assert.Equal(DataManager.MapName.ARAB, Play.GM.DM.map);
	}

	[Theory]
	[InlineData(0, 5, 5, 6)]   // due today: the streak goes on
	[InlineData(-1, 5, 2, 1)]  // due yesterday, missed: day 1 again
	[InlineData(0, 13, 30, 14)] // the fourteenth day
	public void TheStreakGoesOnOrStartsAgain(int dueDay, int streak, int coins, int newStreak)
	{
		// Traced by the rows: a streak of 5 due today pays 5 coins and becomes 6, while one due
		// yesterday is missed, pays the first day's 2 coins and restarts at 1.
		Play.ToMapSelect(SavedLogin(Day(dueDay), streak));
		Claim();
		Assert.Equal(coins, Play.GM.DM.totalCoin);
		Assert.Equal(newStreak, PlayerPrefs.GetInt("LoginStreak"));
	}

	[Fact]
	public void NoSecondClaimTheSameDay()
	{
		Play.ToMapSelect(SavedLogin(Day(1), 1));
		Play.Wait(0.5f);
		Assert.False(Play.Shown("DailyLogin"));
		Assert.Equal(0, Play.GM.DM.totalCoin);
	}
}

using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J19, J20: the game-over screen (count-ups, best score, continue, retry, menu, video reward, sharing) and the screenshot share.</summary>
public class GameOverTests
{
	static ObjectController OC { get { return Play.Find("Controller").GetComponent<ObjectController>(); } }
	static KadekController KC { get { return OC.KADEK.GetComponent<KadekController>(); } }
	static DataManager DM { get { return Play.GM.DM; } }

	/// <summary>Into a run on Indonesia with the waves held back.</summary>
	static void QuietRun()
	{
		Play.ToRun(DataManager.MapName.INDONESIA);
		Random.InitState(1);
		DM.spawnDistance = 1e9f;
		Play.Until(() => !Play.Shown("BlackScreenTop"), 3f, "the bars open");
	}

	/// <summary>A passer-by put ahead and slashed: 100 points.</summary>
	static void Kill()
	{
		long score = OC.SC.newScoreGO;
		OC.ObjController.LoadVictim(1, OC.KADEK.transform.position.x - DM.kadekInitPos.x);
		GameObject victim = OC.ObjController.victimList.Last();
		Play.Until(() => OC.objectInCommand.Count > 0 && OC.objectInCommand[0] == victim, 5f, "the passer-by in reach");
		Engine.Tap();
		Play.Until(() => OC.SC.newScoreGO == score + 100, 2f, "the kill");
	}

	/// <summary>The last of the health lost on a cone in the hero's lane, up to the game-over screen.</summary>
	static void Die()
	{
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE, 3f, "running");
		KC.health = 1f;
		OC.ObjController.LoadObstacle(KC.currentLine, OC.KADEK.transform.position.x - DM.kadekInitPos.x, 0);
		Play.Until(() => OC.GO.inited, 20f, "the game over");
	}

	/// <summary>The count-ups left to run out, then Next to the action buttons.</summary>
	static void ToButtons()
	{
		Play.Until(() => OC.GO.idxState == 9, 5f, "the score and best");
		Play.Click("ButtonNext");
		Play.Until(() => OC.GO.idxState == 7, 5f, "the buttons");
	}

	/// <summary>Clicks a button that loads the run again and waits for the new one.</summary>
	static void ClickToRun(string button)
	{
		GameObject old = Play.Find("Controller");
		Play.Click(button);
		Play.Until(() => GameObject.Find("Controller") != old && OC.KADEK != null, 3f, "the run again");
	}

	static string Digit(string path) { return Play.Find(path).GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void TheEndOfARunCountsTheScoreUpKeepsTheNewBestSharesItAndGoesBackToTheMenu()
	{
		QuietRun();
		Kill();
		Die();
		// The score counts up in view; a tap shows it whole, and the new best counts up after it.
		Play.Until(() => OC.SC.scoreGO > 0, 3f, "the count-up");
		Assert.True(OC.SC.scoreGO < 100);
		Assert.True(Play.Shown("TextScore/ScoreGO0"));
		Engine.Tap();
		Assert.Equal(100, OC.SC.scoreGO);
		Assert.Equal("NumberGO1", Digit("TextScore/ScoreGO2"));
		Play.Until(() => OC.SC.hiscoreGO == 100, 3f, "the best counted up");
		Assert.Equal("NumberHi1", Digit("HiScoreGO/HiScoreGO2"));
		Assert.Equal("100", PlayerPrefs.GetString("ScoreMap0"));
		Assert.Equal(Play.GM.Md5Sum("100"), PlayerPrefs.GetString("ScMap0Ck"));

		int urls = Application.openedUrls.Count;
		Play.Click("ButtonTwitter");
		Play.Until(() => Application.openedUrls.Count > urls, 2f, "the tweet");
		Assert.StartsWith("http://twitter.com/intent/tweet?text=My%20new%20score%20in%20%23KillerDash%20is%20100%2C%20Puspitara%20Area", Application.openedUrls.Last());
		Assert.EndsWith("killerdash&url=%09&related=%09&lang=en", Application.openedUrls.Last());
		Play.Click("ButtonFB");
		Play.Until(() => Application.openedUrls.Count > urls + 1, 2f, "the post");
		Assert.StartsWith("https://www.facebook.com/dialog/feed?app_id=", Application.openedUrls.Last());
		Assert.Contains("&description=My%20new%20score%20in%20Killer%20Dash%20is%20100,%20Puspitara%20Area", Application.openedUrls.Last());

		ToButtons();
		Assert.False(Play.Shown("TextScore"));
		Play.Click("ButtonBackMainMenu");
		Play.Until(() => Engine.loadedScene == 2, 3f, "the main menu");
		Play.Restart();
		Play.Until(() => DM.mapStat.score[0] == 100, 5f, "the best loaded");
	}

	[Fact]
	public void TheScreenshotButtonSavesTheStampedPictureKeepsTheNewBestSharesAndShowsIt()
	{
		QuietRun();
		Kill();
		System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
		Debug.output += log.Add;
		int calls = AndroidJavaObject.calls.Count;
		Play.Click("Btn_ScreenShot");
		string file = Path.Combine(Play.Data, "KillerDashSS.png");
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(file).Take(4));
		string mark = Play.GM.strArr[0] + " - " + Play.GM.strArr[2] + " - " + Play.GM.version;
		ScreenShot shot = Play.Find("Btn_ScreenShot").GetComponent<ScreenShot>();
		Assert.Equal(mark + "\n" + Play.GM.Md5Sum("Kadek" + mark), shot.txtMark.text);
		Assert.False(Play.Shown("Watermark"));
		Assert.Equal("100", PlayerPrefs.GetString("ScoreMap0"));
		string[] sent = AndroidJavaObject.calls.Skip(calls).ToArray();
		Assert.Contains("android.net.Uri.parse(file://" + file + ")", sent);
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", sent.Last());

		// The capture pops up while the run waits; a tap closes it and the run goes on.
		Assert.True(Play.GM.pauseGame);
		Play.Until(() => Play.Shown("PopUpScreenShot") && Play.Find("PopUpScreenShot/IsiFoto").transform.localScale.x == 0.29f, 2f, "the popup");
		Assert.Same(shot.spriteX, Play.Find("IsiFoto").GetComponent<SpriteRenderer>().sprite);
		Engine.Tap();
		Assert.False(Play.Shown("PopUpScreenShot"));
		Assert.False(Play.GM.pauseGame);

		// A second picture lets the first one's sprite and texture go; the screen is read only where the frame is drawn.
		Sprite first = shot.spriteX;
		Play.Click("Btn_ScreenShot");
		Play.Until(() => Play.Shown("PopUpScreenShot") && shot.spriteX != first, 2f, "the second popup");
		Assert.True(first == null && first.texture == null);
		Debug.output -= log.Add;
		Assert.DoesNotContain(log, l => l.Contains("while not inside drawing frame"));
	}

	[Fact]
	public void OnlyABetterRunReplacesTheBestTheTotalUnlocksMapsAndRekillRunsAgain()
	{
		QuietRun();
		DM.mapStat.score[5] = 99950;
		Kill();
		Die();
		ToButtons();
		Assert.Equal("100", PlayerPrefs.GetString("ScoreMap0"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Map2"));

		ClickToRun("ButtonRekill");
		Assert.Equal(0, OC.SC.newScoreGO);
		Die();
		// Not a new best: the stored one shows at once and stays.
		Play.Until(() => OC.GO.idxState == 9, 5f, "the score and best");
		Assert.Equal(100, OC.SC.hiscoreGO);
		Assert.Equal("NumberHi1", Digit("HiScoreGO/HiScoreGO2"));
		Assert.Equal(100, DM.mapStat.score[0]);
		Assert.Equal("100", PlayerPrefs.GetString("ScoreMap0"));
	}

	[Fact]
	public void ContinuingCostsARisingPriceAndTooFewCoinsOpenTheConfirmDialog()
	{
		QuietRun();
		Kill();
		DM.totalCoin = 80;
		Play.GM.SaveCoin();
		foreach (int price in new[] { 20, 50 })
		{
			Die();
			ToButtons();
			Assert.Equal("NumberCoin" + price / 10 % 10, Digit("PriceReincarnate/Price1"));
			int coins = DM.totalCoin;
			ClickToRun("ButtonReincarnate");
			Assert.Equal(coins - price, DM.totalCoin);
			Assert.Equal(coins - price, PlayerPrefs.GetInt("Coin"));
			Assert.Equal(100, OC.SC.newScoreGO);
		}
		Assert.Equal(125, DM.tmp_price_continue);

		// 10 coins do not pay 125: the dialog offers the shop, nothing is spent, the screen stays.
		Die();
		ToButtons();
		Play.Click("ButtonReincarnate");
		Play.Until(() => Play.Shown("ConfirmationPop(Clone)/Btn_Shop"), 2f, "the dialog");
		Assert.Equal(10, DM.totalCoin);
		Assert.Equal(125, DM.tmp_price_continue);
		Assert.True(OC.GO.inited);
	}

	[Fact]
	public void TheVideoAdPaysTenCoinsOnce()
	{
		QuietRun();
		Die();
		ToButtons();
		Play.Click("ButtonVideo");
		Play.Until(() => DM.totalCoin > 0, 2f, "the reward");
		Play.Wait(1f);
		Assert.Equal(10, DM.totalCoin);
		Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("NumberCoin1", Digit("UI_Score/Coin/Coin1"));
		Assert.False(Play.Shown("ButtonVideo"));
	}

	[Fact]
	public void AnOnlineRunPastThreeThousandMetresUnlocksThatAchievementOnly()
	{
		try
		{
			Play.Online();
			QuietRun();
			Assert.True(Social.localUser.authenticated);
			DM.count_running = 3000;
			Die();
			Assert.Contains(new System.Collections.Generic.KeyValuePair<string, double>("ACHIEVEMENT_3K_METER_ID", 100.0), Social.ReportedProgress);
			Assert.Single(Social.ReportedProgress);
			Assert.Equal(1, PlayerPrefs.GetInt("achievement_3k_meter"));
		}
		finally
		{
			WebStandIn.Stop();
		}
	}
}

/*
 * Drives the boot and main-menu scenes through the Play helpers and Engine, then checks scene
 * indices, PlayerPrefs keys, GameManager fields and which named objects are active. Most tests
 * reach the menu the same way. A first start seeds the prefs, then the tutorial is marked done and
 * LastDate is set to tomorrow before a restart, so the next boot goes straight to the title. Each
 * test begins on its own fresh data folder through FirstStart or ToMainMenu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Boot, splash, quit popup, title screen, menu buttons, settings and the cheat code.</summary>
public class MenuTests
{
	[Fact]
	public void FirstStartWritesThePrefsAndGoesToTheTutorial()
	{
		Play.FirstStart();
		// A first start lands in scene 1. The 30-second limit is game time, counted in Engine.Step
		// frames by Play.Until.
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial scene");
		Assert.Equal("Fourth Release", PlayerPrefs.GetString("KillerDash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Tutor", -1));
		Assert.Equal("0", PlayerPrefs.GetString("ScoreMap5", ""));
		Assert.Equal("first", Play.GM.DM.loginDate);
	}

	[Fact]
	public void LaterStartLoadsTheSavedDataShowsWhatsNewAndReachesTheMainMenu()
	{
		Play.FirstStart();
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial scene");
		// Marking the tutorial done and seeding a coin count before the restart separates loaded
		// data from defaults: the 42 must come back as totalCoin.
		PlayerPrefs.SetInt("Tutor", 1);
		PlayerPrefs.SetInt("Coin", 42);
		Play.Restart();
		// With no LastDate preset, this later start shows a popup whose button is named btn, and
		// it must be clicked before the menu scene loads.
		Play.ClickWhenShown("btn");
		Play.Until(() => Engine.loadedScene == 2, 30f, "main menu");
		Assert.Equal(GameManager.SceneState.MAIN_MENU, Play.GM.gameState);
		Assert.Equal(42, Play.GM.DM.totalCoin);
		// The boot is expected to store tomorrow's date as LastDate, in the same day/month/year
		// form used here.
		Assert.Equal(DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"), PlayerPrefs.GetString("LastDate"));
	}

	[Fact]
	public void TitleFadesInThenATapShowsTheMenuButtons()
	{
		Play.FirstStart();
		Play.Until(() => Engine.loadedScene == 1, 30f, "tutorial scene");
		PlayerPrefs.SetInt("Tutor", 1);
		// Presetting LastDate to tomorrow in the boot's own format keeps the btn popup of the
		// previous test from appearing.
		PlayerPrefs.SetString("LastDate", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
		Play.Restart();
		Play.Until(() => Play.Shown("tittle_Kadek(Clone)"), 30f, "title");
		Assert.False(Play.Shown("MenuButton"));
		// An alpha under 0.5 just after the title appears shows it is still fading in. The
		// background is checked at 0.85 or more only once the tap prompt is up.
		Assert.True(Play.Find("tittle_Kadek(Clone)").GetComponent<SpriteRenderer>().color.a < 0.5f);
		Play.Until(() => Play.Shown("TapMenu"), 10f, "tap prompt");
		Assert.True(Play.Find("Background").GetComponent<SpriteRenderer>().color.a >= 0.85f);
		Assert.Equal(GameManager.NameMusic.MainTittle, Play.GM.getMusicName());
		// One tap swaps the prompt for the menu buttons within the same call, with no extra frame
		// run.
		Engine.Tap();
		Assert.True(Play.Shown("MenuButton"));
		Assert.False(Play.Shown("TapMenu"));
	}

	[Fact]
	public void QuitPopupPausesNoClosesItYesQuits()
	{
		Play.ToMainMenu();
		// Escape opens the quit popup under the camera and freezes time. No must restore timeScale
		// 1, and the short wait gives the popup time to go.
		Engine.Key(KeyCode.Escape);
		Assert.Equal("Main Camera", Play.Find("PopUp_Quit(Clone)").transform.parent.name);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("btn_no");
		Play.Wait(0.1f);
		Assert.False(Play.Shown("PopUp_Quit(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Engine.Key(KeyCode.Escape);
		Play.Click("btn_yes");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void MenuButtonsChangeSceneOrAskForSignIn()
	{
		Play.ToMainMenu();
		List<string> log = new List<string>();
		// Debug output is captured so the test can check that neither button tries to open a
		// platform UI while signed out. The finally puts console output back even if a click
		// fails.
		Debug.output = log.Add;
		try
		{
			Play.Click("Btn_Achievement");
			Play.Click("Btn_Leaderboard");
		}
		finally { Debug.output = Console.WriteLine; }
		Assert.DoesNotContain(log, l => l.Contains("UI"));
		Assert.False(Social.localUser.authenticated);

		Play.Click("Btn_Play");
		Play.Until(() => Engine.loadedScene == 3, 5f, "map select");
		Assert.Equal(GameManager.SceneState.MAP_SELECT, Play.GM.gameState);

		// The previous step left the map select loaded, so a second ToMainMenu gives a fresh menu
		// to try the tutorial button from.
		Play.ToMainMenu();
		Play.Click("Btn_Tutorial");
		Play.Until(() => Engine.loadedScene == 1, 5f, "tutorial");
	}

	[Fact]
	public void SettingsToggleSaveOnBackAndComeBackAfterARestart()
	{
		Play.ToMainMenu();
		Play.Click("Btn_Setting");
		Play.Until(() => Play.Shown("Setting"), 5f, "settings popup");
		Assert.False(Play.Shown("MenuButton"));
		// One click mutes music and swaps the button sprite, but the Music pref is only expected
		// to read 0 after Back closes the popup.
		Play.Click("Button_Music");
		Assert.True(Play.GM.muteMusic);
		Assert.Equal("SettingButton2", Play.Find("Button_Music").GetComponent<SpriteRenderer>().sprite.name);
		Play.Click("Button_Back");
		Play.Until(() => !Play.Shown("Setting"), 5f, "settings closed");
		Assert.True(Play.Shown("MenuButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));

		Play.Restart();
		// skipTutor turning true is taken as the sign that saved data was read after the restart.
		// Music must then still be muted and SFX left as it was.
		Play.Until(() => Play.GM.DM.skipTutor, 10f, "data loaded");
		Assert.True(Play.GM.muteMusic);
		Assert.False(Play.GM.muteSFX);
	}

	[Fact]
	public void CheatCodeOpensAfterEnoughTapsAndOnlyAKnownCodeCounts()
	{
		Play.ToMainMenu();
		// Nine taps are one short, because the popup must only open on the tenth.
		for (int i = 0; i < 9; i++)
			Play.Click("CheatCodeArea");
		Assert.False(Play.Shown("CheatCodePop"));
		Play.Click("CheatCodeArea");
		// Setting the Text component directly replaces typing. An unknown code closes the popup
		// and sets no cheat flag.
		Play.Find("InputCode").GetComponent<Text>().text = "open sesame";
		Play.Click("Btn_Yes");
		Assert.False(Play.Shown("CheatCodePop"));
		Assert.False(Play.GM.cheatActivated || Play.GM.cheatHealthActive || Play.GM.cheatMapActive);

		for (int i = 0; i < 10; i++)
			Play.Click("CheatCodeArea");
		// The known code is given with surrounding spaces, so the game is expected to trim it. It
		// turns on the health cheat and the general flag, and no other cheat.
		Play.Find("InputCode").GetComponent<Text>().text = " Kadek Siah Ku Aing ";
		Play.Click("Btn_Yes");
		Assert.True(Play.GM.cheatHealthActive);
		Assert.True(Play.GM.cheatActivated);
		Assert.False(Play.GM.cheatMapActive || Play.GM.cheatCostume || Play.GM.cheatRage);
	}
}

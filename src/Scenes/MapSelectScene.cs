/*
 * Builds the map select by name in code. The script object holds SystemMenuAreaSelect and the
 * ShowNumberController it gets as SC, with digit rows for coins and scores. The ReqMap page holds
 * digit rows per locked map. The map buttons each carry a lock, and the daily kill panel starts
 * hidden. Prefabs builds the daily login popup with fourteen day slots.
 */
using System;
using UnityEngine;

/// <summary>
/// Scene 3, the map select: the map buttons, the coin and score digits (ShowNumberController), the
/// page of what the locked maps need, the daily mission, the sign-in and setting buttons.
/// </summary>
public static class MapSelectScene
{
	public static void Load()
	{
		GameObject camera = Layout.Obj("Main Camera");
		camera.AddComponent<Camera>();
		// This button shows the art "MenuButton6", not art of its own name.
		Layout.Btn<SystemMenuAreaSelect>("Btn_Setting", camera, "MenuButton6");

		GameObject script = Layout.Obj("ScriptMenuAreaSelect");
		SystemMenuAreaSelect menu = script.AddComponent<SystemMenuAreaSelect>();
		ShowNumberController SC = script.AddComponent<ShowNumberController>();
		menu.SC = SC;
		SC.spriteAllNumberCoin = Layout.Arts("NumberCoin", 10);
		SC.spriteAllNumberWhite = Layout.Arts("NumberWhite", 10);
		SC.spriteRendererAllDigitCoin = Digits("TotalCoin", script, 4);
		SC.spriteRendererAllDigit = Digits("TotalScore", script, 10);
		SC.spriteRendererAllDigitMap = Digits("ScoreMap", script, 10);
		// The map's score digits start hidden.
		foreach (SpriteRenderer digit in SC.spriteRendererAllDigitMap)
			digit.gameObject.SetActive(false);

		// ReqMap is itself a SystemMenuAreaSelect button. Its digit rows are made as its children
		// before it is hidden, so they hide with it.
		menu.ReqMap = Layout.Btn<SystemMenuAreaSelect>("ReqMap", script).gameObject;
		SC.spriteRendererBurai = Digits("Burai", menu.ReqMap, 10);
		SC.spriteRendererFree = Digits("Free", menu.ReqMap, 10);
		SC.spriteRendererParaiso = Digits("Paraiso", menu.ReqMap, 10);
		SC.spriteRendererZipang = Digits("Zipang", menu.ReqMap, 10);
		SC.spriteRendererBrusko = Digits("Brusko", menu.ReqMap, 10);
		// Each name gets a four-digit row ending in C beside its ten-digit row.
		SC.spriteRendererBuraiC = Digits("BuraiC", menu.ReqMap, 4);
		SC.spriteRendererFreeC = Digits("FreeC", menu.ReqMap, 4);
		SC.spriteRendererParaisoC = Digits("ParaisoC", menu.ReqMap, 4);
		SC.spriteRendererZipangC = Digits("ZipangC", menu.ReqMap, 4);
		SC.spriteRendererBruskoC = Digits("BruskoC", menu.ReqMap, 4);
		menu.ReqMap.SetActive(false);

		menu.MapButton = Layout.Obj("MapButton");
		// There is one button per MapName value, named after it, each with a "Lock" child. A value
		// added to the enum adds a button here.
		foreach (string map in Enum.GetNames(typeof(DataManager.MapName)))
			Layout.Spr("Lock", Layout.Btn<SystemMenuAreaSelect>(map, menu.MapButton).gameObject);

		menu.DailyKill = Layout.Spr("DailyKill", script);
		// Makes slots 1 to 5 of victim and count, then "Complete". sprVictim gives 64 victim arts,
		// Victim0 to Victim63.
		for (int i = 1; i <= 5; i++)
		{
			Layout.Spr("Victim" + i, menu.DailyKill);
			Layout.Spr("Count" + i, menu.DailyKill);
		}
		Layout.Spr("Complete", menu.DailyKill);
		menu.DailyKill.SetActive(false);
		menu.sprVictim = Layout.Arts("Victim", 64);

		// This button has no parent and gets the menu as SAS.
		Layout.Btn<SignInGoogle>("Btn_SignIn").SAS = menu;
	}

	/// <summary>A row of digit slots, ones first, each a sprite the width of a digit.</summary>
	static SpriteRenderer[] Digits(string name, GameObject parent, int count)
	{
		// Each row is its own child named after it, so the digit names repeat safely between rows.
		// For example, Digits("TotalCoin", script, 4) gives TotalCoin with Digit0 to Digit3.
		GameObject row = Layout.Obj(name, parent);
		SpriteRenderer[] digits = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			digits[i] = Layout.Spr("Digit" + i, row, null, 0.3f, 0.4f).GetComponent<SpriteRenderer>();
		return digits;
	}

	public static void Prefabs(AssetsManager AM)
	{
		AM.PopDailyLogin = Layout.Prefab("DailyLogin", "PopDailyLogin");
		DailyLoginBonus daily = AM.PopDailyLogin.AddComponent<DailyLoginBonus>();
		// Each array has fourteen slots, indexed 0 to 13, while the children below are numbered 1
		// to 14.
		daily.number = new GameObject[14];
		daily.textDay = new GameObject[14];
		daily.coin = new GameObject[14];
		daily.qustionMark = new GameObject[14];
		daily.srNumber = new SpriteRenderer[14];
		daily.srTextDay = new SpriteRenderer[14];
		daily.srCoin = new SpriteRenderer[14];
		daily.srQuestionMark = new SpriteRenderer[14];
		daily.numberOff = Layout.Arts("numberOff", 4);
		daily.numberOn = Layout.Arts("numberOn", 4);
		daily.textDayOff = Layout.Arts("Text_DayOff", 14);
		daily.textDayOn = Layout.Arts("Text_DayOn", 14);
		daily.coinOff = Layout.Art("coinOff");
		daily.questionMarkFull = Layout.Art("QustionMarkFull");
		for (int i = 1; i <= 14; i++)
		{
			// Play("Open") is called before the animator is disabled.
			Animator open = Layout.Spr("QustionMark" + i, AM.PopDailyLogin).AddComponent<Animator>();
			open.Play("Open");
			open.enabled = false;
			Layout.Spr("Coin" + i, AM.PopDailyLogin).AddComponent<Animator>().Play("Spin");
			Layout.Spr("score" + i, AM.PopDailyLogin);
			Layout.Spr("Text_Day" + i, AM.PopDailyLogin);
		}
		// The claim button gets two sprites, ButtonClaim0 and ButtonClaim1.
		Layout.Btn<ButtonClaimDailyLogin>("ButtonClaim", AM.PopDailyLogin).btnOnOff = Layout.Arts("ButtonClaim", 2);
	}
}

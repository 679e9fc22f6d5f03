using System;
using UnityEngine;

/// <summary>
/// Scene 5, the run: the camera with the HUD (score, best, distance, coins, combo, health and rage
/// bars, the rage, setting and screenshot buttons, the daily kill banner, the rage tutorials, the
/// game-over and stage-clear screens), the red hit flash and the "Controller" that runs it all. The hero, the
/// street, passers-by and obstacles come from the AssetsManager prefabs below.
/// </summary>
public static class InGameScene
{
	static readonly string[] obstacleNames = { "Cone", "Barrel", "Police1", "Police2", "Police3", "Police4", "Landmine", "SpikedWire", "StreetBlockade" };

	public static void Load()
	{
		// First, so the popups under the camera are found before any object of the same name.
		GameObject camera = Layout.Obj("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(8.9f, 0f, -10f);
		CameraSmooth smooth = camera.AddComponent<CameraSmooth>();
		smooth.setupSpeedSmooth = 3f;
		// The bars start closed on the middle and open outward to YstartPos.
		smooth.YstartPos = new float[] { 7.5f, -7.5f };
		smooth.YendPos = new float[] { 2.5f, -2.5f };
		smooth.blackscreen = new GameObject[] { At(Layout.Spr("BlackScreenTop", camera, null, 18f, 5f), 0f, 2.5f, 0.1f), At(Layout.Spr("BlackScreenBottom", camera, null, 18f, 5f), 0f, -2.5f, 0.1f) };

		At(Layout.Spr("night_filter", camera, null, 18f, 10f), 0f, 0f, 5f);

		// ObjectController first: its Start builds the hero that the others look up.
		GameObject controller = Layout.Obj("Controller");
		ObjectController objects = controller.AddComponent<ObjectController>();
		controller.AddComponent<LoadSystemsObject>();
		controller.AddComponent<BackgroundScrolling>();
		ScoringController scoring = controller.AddComponent<ScoringController>();
		GameOverController gameOver = controller.AddComponent<GameOverController>();
		controller.AddComponent<SocialMedia>();

		Sprite[] number = Layout.Arts("Number", 10, 0.3f, 0.4f);

		// The HUD: score and best top left, distance top middle, coins top right, combo below.
		GameObject score = Layout.Obj("UI_Score", camera);
		scoring.spriteAllNumber = number;
		scoring.spriteRendererAllDigit = Digits("Score", score, 10, -7f, 4.3f);
		scoring.hiScoreObj = At(Layout.Spr("HiScore", score), -7.5f, 3.7f, 0f);
		scoring.newHiScoreObj = At(Layout.Spr("NewHiScore", score), -7.5f, 3.7f, 0f);
		scoring.newHiScoreObj.SetActive(false);
		scoring.spriteAllNumberGameOverHi = Layout.Arts("NumberHi", 10, 0.3f, 0.4f);
		scoring.spriteRendererAllDigitHiGame = Digits("Best", score, 10, -6.5f, 3.7f);
		scoring.spriteRendererAllDigitDistance = Digits("Distance", score, 11, -0.5f, 4.3f);
		scoring.spriteRendererAllDigitDistance[10].sprite = Layout.Art("Meter", 0.3f, 0.4f);
		GameObject coin = At(Layout.Obj("Coin", score), 6f, 4.3f, 0f);
		scoring.spriteAllNumberCoin = Layout.Arts("NumberCoin", 10, 0.3f, 0.4f);
		scoring.spriteRendererAllDigitCoin = Digits("Coin", coin, 4, 0f, 0f);
		scoring.spriteAllCombo = Layout.Arts("NumberCombo", 10, 0.3f, 0.4f);
		scoring.ComboObj = new GameObject[] { At(Layout.Spr("Combo", score), -6f, 2.5f, 0f) };
		scoring.ComboObj[0].AddComponent<FadeSprite>();
		scoring.spriteRenderCombo = Digits("Combo", score, 6, -7f, 2.5f);
		foreach (SpriteRenderer digit in scoring.spriteRenderCombo)
		{
			digit.color = new Color(1f, 1f, 1f, 0f);
			digit.gameObject.AddComponent<PopObject>();
			digit.gameObject.AddComponent<FadeSprite>();
		}
		objects.badge = At(Layout.Spr("Badge", score), 4.4f, 4.3f, 0f);
		objects.sprbadge = Layout.Arts("Badge", 4);
		objects.stars = At(Layout.Spr("Stars", score), 6.16f, 3.7f, 0f);
		objects.stars.AddComponent<Animator>();

		// Health, rage and the hero's face; the face changes with the costume and the rage level.
		GameObject menu = Layout.Obj("UI_Menu", camera);
		At(Layout.Spr("Health_Bar", menu, "Health_Bar", 0.5f, 0.05f), -6f, -4.2f, 0f);
		At(Layout.Spr("Rage_Bar", menu, "Rage_Bar", 0.5f, 0.05f), -6f, -4.6f, 0f);
		objects.KadekFace = At(Layout.Spr("Menu_KadekFace", menu, "KadekFace_TheMan"), -7.8f, -4.4f, 0f);
		objects.SpriteKdkFace = Layout.Arts("KadekFace_Costume", 5);

		GameObject dailyKill = At(Layout.Spr("DailyKillPop", camera, null, 6f, 1f), 11f, 2f, 0.5f);
		dailyKill.AddComponent<DailyKillPop>();

		At(Layout.Btn<IngameMenuController>("Btn_Setting", camera).gameObject, 8f, 4.3f, 0.5f);
		ScreenShotButton(camera);
		scoring.spriteAllNumberPrice = Layout.Arts("NumberPrice", 10, 0.2f, 0.3f);
		GameObject rage1 = At(Layout.Btn<IngameMenuController>("Menu_Rage1", camera).gameObject, 6.5f, -4.2f, 0.5f);
		scoring.spriteRendererAllDigitRage1 = Digits("Price", rage1, 3, 0f, -0.6f);
		GameObject rage2 = At(Layout.Btn<IngameMenuController>("Menu_Rage2", camera).gameObject, 8f, -4.2f, 0.5f);
		scoring.spriteRendererAllDigitRage2 = Digits("Price", rage2, 3, 0f, -0.6f);
		// updatePriceRage1/2 only switch on the higher digits a price needs.
		for (int i = 1; i < 3; i++)
		{
			scoring.spriteRendererAllDigitRage1[i].gameObject.SetActive(false);
			scoring.spriteRendererAllDigitRage2[i].gameObject.SetActive(false);
		}
		// The rage tutorials, each pointing at its button until it is pressed.
		objects.testRage1 = At(Layout.Spr("RageTutorial1", camera, null, 8f, 4f), 0f, 0f, 0.4f);
		objects.testRage1.SetActive(false);
		objects.testRage = At(Layout.Spr("RageTutorial2", camera, null, 8f, 4f), 0f, 0f, 0.4f);
		objects.testRage.SetActive(false);

		GameOverScreen(camera, gameOver, scoring, coin);
		objects.endStageObj = StageClear(camera, number);

		Layout.Spr("RedEffect", null, null, 18f, 10f);
	}

	/// <summary>The game-over screen's parts (GameOverController.Build hides them).</summary>
	static void GameOverScreen(GameObject camera, GameOverController gameOver, ScoringController scoring, GameObject coin)
	{
		GameObject screen = At(Layout.Obj("GameOver", camera), 0f, 0f, 0.6f);
		gameOver.BG = Layout.Spr("GameOverBG", screen, null, 18f, 10f);
		gameOver.Tittle = Layout.Spr("GameOverTittle", screen, null, 6f, 1.5f);
		gameOver.btnPlay = At(Layout.Btn<GOMenuController>("ButtonRekill", screen).gameObject, -3f, -3f, 0f);
		gameOver.btnMainMenu = At(Layout.Btn<GOMenuController>("ButtonBackMainMenu", screen).gameObject, 3f, -3f, 0f);
		gameOver.btnLeaderboard = At(Layout.Btn<GOMenuController>("ButtonLeaderBoard", screen).gameObject, 6f, -3f, 0f);
		gameOver.btnReincarnate = At(Layout.Btn<GOMenuController>("ButtonReincarnate", screen).gameObject, 0f, -3f, 0f);
		gameOver.btnSubmit = At(Layout.Btn<GOMenuController>("ButtonSubmit", screen).gameObject, 0f, -1f, 0f);
		gameOver.btnNext = At(Layout.Btn<GOMenuController>("ButtonNext", screen).gameObject, 6f, -3f, 0f);
		gameOver.btnFB = At(Layout.Btn<GOMenuController>("ButtonFB", screen).gameObject, -1f, -3f, 0f);
		gameOver.btnTwitter = At(Layout.Btn<GOMenuController>("ButtonTwitter", screen).gameObject, 1f, -3f, 0f);
		gameOver.btnVideo = At(Layout.Btn<GOMenuController>("ButtonVideo", screen).gameObject, -6f, -3f, 0f);
		gameOver.txtScore = At(Layout.Spr("TextScore", screen), -4f, 0f, 0f);
		gameOver.txtHiScore = At(Layout.Spr("TextHiScore", screen), -4f, 2.82f, 0f);
		// The score's digits show with its caption, so the count-up is seen; the best's show once the
		// count-up is done or skipped.
		gameOver.scoreGO = Layout.Obj("ScoreGO", screen);
		gameOver.scoreGO.SetActive(false);
		scoring.spriteAllNumberGameOver = Layout.Arts("NumberGO", 10, 0.4f, 0.5f);
		scoring.spriteRendererAllDigitGameOver = Digits("ScoreGO", gameOver.txtScore, 10, -1.8f, 0f);
		gameOver.hiScoreGO = Layout.Obj("HiScoreGO", screen);
		gameOver.hiScoreGO.SetActive(false);
		scoring.spriteRendererAllDigitGameOverHi = Digits("HiScoreGO", gameOver.hiScoreGO, 10, -0.74f, 2.82f);
		gameOver.coin = coin;
		gameOver.priceReincar = At(Layout.Obj("PriceReincarnate", screen), 0.5f, -4f, 0f);
		gameOver.spriteAllNumberCoin = scoring.spriteAllNumberCoin;
		gameOver.spriteRendererAllDigitCoin = Digits("Price", gameOver.priceReincar, 4, 0f, 0f);
	}

	/// <summary>
	/// The screenshot button under the setting button, the watermark it stamps on the capture and
	/// the popup that shows the capture ("IsiFoto"; ScreenShot.Start hides the popup).
	/// </summary>
	static void ScreenShotButton(GameObject camera)
	{
		ScreenShot shot = Layout.Btn<ScreenShot>("Btn_ScreenShot", camera);
		At(shot.gameObject, 8f, 3.2f, 0.5f);
		shot.btnSpr = Layout.Arts("Btn_ScreenShot", 2);
		shot.popup = At(Layout.Spr("PopUpScreenShot", camera, null, 1.3f, 1.3f), 0f, 0f, 0.3f);
		shot.picture = Layout.Spr("IsiFoto", shot.popup);
		shot.txtMark = Layout.Label("Watermark", camera);
		shot.txtMark.gameObject.SetActive(false);
		shot.txtLink = Layout.Label("WatermarkLink", camera);
		shot.txtLink.text = "studio.example/killerdash";
		shot.txtLink.gameObject.SetActive(false);
	}

	/// <summary>The stage-clear popup KadekController shows at ENDSTAGE, with its buttons.</summary>
	static GameObject StageClear(GameObject camera, Sprite[] number)
	{
		GameObject end = At(Layout.Obj("EndStage", camera), 0f, 0f, 0.6f);
		Sprite[] buttons = Layout.Arts("btn_endstage", 6);
		foreach (string name in new[] { "btn_next", "btn_resume", "btn_costume" })
			Layout.Btn<EndGameMenuController>(name, end).sprBtn = buttons;
		// In its place while the next map is still locked: shown, not pressed (sprBtn has no pair for it).
		Layout.Spr("btn_next2", end);
		EndGameMenuController resume = end.transform.Find("btn_resume").GetComponent<EndGameMenuController>();
		resume.spriteAllNumber = number;
		resume.spriteRendererAllDigit = Digits("Left", resume.gameObject, 7, 0f, -0.5f);
		// Print only switches on the higher digits the points left need.
		for (int i = 1; i < 7; i++)
			resume.spriteRendererAllDigit[i].gameObject.SetActive(false);
		Layout.Spr("st_clear", end, null, 1f, 0.3f).AddComponent<PopObject>();
		end.SetActive(false);
		return end;
	}

	public static void Prefabs(AssetsManager AM)
	{
		// Per map, in the order LoadSystemsObject picks them: 1st Indonesia, 2nd Arab, 3rd America,
		// 4th Brazil, 5th Japan, 6th Russia.
		AM.obstacle1st = Obstacles("INDONESIA");
		AM.obstacle2nd = Obstacles("ARAB");
		AM.obstacle3rd = Obstacles("AMERICA");
		AM.obstacle4th = Obstacles("BRAZIL");
		AM.obstacle5th = Obstacles("JAPAN");
		AM.obstacle6th = Obstacles("RUSSIA");
		// Per map the ObjectController's own order: 1st Indonesia, 2nd Japan, 3rd Brazil, 4th
		// America, 5th Arab, 6th Russia. 0 the road, 1 into the other part, 2 the other part, 3
		// back to the road.
		AM.street1st = Streets("INDONESIA");
		AM.street2nd = Streets("JAPAN");
		AM.street3rd = Streets("BRAZIL");
		AM.street4th = Streets("AMERICA");
		AM.street5th = Streets("ARAB");
		AM.street6th = Streets("RUSSIA");

		// 1 the police bullet, 2 the grenade.
		AM.bulletObjects = new GameObject[] { Character("BulletBoss", 0.05f, 0.02f), Character("Bullet", 0.03f, 0.02f), Character("Grenade", 0.03f, 0.03f) };
		AM.bulletObjects[1].GetComponent<BoxCollider2D>().size = new Vector2(0.03f, 0.1f);
		foreach (GameObject bullet in AM.bulletObjects)
			bullet.AddComponent<Animator>();

		AM.victimSlashList = Layout.Textures("VictimSlash", 64);
		AM.obsSlashList = Layout.Textures("ObsSlash", 9);
		AM.obsSlashList2 = Layout.Textures("ObsSlash2_", 6);
		AM.obsSlashList3 = Layout.Textures("ObsSlash3_", 6);
		AM.obsSlashList4 = Layout.Textures("ObsSlash4_", 6);
		AM.obsSlashList5 = Layout.Textures("ObsSlash5_", 6);
		AM.obsSlashList6 = Layout.Textures("ObsSlash6_", 6);

		// 0 over a passer-by (the hero's own alert), 1 over a police man.
		AM.alert = new Sprite[] { Layout.Art("AlertKadek"), Layout.Art("AlertVictim") };
		// 0 running, 1 rage level 1, 2 rage level 2.
		AM.KadekFace = Layout.Arts("KadekFace", 3);
		AM.KADEK_RAGE1_SLASH = Layout.Arts("Rage1Slash", 2);
		AM.KADEK_RAGE2_SLASH = Layout.Arts("Rage2Slash", 2);
		AM.PowerUp = Layout.Arts("PowerUp", 3);

		AM.miniExplosion = Layout.Prefab("MiniExplosion", "MiniExplosion");
		AM.miniExplosion.AddComponent<Animator>();
		AM.largeExplosion = Layout.Prefab("LargeExplosion", "LargeExplosion");
		AM.largeExplosion.AddComponent<Animator>();

		AM.PU = Layout.Prefab("PU", "PowerUp0");
		AM.PU.transform.localScale = new Vector3(6f, 6f, 1f);
		AM.PU.AddComponent<PowerUp>();

		AM.whiteScreen = Layout.Prefab("WhiteScreen");
		AM.whiteScreen.AddComponent<SpriteRenderer>().sprite = Layout.Art("WhiteScreen", 18f, 10f);
		AM.sandScreen = Weather("SandStorm");
		AM.rainScreen = Weather("rainstorm");
		AM.blizzardScreen = Weather("Blizzard");

		AM.blood = Layout.Prefab("Blood", "Blood");
		AM.blood.AddComponent<FadeSprite>();
		AM.blood.AddComponent<Blood>().blood = Layout.Art("Blood2");
		AM.bloodRage = new GameObject[11];
		for (int i = 0; i < AM.bloodRage.Length; i++)
		{
			AM.bloodRage[i] = Layout.Prefab("Spot" + (i + 1));
			AM.bloodRage[i].AddComponent<SpriteRenderer>().sprite = Layout.Art("Spot" + (i + 1), 18f, 10f);
			AM.bloodRage[i].AddComponent<FadeSprite>();
			AM.bloodRage[i].AddComponent<BloodRage>();
		}

		AM.KadekShocked = Layout.Prefab("KadekShocked", "KadekShocked");
		AM.KadekShocked.AddComponent<AudioSource>();
		AM.KadekShocked.AddComponent<KadekShocked>().spr = Layout.Arts("KadekShocked", 3);

		BossPrefabs(AM);
	}

	/// <summary>
	/// The boss of each map (BossController), BossLv1 Indonesia .. BossLv6 Russia in MapName order,
	/// BossLv5Alt the android of Japan's fifth stage, each carrying its weapons as children by the
	/// names the scripts match; a look and a warning face per stage (six); the warning; the
	/// soldiers' look per map; and the stage clear's costume popup.
	/// </summary>
	static void BossPrefabs(AssetsManager AM)
	{
		AM.BossLv1 = Boss("BossLv1", Weapon("BossSoldier", 0.2f, 0.25f));
		AM.BossLv2 = Boss("BossLv2", Weapon("GrenadeRG", 0.08f, 0.08f, "Cannon"));
		AM.BossLv2.AddComponent<ThrowMultiGrenade>();
		GameObject rocket = Weapon("Rocket", 0.1f, 0.03f, "Smoke");
		rocket.AddComponent<ObjectScript>();
		rocket.AddComponent<RocketLauncher>();
		AM.BossLv3 = Boss("BossLv3", rocket, Weapon("RocketSoldier", 0.15f, 0.15f, "Smoke"));
		AM.BossLv4 = Boss("BossLv4", Weapon("Bike", 0.25f, 0.2f));

		// The laser hangs from its point; its target sweeps a lane, the beam's end ("Laser") hurts.
		GameObject point = Layout.Prefab("LaserPoint");
		point.AddComponent<LineRenderer>().enabled = false;
		point.AddComponent<LaserControl>();
		GameObject target = At(Layout.Spr("TargetLaser", point, null, 0.3f, 0.3f), 3.18f, 0f, 0f);
		target.AddComponent<LaserControl>();
		GameObject beam = Layout.Spr("Laser", target, null, 1.2f, 0.3f);
		beam.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.3f);
		beam.AddComponent<ObjectScript>();
		point.SetActive(false);
		AM.BossLv5 = Boss("BossLv5", point);
		GameObject android = Weapon("RocketAndroid", 0.1f, 0.03f, "Smoke");
		android.AddComponent<RocketLauncher>();
		AM.BossLv5Alt = Boss("BossLv5Alt", android);

		GameObject rain = Weapon("Rocket", 0.1f, 0.03f, "Smoke");
		rain.AddComponent<ObjectScript>();
		rain.AddComponent<RocketRain>();
		AM.BossLv6 = Boss("BossLv6", rain, Weapon("Nuclear", 0.15f, 0.15f), Weapon("Sharpnel", 0.05f, 0.05f));

		AM.bossLvl1 = Layout.Arts("bossLvl1_", 6, 2.4f, 2.4f);
		AM.bossLvl2 = Layout.Arts("bossLvl2_", 6, 2.4f, 2.4f);
		AM.bossLvl3 = Layout.Arts("bossLvl3_", 6, 2.4f, 2.4f);
		AM.bossLvl4 = Layout.Arts("bossLvl4_", 6, 2.4f, 2.4f);
		AM.bossLvl5 = Layout.Arts("bossLvl5_", 6, 2.4f, 2.4f);
		AM.bossLvl6 = Layout.Arts("bossLvl6_", 6, 2.4f, 2.4f);
		AM.BossLv1Face = Layout.Arts("BossLv1Face", 6);
		AM.BossLv2Face = Layout.Arts("BossLv2Face", 6);
		AM.BossLv3Face = Layout.Arts("BossLv3Face", 6);
		AM.BossLv4Face = Layout.Arts("BossLv4Face", 6);
		AM.BossLv5Face = Layout.Arts("BossLv5Face", 6);
		AM.BossLv6Face = Layout.Arts("BossLv6Face", 6);
		AM.sprSoldier = Layout.Arts("Soldier", 6, 0.2f, 0.25f);
		AM.bossAlert = Layout.Prefab("BossAlert");
		AM.bossAlert.AddComponent<SpriteRenderer>().sprite = Layout.Art("BossAlert", 6f, 2f);
		At(Layout.Spr("Face", AM.bossAlert), -2f, 0f, -0.1f);

		// Three costumes of the map to choose from (PopCostumeController fills them), their play
		// buttons and the coins.
		AM.PopCostumeSelect = Layout.Prefab("PopUpCostume", "PopUpCostume");
		PopCostumeController pop = AM.PopCostumeSelect.AddComponent<PopCostumeController>();
		pop.Tittle = new GameObject[3];
		pop.Costume = new GameObject[3];
		Sprite[] play = Layout.Arts("btn_playcostume", 2);
		for (int i = 0; i < 3; i++)
		{
			pop.Tittle[i] = At(Layout.Spr("Tittle" + (i + 1), AM.PopCostumeSelect, "tittleKadek8"), -2f + 2f * i, 1.5f, -0.1f);
			pop.Costume[i] = At(Layout.Spr("Costume" + (i + 1), AM.PopCostumeSelect, null, 0.2f, 0.25f), -2f + 2f * i, 0f, -0.1f);
			pop.Costume[i].AddComponent<Animator>();
			At(Layout.Btn<PopCostumeBtnController>("Btn_Play" + (i + 1), AM.PopCostumeSelect).gameObject, -2f + 2f * i, -1.5f, -0.1f).GetComponent<PopCostumeBtnController>().spr = play;
		}
		pop.spriteAllNumberCoin = Layout.Arts("NumberCoin", 10, 0.3f, 0.4f);
		pop.spriteRendererAllDigitCoin = Digits("Coin", At(Layout.Obj("Coin", AM.PopCostumeSelect), 1f, 2.5f, -0.1f), 4, 0f, 0f);
	}

	/// <summary>A boss: its art, the fade it dies with, and the weapons it carries.</summary>
	static GameObject Boss(string name, params GameObject[] weapons)
	{
		GameObject boss = Layout.Prefab(name);
		boss.AddComponent<SpriteRenderer>().sprite = Layout.Art(name, 2.4f, 2.4f);
		boss.AddComponent<FadeSprite>();
		foreach (GameObject weapon in weapons)
		{
			weapon.transform.SetParent(boss.transform, false);
			weapon.transform.localPosition = new Vector3(-0.8f, 0.5f, -0.1f);
		}
		return boss;
	}

	/// <summary>A weapon carried by a boss, its collider off until it is sent out (BossController.Fire).</summary>
	static GameObject Weapon(string name, float w, float h, string part = null)
	{
		GameObject weapon = Character(name, w, h);
		weapon.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
		weapon.GetComponent<BoxCollider2D>().enabled = false;
		if (part != null)
			Layout.Spr(part, weapon, null, w, h);
		return weapon;
	}

	static GameObject[] Obstacles(string map)
	{
		GameObject[] obstacles = new GameObject[obstacleNames.Length];
		for (int i = 0; i < obstacles.Length; i++)
		{
			obstacles[i] = Character(obstacleNames[i], 0.2f, 0.25f, obstacleNames[i] + "_" + map);
			if (i < 2 || i > 5)
				obstacles[i].GetComponent<SpriteRenderer>().sprite = Layout.Art(obstacleNames[i] + "_" + map, 0.15f, 0.15f);
		}
		return obstacles;
	}

	static GameObject[] Streets(string map)
	{
		GameObject[] streets = new GameObject[4];
		for (int i = 0; i < streets.Length; i++)
		{
			streets[i] = Layout.Prefab("Street");
			streets[i].AddComponent<SpriteRenderer>().sprite = Layout.Art("Street_" + map + "_" + i, 20f, 10f);
		}
		return streets;
	}

	/// <summary>A figure or thing on the street: six times its art, a thin collider at its feet.</summary>
	static GameObject Character(string name, float w, float h, string sprite = null)
	{
		GameObject go = Layout.Prefab(name);
		go.AddComponent<SpriteRenderer>().sprite = Layout.Art(sprite ?? name, w, h);
		go.transform.localScale = new Vector3(6f, 6f, 1f);
		go.AddComponent<BoxCollider2D>().size = new Vector2(Math.Min(w, 0.1f), 0.05f);
		return go;
	}

	static GameObject Weather(string name)
	{
		GameObject go = Layout.Prefab(name);
		go.AddComponent<SpriteRenderer>().sprite = Layout.Art(name, 18f, 10f);
		go.AddComponent<SandStorm>();
		return go;
	}

	static SpriteRenderer[] Digits(string name, GameObject parent, int count, float x, float y)
	{
		SpriteRenderer[] digits = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			digits[i] = At(Layout.Spr(name + i, parent, "Number0", 0.3f, 0.4f), x, y, 0f).GetComponent<SpriteRenderer>();
		return digits;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
}

using System;
using UnityEngine;

/// <summary>
/// Scene 5, the run: the camera with the HUD (score, best, distance, coins, combo, health and rage
/// bars, the rage and setting buttons, the daily kill banner, the rage tutorials, the game-over and
/// stage-clear screens), the red hit flash and the "Controller" that runs it all. The hero, the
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
		// Both scores show once the count-up is done or skipped.
		gameOver.scoreGO = Layout.Obj("ScoreGO", screen);
		gameOver.scoreGO.SetActive(false);
		scoring.spriteAllNumberGameOver = Layout.Arts("NumberGO", 10, 0.4f, 0.5f);
		scoring.spriteRendererAllDigitGameOver = Digits("ScoreGO", gameOver.scoreGO, 10, -1.8f, 0f);
		gameOver.hiScoreGO = Layout.Obj("HiScoreGO", screen);
		gameOver.hiScoreGO.SetActive(false);
		scoring.spriteRendererAllDigitGameOverHi = Digits("HiScoreGO", gameOver.hiScoreGO, 10, -0.74f, 2.82f);
		gameOver.coin = coin;
		gameOver.priceReincar = At(Layout.Obj("PriceReincarnate", screen), 0.5f, -4f, 0f);
		gameOver.spriteAllNumberCoin = scoring.spriteAllNumberCoin;
		gameOver.spriteRendererAllDigitCoin = Digits("Price", gameOver.priceReincar, 4, 0f, 0f);
	}

	/// <summary>The stage-clear popup KadekController shows at ENDSTAGE, with its buttons.</summary>
	static GameObject StageClear(GameObject camera, Sprite[] number)
	{
		GameObject end = At(Layout.Obj("EndStage", camera), 0f, 0f, 0.6f);
		Sprite[] buttons = Layout.Arts("btn_endstage", 6);
		foreach (string name in new[] { "btn_next", "btn_next2", "btn_resume", "btn_costume" })
			Layout.Btn<EndGameMenuController>(name, end).sprBtn = buttons;
		EndGameMenuController resume = end.transform.Find("btn_resume").GetComponent<EndGameMenuController>();
		resume.spriteAllNumber = number;
		resume.spriteRendererAllDigit = Digits("Left", resume.gameObject, 7, 0f, -0.5f);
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

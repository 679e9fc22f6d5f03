/*
 * Builds scene 0 in code: a camera, one "GameManager" object, the splash controller with its
 * loading screens, and the what's-new panel. On the GameManager object, a DataManager and an
 * AssetsManager are added and filled by Data and Assets first, and then a GameManager is given
 * both, along with its audio sources, clip tables and the save-conflict popup. The same object
 * also carries the cloud-save, location, ads and database components. Assets also asks the other
 * scenes to add their prefabs to the same AssetsManager.
 */
using System;
using UnityEngine;

/// <summary>
/// Scene 0, the splash: the GameManager object that lives through every scene (with the game's
/// data and assets), the what's-new panel and the loading screens.
/// </summary>
public static class SplashScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();

		GameObject manager = Layout.Obj("GameManager");
		DataManager DM = manager.AddComponent<DataManager>();
		Data(DM);
		AssetsManager AM = manager.AddComponent<AssetsManager>();
		Assets(AM);
		GameManager GM = manager.AddComponent<GameManager>();
		GM.DM = DM;
		GM.AM = AM;
		GM.gameState = GameManager.SceneState.NONE;
		GM.version = "4.0";
		GM.music = Layout.Obj("Music", manager).AddComponent<AudioSource>();
		GM.audioSlash = Layout.Obj("AudioSlash", manager).AddComponent<AudioSource>();
		GM.audioDash = Layout.Obj("AudioDash", manager).AddComponent<AudioSource>();
		GM.audioRoll = Layout.Obj("AudioRoll", manager).AddComponent<AudioSource>();
		// GM.sfx[i] holds the clip named by the i-th name of NameAudio, in the order Enum.GetNames
		// gives them, which is by underlying value.
		string[] sfx = Enum.GetNames(typeof(GameManager.NameAudio));
		GM.sfx = new AudioClip[sfx.Length];
		for (int i = 0; i < sfx.Length; i++)
			GM.sfx[i] = Layout.Clip(sfx[i]);
		// The table covers NameMusic values 0 through TUTORIAL2. For example, if TUTORIAL2 were 7,
		// eight clips would be loaded for values 0 to 7, and any member after TUTORIAL2 would get
		// no clip.
		GM.musicList = new AudioClip[(int)GameManager.NameMusic.TUTORIAL2 + 1];
		for (int i = 0; i < GM.musicList.Length; i++)
			GM.musicList[i] = Layout.Clip(((GameManager.NameMusic)i).ToString(), 120f);
		manager.AddComponent<CloudSaver>();
		LocationDetection location = manager.AddComponent<LocationDetection>();
		// The location manager is handed the LocationDetection added on the line above, on the
		// same object.
		manager.AddComponent<DetectLocationManager>().locationDetection = location;
		manager.AddComponent<Adslovin>();
		manager.AddComponent<AccessDB>();
		// The save conflict popup (CloudSaver.LoadGame): keep the local data or take the cloud copy.
		GM.conflictPop = Layout.Prefab("ConflictPop", "ConflictPop");
		Sprite[] conflictButtons = Layout.Arts("btn_conflict", 4);
		// Both conflict buttons share one four-sprite array.
		Layout.Btn<SaveDataConflictButton>("LocalBtn", GM.conflictPop).spr = conflictButtons;
		Layout.Btn<SaveDataConflictButton>("CloudBtn", GM.conflictPop).spr = conflictButtons;

		SplashController splash = Layout.Obj("SplashController").AddComponent<SplashController>();
		splash.loadingAwal = Layout.Spr("LoadingAwal", splash.gameObject);
		splash.loadingScreen = Layout.Spr("LoadingScreen", splash.gameObject);
		// The loading screen starts hidden, while its runner below already plays "KadekRun".
		splash.loadingScreen.SetActive(false);
		MainLoading loading = splash.loadingScreen.AddComponent<MainLoading>();
		loading.KADEK = Layout.Spr("KADEK", splash.loadingScreen);
		loading.KADEK.AddComponent<Animator>().Play("KadekRun");

		// The panel starts hidden. The splash holds it as a GameObject, while the next button
		// holds its WhatNew component, which steps through the two news pages.
		GameObject panel = Layout.Spr("WhatNew", splash.gameObject);
		panel.SetActive(false);
		WhatNew whatNew = panel.AddComponent<WhatNew>();
		whatNew.sprBtn = Layout.Arts("btn_next", 2);
		whatNew.news = new GameObject[] { Layout.Spr("News1", panel), Layout.Spr("News2", panel) };
		Layout.Btn<NextButton>("btn", panel).WN = whatNew;
		splash.WN = panel;
	}

	/// <summary>The inspector values of the DataManager.</summary>
	static void Data(DataManager DM)
	{
		// The map names come from MapName, but every other per-map array here has six entries. The
		// boss loop below reads mapStat.name[0..5], so MapName needs at least six names or that
		// loop throws.
		DM.mapStat.name = Enum.GetNames(typeof(DataManager.MapName));
		// Only the first map starts open.
		DM.mapStat.locked = new bool[] { false, true, true, true, true, true };
		DM.mapStat.once = new bool[] { true, true, true, true, true, true };
		DM.mapStat.score = new long[6];
		// These are per-map requirements by index. For example, map 2 lists a 300000 score and 200
		// coins.
		DM.mapStat.scoreReq = new long[] { 0, 100000, 300000, 600000, 1000000, 1500000 };
		DM.mapStat.coinReq = new int[] { 0, 100, 200, 300, 400, 500 };
		// Three costumes: the first two are free, and the bonuses rise 0, 10, 20 with the costume
		// index.
		DM.costumeStatus.price = new int[] { 0, 0, 150 };
		DM.costumeStatus.def = new int[] { 0, 10, 20 };
		DM.costumeStatus.rage = new int[] { 0, 10, 20 };
		DM.costumeStatus.score = new int[] { 0, 10, 20 };
		// A new save's login date, until the sign-in has answered and the save is read.
		DM.loginDate = "first";
		DM.idx_mission = new int[5];
		DM.count_mission = new int[5];
		DM.init_price_continue = 20;
		// The working continue price starts equal to its initial value of 20.
		DM.tmp_price_continue = 20;
		DM.priceRage1 = 10;
		DM.priceRage2 = 30;

		DM.speedAll = 10f;
		DM.speedIncrement = 1f;
		DM.speedInit = 6f;
		DM.speedFade = 1f;
		DM.zBackground = 10f;
		DM.zCharacter = 0f;
		DM.zVictim = 0f;
		DM.spawnDistance = 30f;
		DM.transisiDistance = 300f;
		DM.xVictimSpawn = 18f;
		DM.xVictimEscape = -1f;
		DM.xVictimAlert = 10f;
		DM.xVictimDestroy = -6f;
		DM.xObsAlert = 10f;
		DM.speedVictim = 2f;
		DM.speedVictimEsc = 4f;
		DM.distanceVictim = 3f;
		DM.totalVictim = 30;
		DM.scoreVictim = 100;
		// For each stage, the victim and obstacle chances add up to 100 (70+30, 60+40, … 30+70).
		DM.chanceVictimStage = new int[] { 70, 60, 50, 40, 30, 30 };
		DM.chanceObsStage = new int[] { 30, 40, 50, 60, 70, 70 };
		DM.obsDistance = 0.5f;
		DM.shootPoint = 8f;
		DM.speedBulletObs = 8f;
		DM.distanceBulletRF = 0.5f;
		DM.distanceBulletSG = 0.7f;
		DM.numberBulletRF = 3;
		DM.numberBulletSG = 3;
		DM.kadekSlashDistance = 2.5f;
		DM.kadekSlashTime = 0.2f;
		DM.kadekMoveSpeed = 10f;
		DM.kadekRollSpeed = 10f;
		DM.kadekDelayShadow = 0.05f;
		DM.kadekRage1Time = 10f;
		DM.kadekRage2Time = 10f;
		DM.kadekRageIncPoint = 10f;
		DM.delayBlitzEffect = 0.5f;
		DM.kadekInitPos = new Vector3(2.5f, -1.6f, 0f);
		// There are five lanes, 0.7 apart from -0.2 down to -3. The start position's y of -1.6 is
		// the middle lane, index 2, and the boss lanes below use the same values.
		DM.kadekLineY = new float[] { -0.2f, -0.9f, -1.6f, -2.3f, -3f };
		// The animator states in KadekAnimationName's order (ChangeAnimation indexes them by value).
		DM.KadekAnimations = new string[] { "Walk", "Idle", "RunSlow", "RunFast", "Dash", "Slash", "Rage1", "Rage2", "Roll", "Jump", "Pull", "Push", "Stumble", "Die", "GetUp", "NewSlash" };
		// One playback speed per animation state, all set to 1.
		DM.KadekSpeedAnimations = new float[DM.KadekAnimations.Length];
		for (int i = 0; i < DM.KadekSpeedAnimations.Length; i++)
			DM.KadekSpeedAnimations[i] = 1f;
		DM.bossMoveSpeed = 4f;
		DM.bossBulletSpeed = 5f;
		DM.scoreBoss = 15000;
		DM.bossLineY = new float[] { -0.2f, -0.9f, -1.6f, -2.3f, -3f };
		// Six stages a map, a boss each (BossController reads them at stage - 1).
		DM.boss = new DataManager.BossStatus[6];
		for (int i = 0; i < DM.boss.Length; i++)
			DM.boss[i] = new DataManager.BossStatus { mapName = DM.mapStat.name[i], bossAtkTimer = new float[] { 3f, 3f, 2.5f, 2.5f, 2f, 2f }, bossShootTimer = new float[] { 2f, 2f, 1.5f, 1.5f, 1f, 1f }, bossHealth = new float[] { 5f, 6f, 7f, 8f, 9f, 10f } };
		DM.chanceSpawnPU = 10f;
		DM.damageBullet = 10;
		DM.damageExplosion = 20;
		DM.damageCollisionObstacle = 15;
	}

	/// <summary>The inspector values of the AssetsManager: blank art and the prefabs.</summary>
	static void Assets(AssetsManager AM)
	{
		AM.MenuButton = Layout.Arts("MenuButton", 10);
		AM.SettingButton = Layout.Arts("SettingButton", 10);
		AM.GOButton = Layout.Arts("GOButton", 14);
		AM.GOBackground = Layout.Arts("GOBackground", 7);
		AM.tittleKadek = Layout.Arts("tittleKadek", 11);

		AM.PopQuit = Layout.Prefab("PopUp_Quit", "PopUp_Quit");
		Sprite[] quitButtons = Layout.Arts("btn_quit", 4);
		// Yes and no share one four-sprite array.
		Layout.Btn<PopUpQuitController>("btn_yes", AM.PopQuit).sprButton = quitButtons;
		Layout.Btn<PopUpQuitController>("btn_no", AM.PopQuit).sprButton = quitButtons;

		AM.PopUp_Setting = Layout.Prefab("Setting", "PopUp_Setting");
		SettingControl setting = AM.PopUp_Setting.AddComponent<SettingControl>();
		setting.ScreenOverlay = Layout.Spr("ScreenOverlay", AM.PopUp_Setting);
		// These five toggles get a ButtonSettingControl but are not stored. Only back, quit and
		// resume are kept on SettingControl.
		foreach (string button in new[] { "Button_SFX", "Button_Music", "Button_Vibrate", "Button_Blood", "Button_Flash" })
			Layout.Btn<ButtonSettingControl>(button, AM.PopUp_Setting);
		setting.Btn_Back = Layout.Btn<ButtonSettingControl>("Button_Back", AM.PopUp_Setting).gameObject;
		setting.Btn_Quit = Layout.Btn<ButtonSettingControl>("Button_Quit", AM.PopUp_Setting).gameObject;
		setting.Btn_Resume = Layout.Btn<ButtonSettingControl>("Button_Resume", AM.PopUp_Setting).gameObject;

		// The coin shop (GameManager.ShowIMShop) and the coins-added popup (ShowCoinGet).
		AM.PopIMShop = Layout.Prefab("IM_Shop", "IM_Shop");
		Sprite[] shopButtons = Layout.Arts("btn_shop", 14);
		// All seven shop buttons share the same 14-sprite array.
		foreach (string button in new[] { "Btn_Back", "Coin_30", "Coin_150", "Coin_300", "Coin_600", "Coin_1500", "Coin_3000" })
			Layout.Btn<IMShopController>(button, AM.PopIMShop).sprButton = shopButtons;
		AM.PopCoinGet = Layout.Prefab("PopCoinGet", "PopCoinGet");
		CoinAdded coinAdded = Layout.Btn<CoinAdded>("btn_ok", AM.PopCoinGet);
		coinAdded.sprBtn = Layout.Arts("btn_ok", 2);
		coinAdded.sprCoin = Layout.Arts("CoinGet", 6);
		coinAdded.coin = Layout.Spr("Coin", AM.PopCoinGet);
		coinAdded.coin.AddComponent<PopObject>();

		// Each scene adds its own prefabs into this one AssetsManager.
		MainMenuScene.Prefabs(AM);
		MapSelectScene.Prefabs(AM);
		CostumeSelectScene.Prefabs(AM);
		InGameScene.Prefabs(AM);
		OpeningScene.Prefabs(AM);
	}
}

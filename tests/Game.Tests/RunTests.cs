/*
 * Plays the run scene through Play.ToRun and checks slashing, dodging, damage, rage, the pause
 * menu and the daily kill mission. QuietRun seeds Random and sets the spawn distance so high that
 * no waves come. The helpers then place single obstacles or victims in a lane through the scene's
 * own LoadSystemsObject. TapWhenQueued waits until the placed object heads objectInCommand before
 * tapping, so each tap acts on the intended target. OC, KC and Coins are looked up on every use,
 * so they always follow the current scene's objects.
 */
using UnityEngine;
using Xunit;

/// <summary>J14, J15, J18: the run (scene 5), its rage purchase and pause, and the daily kill mission.</summary>
public class RunTests
{
	/// <summary>
	/// Looked up on every access, so after a scene change it finds the new Controller instead of a
	/// destroyed one.
	/// </summary>
	static ObjectController OC { get { return Play.Find("Controller").GetComponent<ObjectController>(); } }
	static KadekController KC { get { return OC.KADEK.GetComponent<KadekController>(); } }
	static int Coins { get { return Play.GM.DM.totalCoin; } }

	/// <summary>Into the run with the waves held back, so a test puts each thing on the street itself.</summary>
	static void QuietRun(DataManager.MapName map = DataManager.MapName.INDONESIA, CostumeController.CostumeAnim costume = CostumeController.CostumeAnim.TheMan)
	{
		Play.ToRun(map, costume);
		Random.InitState(1);
		// A spawn distance of 1e9 keeps random waves from arriving during a test, and InitState(1)
		// makes any other randomness repeat from run to run.
		Play.GM.DM.spawnDistance = 1e9f;
		Play.Until(() => !Play.Shown("BlackScreenTop"), 3f, "the bars open");
	}

	/// <summary>An obstacle kind (0 Cone .. 8 StreetBlockade) ahead in a lane, by the game's own loader.</summary>
	static GameObject Put(int kind, int line)
	{
		LoadSystemsObject loader = OC.ObjController;
		// The loader is passed the hero's x offset from kadekInitPos. Kinds 2 to 5 are stored in
		// victimList and the others in obstacleList, so the last entry of the matching list is the
		// one just made.
		loader.LoadObstacle(line, OC.KADEK.transform.position.x - Play.GM.DM.kadekInitPos.x, kind);
		return kind >= 2 && kind <= 5 ? loader.victimList[loader.victimList.Count - 1] : loader.obstacleList[loader.obstacleList.Count - 1];
	}

	static GameObject PutVictim(int line)
	{
		LoadSystemsObject loader = OC.ObjController;
		loader.LoadVictim(line, OC.KADEK.transform.position.x - Play.GM.DM.kadekInitPos.x);
		return loader.victimList[loader.victimList.Count - 1];
	}

	/// <summary>Spiked wire in the lanes either side.</summary>
	static void Hem(int line)
	{
		// Lanes run from 0 to 4, and wire (kind 7) goes only into neighbours that exist: lane 0
		// gets wire on lane 1 only, lane 4 on lane 3 only.
		if (line > 0) Put(7, line - 1);
		if (line < 4) Put(7, line + 1);
	}

	static void TapWhenQueued(GameObject target)
	{
		// The tap waits until the target is first in objectInCommand, so it acts on that object
		// and not on something queued earlier.
		Play.Until(() => OC.objectInCommand.Count > 0 && OC.objectInCommand[0] == target, 5f, target.name + " in reach");
		Engine.Tap();
	}

	static void Kill(GameObject victim)
	{
		TapWhenQueued(victim);
		// A kill is detected when the victim's sprite alpha reaches 0.
		Play.Until(() => victim.GetComponent<SpriteRenderer>().color.a == 0f, 2f, "the kill");
	}

	[Fact]
	public void ARunSlashesPassersByDodgesObstaclesAndEndsInTheGameOverScreen()
	{
		Play.ToRun(DataManager.MapName.INDONESIA);
		Random.InitState(3);
		Assert.Equal("Number0", Play.Find("Main Camera/UI_Score/Score0").GetComponent<SpriteRenderer>().sprite.name);
		bool rolled = false;
		// The loop stops after 3000 frames or once 5 victims are down and at least one dodge has
		// happened. Tapping whenever something is queued drives both.
		for (int i = 0; i < 3000 && (Play.GM.DM.count_victim < 5 || !rolled); i++)
		{
			Engine.Frame();
			if (OC.objectInCommand.Count > 0)
				Engine.Tap();
			rolled |= KC.stateKadek == KadekController.KadekState.DODGE;
		}
		Assert.True(Play.GM.DM.count_victim >= 5);
		Assert.True(rolled);
		Assert.True(OC.SC.newScoreGO >= 500);
		Play.Wait(2f);
		// Score2 is the hundreds slot. For a score of 1234, 1234 / 100 % 10 gives 2, so the slot
		// must show Number2.
		Assert.Equal("Number" + OC.SC.newScoreGO / 100 % 10, Play.Find("Main Camera/UI_Score/Score2").GetComponent<SpriteRenderer>().sprite.name);

		// Left alone, the hero runs into what comes until the health is gone.
		Play.Until(() => KC.health < 100f, 60f, "a hit");
		// With no more taps, the test waits for a hit and then for the game over screen to
		// initialise. The hero must be dead and the game paused.
		Play.Until(() => OC.GO.inited, 120f, "the game over");
		Assert.Equal(KadekController.KadekState.DIE, KC.stateKadek);
		Assert.True(Play.GM.pauseGame);
		Assert.True(Play.Shown("GameOverBG"));
	}

	[Fact]
	public void RageIsBoughtWithCoinsThroughTheConfirmDialogAndTooFewCoinsSaySo()
	{
		QuietRun();
		// Level 1 rage costs 10 here (25 down to 15) and level 2 costs 30, so the second purchase
		// is refused.
		Play.GM.DM.totalCoin = 25;
		Play.Click("Menu_Rage1");
		Assert.True(Play.GM.pauseGame);
		Assert.True(Play.Shown("ConfirmationPop(Clone)/Btn_Buy"));
		Play.Click("Btn_Buy");
		Engine.Frame();
		Assert.False(Play.Shown("ConfirmationPop(Clone)"));
		Assert.Equal(15, Coins);
		Assert.Equal(KadekController.KadekState.RAGE, KC.stateKadek);
		Assert.Equal(KadekController.KadekAnimationName.Rage1, KC.anim);
		Assert.Equal(15, PlayerPrefs.GetInt("Coin"));

		// 15 coins do not buy level 2 (30): the dialog offers the shop instead, Back closes it.
		Play.Click("Menu_Rage2");
		Assert.True(Play.GM.pauseGame);
		Assert.False(Play.Shown("ConfirmationPop(Clone)/Btn_Buy"));
		Assert.True(Play.Shown("ConfirmationPop(Clone)/Btn_Shop"));
		// Back must close the dialog and unpause without spending coins or raising rageLevel.
		Play.Click("Btn_Back");
		Engine.Frame();
		Assert.False(Play.Shown("ConfirmationPop(Clone)"));
		Assert.False(Play.GM.pauseGame);
		Assert.Equal(15, Coins);
		Assert.Equal(1, KC.rageLevel);
	}

	[Fact]
	public void SettingPausesTheRunAndResumeGoesOn()
	{
		Play.ToRun(DataManager.MapName.JAPAN);
		Random.InitState(2);
		Play.Wait(2f);
		Play.Click("Btn_Setting");
		Assert.True(Play.GM.pauseGame);
		Assert.True(Play.Shown("Setting/Button_Resume"));
		// During the run the settings popup shows Resume instead of the menu's Back.
		Assert.False(Play.Shown("Setting/Button_Back"));
		// Distance must stay fixed through a paused second, then grow within half a second after
		// Resume.
		float distance = OC.totalDistance;
		Play.Wait(1f);
		Assert.Equal(distance, OC.totalDistance);

		Play.Click("Button_Resume");
		Play.Until(() => !Play.Shown("Setting"), 2f, "the popup closes");
		Assert.False(Play.GM.pauseGame);
		Play.Wait(0.5f);
		Assert.True(OC.totalDistance > distance);
	}

	[Fact]
	public void FirstRunRageTutorialsPauseUntilTheirButtonIsPressed()
	{
		// Passing true leaves RageTutor1 and RageTutor2 unset on the fresh data folder, so both
		// tutorials appear.
		Play.ToRun(DataManager.MapName.INDONESIA, CostumeController.CostumeAnim.TheMan, true);
		Random.InitState(4);
		Play.Until(() => Play.Shown("RageTutorial1"), 3f, "the first tutorial");
		Assert.True(Play.GM.pauseGame);
		int coins = Coins;
		// Pressing rage during the tutorial must close it, unpause, record RageTutor1 and start
		// rage for free. Coins are compared again after the second tutorial.
		Play.Click("Menu_Rage1");
		Assert.False(Play.Shown("RageTutorial1"));
		Assert.False(Play.GM.pauseGame);
		Assert.Equal(1, PlayerPrefs.GetInt("RageTutor1"));
		Engine.Frame();
		Assert.Equal(KadekController.KadekState.RAGE, KC.stateKadek);

		// Once that free rage is over, the second tutorial offers level 2 the same way.
		Play.Until(() => Play.Shown("RageTutorial2"), 12f, "the second tutorial");
		Assert.True(Play.GM.pauseGame);
		Play.Click("Menu_Rage2");
		Engine.Frame();
		Assert.False(Play.Shown("RageTutorial2"));
		Assert.Equal(1, PlayerPrefs.GetInt("RageTutor2"));
		Assert.Equal(KadekController.KadekAnimationName.Rage2, KC.anim);
		Assert.Equal(coins, Coins);
	}

	[Fact]
	public void DailyKillMissionCountsKillsAndPaysItsCoinsOnce()
	{
		// Online, so the boot signs in: the banner shows only to a signed-in player.
		Play.Online();
		// The finally stops WebStandIn even when an assertion fails, since this class has no
		// Dispose of its own.
		try
		{
			QuietRun();
			Assert.True(Social.localUser.authenticated);
			DailyKill();
		}
		finally
		{
			WebStandIn.Stop();
		}
	}

	static void DailyKill()
	{
		DataManager DM = Play.GM.DM;
		GameObject victim = PutVictim(1);
		int index = victim.GetComponent<ObjectScript>().index;
		// Only slot 4 is tracked. It points at this victim's index with a count of 4, one short of
		// 5, and the other slots hold -1.
		DM.idx_mission = new int[] { -1, -1, -1, -1, index };
		DM.count_mission = new int[] { 5, 5, 5, 5, 4 };
		int coins = Coins;

		Kill(victim);
		Assert.Equal(5, DM.count_mission[4]);
		Assert.True(DM.mis_complete);
		Assert.Equal(1, PlayerPrefs.GetInt("DK_Complete"));
		Assert.True(Play.Shown("DailyKillPop"));
		Play.Until(() => !Play.Shown("DailyKillPop"), 8f, "the banner slides in and out");
		// The 10-coin reward is expected to have arrived by the time the banner has slid away.
		Assert.Equal(coins + 10, Coins);

		victim = PutVictim(3);
		// A second kill of the tracked kind still counts, up to 6, but must pay nothing more and
		// show no banner.
		DM.idx_mission[4] = victim.GetComponent<ObjectScript>().index;
		Kill(victim);
		Assert.Equal(6, DM.count_mission[4]);
		Play.Wait(4f);
		Assert.False(Play.Shown("DailyKillPop"));
		Assert.Equal(coins + 10, Coins);
	}

	[Fact]
	public void TapSlashesPassersByAndPoliceRollsPastObstaclesAndCutsThemWhenHemmedIn()
	{
		QuietRun();
		// A cone in lane 2 is rolled past. The roll must leave lane 2, end at the new lane's y,
		// and cost no health.
		GameObject cone = Put(0, 2);
		TapWhenQueued(cone);
		Assert.Equal(KadekController.KadekState.DODGE, KC.stateKadek);
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE, 1f, "the roll ends");
		Assert.NotEqual(2, KC.currentLine);
		Assert.Equal(Play.GM.DM.kadekLineY[KC.currentLine], OC.KADEK.transform.position.y);
		Play.Wait(2f);
		Assert.Equal(100f, KC.health);

		// Kind 5 is stored as a victim, so a tap slashes it. One police kill gives a score of 100.
		GameObject police = Put(5, KC.currentLine);
		TapWhenQueued(police);
		Assert.Equal(KadekController.KadekState.SLASH, KC.stateKadek);
		Play.Until(() => police.GetComponent<ObjectScript>().state == ObjectScript.StateVictim.DIE, 2f, "the cut");
		Assert.Equal(100, OC.SC.newScoreGO);

		// With both neighbouring lanes blocked a barrel is cut, a landmine rolled over in its lane.
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE && KC.anim != KadekController.KadekAnimationName.Slash, 2f, "running");
		int line = KC.currentLine;
		// With wire in both neighbouring lanes, a barrel is expected to be cut, and a landmine
		// later rolled over while the hero stays in the same lane.
		Hem(line);
		GameObject barrel = Put(1, line);
		TapWhenQueued(barrel);
		Assert.Equal(KadekController.KadekState.SLASH, KC.stateKadek);
		// barrel == null also ends the wait, because the cut object may already be destroyed.
		Play.Until(() => barrel == null || barrel.GetComponent<ObjectScript>().state == ObjectScript.StateVictim.DIE, 2f, "the cut");
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE && KC.anim != KadekController.KadekAnimationName.Slash, 2f, "running");
		Play.Wait(1f);
		Hem(line);
		GameObject mine = Put(6, line);
		TapWhenQueued(mine);
		Assert.Equal(KadekController.KadekState.DODGE, KC.stateKadek);
		Assert.Equal(line, KC.currentLine);
	}

	[Fact]
	public void FourthTapAtNothingStumbles()
	{
		QuietRun();
		// Three taps at nothing change nothing. The fourth must make the hero stumble at a quarter
		// of speedAll and return to idle within 0.7 seconds.
		for (int i = 0; i < 3; i++)
			Engine.Tap();
		Assert.Equal(KadekController.KadekState.IDLE, KC.stateKadek);
		Engine.Tap();
		Assert.Equal(KadekController.KadekState.STUMBLE, KC.stateKadek);
		Assert.Equal(KadekController.KadekAnimationName.Stumble, KC.anim);
		Assert.Equal(Play.GM.DM.speedAll / 4, OC.globalSpeed, 1);
		Play.Wait(0.7f);
		Assert.Equal(KadekController.KadekState.IDLE, KC.stateKadek);
	}

	/// <summary>
	/// Damage from one cone is 15 in Indonesia, and in Arab it is 25.5 with TheMan and 4.5 with
	/// Shadow, checked to three decimals.
	/// </summary>
	[Theory]
	[InlineData(DataManager.MapName.INDONESIA, CostumeController.CostumeAnim.TheMan, 15f)]
	[InlineData(DataManager.MapName.ARAB, CostumeController.CostumeAnim.TheMan, 25.5f)]
	[InlineData(DataManager.MapName.ARAB, CostumeController.CostumeAnim.Shadow, 4.5f)]
	public void ObstaclesCostHealthByCostume(DataManager.MapName map, CostumeController.CostumeAnim costume, float damage)
	{
		QuietRun(map, costume);
		Put(0, 2);
		Play.Until(() => KC.health < 100f, 5f, "the cone");
		Assert.Equal(100f - damage, KC.health, 3);
		Assert.Equal(KadekController.KadekState.STUMBLE, KC.stateKadek);
	}

	[Fact]
	public void ABarrelStopsTheHeroALandmineThrowsItUpAndNoHealthEndsTheRun()
	{
		QuietRun();
		// A barrel stops the hero dead; a landmine throws it up and it lands running in its lane.
		Put(1, 2);
		Play.Until(() => KC.health < 100f, 10f, "the barrel");
		// A barrel must drop globalSpeed to 0. The landmine is placed only after the stumble
		// animation ends and invicible clears.
		Assert.Equal(0f, OC.globalSpeed);
		Assert.Equal(KadekController.KadekAnimationName.Stumble, KC.anim);
		Play.Until(() => KC.anim != KadekController.KadekAnimationName.Stumble && !Play.GM.DM.invicible, 2f, "running again");
		Put(6, 2);
		// The landmine puts the hero in HIT with the Parabolic hop active. It must land back at
		// lane 2's y.
		Play.Until(() => KC.stateKadek == KadekController.KadekState.HIT, 10f, "the landmine");
		Assert.True(OC.KADEK.GetComponent<Parabolic>().hopping);
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE, 2f, "the landing");
		Assert.Equal(Play.GM.DM.kadekLineY[2], OC.KADEK.transform.position.y, 3);

		// With health at 1 and a second's wait, the next cone must take health to exactly 0, kill
		// the hero and bring up the game over screen.
		KC.health = 1f;
		Play.Wait(1f);
		Put(0, 2);
		Play.Until(() => KC.stateKadek == KadekController.KadekState.DIE, 10f, "the last hit");
		Assert.Equal(0f, KC.health);
		Play.Until(() => OC.GO.inited, 3f, "the game over");
		Assert.True(Play.Shown("GameOverBG"));
	}

	[Fact]
	public void FullRageStartsTheRageLevelAndEndsBackToRunning()
	{
		QuietRun();
		// Ninety rage points plus one kill is expected to fill the gauge and start level 1 rage at
		// speedAll + 8, showing the rage face.
		KC.ragePoint = 90f;
		Kill(PutVictim(1));
		Assert.Equal(KadekController.KadekState.RAGE, KC.stateKadek);
		Assert.Equal(KadekController.KadekAnimationName.Rage1, KC.anim);
		Assert.Equal(Play.GM.DM.speedAll + 8f, OC.globalSpeed);
		Assert.Equal("KadekFace1", Play.Find("Main Camera/UI_Menu/Menu_KadekFace").GetComponent<SpriteRenderer>().sprite.name);
		// A kill in rage flashes the screen white, unless the Flash setting is off.
		Assert.True(Play.Shown("White Flash"));
		// muteFlash is set while the first flash is still showing, and the next rage kill must
		// then show no flash.
		Play.GM.muteFlash = true;
		Play.Until(() => !Play.Shown("White Flash"), 2f, "the flash fades");
		GameObject cut = PutVictim(2);
		Play.Until(() => cut.GetComponent<SpriteRenderer>().color.a == 0f, 3f, "the rage cut");
		Assert.False(Play.Shown("White Flash"));
		// Rage must end within 11 seconds, with speed back to speedAll, ragePoint at 0 and the
		// costume face restored.
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE, 11f, "the end of rage");
		Assert.Equal(Play.GM.DM.speedAll, OC.globalSpeed);
		Assert.Equal(0f, KC.ragePoint);
		Assert.Equal("KadekFace_TheMan", Play.Find("Main Camera/UI_Menu/Menu_KadekFace").GetComponent<SpriteRenderer>().sprite.name);

		// Level 2, bought, shakes the screen and cuts everything on it; it ends back on lane 2.
		Play.GM.DM.totalCoin = 30;
		Play.Click("Menu_Rage2");
		Play.Click("Btn_Buy");
		Engine.Frame();
		Assert.Equal(KadekController.KadekAnimationName.Rage2, KC.anim);
		Assert.True(OC.shake);
		GameObject victim = PutVictim(4);
		Play.Until(() => victim.GetComponent<ObjectScript>().state == ObjectScript.StateVictim.DIE, 3f, "the rage cut");
		Play.Until(() => KC.stateKadek == KadekController.KadekState.IDLE, 11f, "the end of rage");
		Assert.Equal(1, KC.rageLevel);
		Assert.Equal(2, KC.currentLine);
		Assert.False(OC.shake);
	}

	/// <summary>
	/// Score and rage from one kill depend on map and costume: 100 and 10, 700 and 3, and 500 and
	/// 17 for the three rows. Rage is compared to three decimals.
	/// </summary>
	[Theory]
	[InlineData(DataManager.MapName.INDONESIA, CostumeController.CostumeAnim.TheMan, 100, 10f)]
	[InlineData(DataManager.MapName.RUSSIA, CostumeController.CostumeAnim.TheMan, 700, 3f)]
	[InlineData(DataManager.MapName.BRAZIL, CostumeController.CostumeAnim.Warrior, 500, 17f)]
	public void KillScoreAndRageFollowTheCostume(DataManager.MapName map, CostumeController.CostumeAnim costume, long score, float rage)
	{
		QuietRun(map, costume);
		Kill(PutVictim(3));
		Assert.Equal(score, OC.SC.newScoreGO);
		Assert.Equal(rage, KC.ragePoint, 3);
		Assert.Equal(1, Play.GM.DM.count_victim);
	}
}

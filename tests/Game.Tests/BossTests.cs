using System;
using UnityEngine;
using Xunit;

/// <summary>J16, J17: the boss at the end of each stage, and the stage clear at the end of a map.</summary>
public class BossTests
{
	static ObjectController OC { get { return Play.Find("Controller").GetComponent<ObjectController>(); } }
	static BossController BC { get { return Play.Find("Controller").GetComponent<BossController>(); } }
	static KadekController KC { get { return OC.KADEK.GetComponent<KadekController>(); } }
	static DataManager DM { get { return Play.GM.DM; } }
	const KadekController.KadekState IDLE = KadekController.KadekState.IDLE;

	/// <summary>Into the run on a map with the stage before the given one behind it and this stage's victims done, up to its boss in place.</summary>
	static void ToBoss(DataManager.MapName map, int stage, CostumeController.CostumeAnim costume = CostumeController.CostumeAnim.TheMan)
	{
		Play.ToRun(map, costume);
		UnityEngine.Random.InitState(1);
		OC.currentStage = stage - 1;
		OC.countVictim = 0;
		Play.Until(() => BC.loadFinish, 20f, "the boss in place");
	}

	/// <summary>Plays as a player would, until done: a tap at what is queued (a cut or a roll past it), else at the boss when it is open.</summary>
	static void Fight(Func<bool> done, float seconds, string what)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
		{
			Engine.Frame();
			if (KC.stateKadek == IDLE && (OC.objectInCommand.Count > 0 || BC.bossTargeted))
				Engine.Tap();
		}
		Assert.True(done(), "timed out fighting for " + what);
	}

	static void Cut()
	{
		float health = BC.health;
		Fight(() => BC.health < health, 20f, "a cut");
		Assert.Equal(health - 1f, BC.health);
	}

	static void ToStageClear()
	{
		Fight(() => BC.health <= 0f, 60f, "the boss down");
		Play.Until(() => KC.stateKadek == KadekController.KadekState.ENDSTAGE, 5f, "the stage clear");
		Play.Until(() => Play.Shown("btn_resume"), 10f, "the stage clear's buttons");
		Engine.Frame();
	}

	/// <summary>The points left to the next map, as the stage clear shows them under btn_resume.</summary>
	static string PointsLeft() { return Play.Number(Play.Find("btn_resume").GetComponent<EndGameMenuController>().spriteRendererAllDigit); }

	[Fact]
	public void ClearingTheStageBringsTheMapsBossThatShootsBackAndFallsToSlashes()
	{
		Play.ToRun(DataManager.MapName.INDONESIA);
		UnityEngine.Random.InitState(1);
		OC.countVictim = 0;
		Play.Until(() => BC.bossLoaded, 10f, "the boss");
		Assert.Equal(1, OC.currentStage);
		Assert.Equal(5f, BC.health);
		Assert.Equal(GameManager.NameMusic.IngameBoss1, Play.GM.getMusicName());
		Assert.Equal("bossLvl1_0", Play.Find("Boss").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("BossLv1Face0", Play.Find("Main Camera/BossAlert(Clone)/Face").GetComponent<SpriteRenderer>().sprite.name);

		// Left alone, it shoots down its lane, the hero's.
		Play.Until(() => BC.loadFinish, 5f, "the boss in place");
		Play.Until(() => KC.health < 100f, 5f, "a shot");
		Assert.True(OC.shake);
		// A shot rolled past is a miss.
		Play.Until(() => OC.objectInCommand.Count > 0 && OC.objectInCommand[0].name == "Bullet" && !DM.invicible, 5f, "the next shot");
		Engine.Tap();
		Assert.Equal(KadekController.KadekState.DODGE, KC.stateKadek);
		Assert.True(BC.laserMiss);

		long score = OC.SC.newScoreGO;
		for (int i = 0; i < 4; i++)
			Cut();
		Assert.True(BC.bossLoaded);
		Cut();
		Assert.True(OC.SC.newScoreGO >= score + DM.scoreBoss);
		Assert.Equal(1, DM.count_boss);

		// The blast's shake ends the fight; the street moves on to the next stage's waves.
		Play.Until(() => !BC.bossLoaded, 3f, "the end of the fight");
		Engine.Frame();
		Assert.False(Play.Shown("Boss"));
		Assert.True(OC.BG.transit);
		Assert.Equal(GameManager.NameMusic.Ingame1, Play.GM.getMusicName());
		Play.Until(() => OC.ObjController.victimList.Count + OC.ObjController.obstacleList.Count > 0, 10f, "the next stage's waves");
		Assert.NotEqual(KadekController.KadekState.ENDSTAGE, KC.stateKadek);
	}

	[Fact]
	public void TheMapsLastBossClearsItForTheNextMapWithTheThirdCostumePaidFor()
	{
		ToBoss(DataManager.MapName.ARAB, 6);
		DM.mapStat.locked[2] = false;
		ToStageClear();
		Assert.Equal("0", PointsLeft());
		Assert.Equal(OC.SC.newScoreGO.ToString(), PlayerPrefs.GetString("ScoreMap1"));
		Assert.True(Play.Shown("btn_next"));
		Assert.False(Play.Shown("btn_next2"));

		// The third costume costs coins: too few, and the shop is offered instead.
		DM.totalCoin = 100;
		Play.Click("btn_costume");
		Play.ClickWhenShown("Btn_Play3", 2f);
		Play.Until(() => Play.Shown("ConfirmationPop(Clone)"), 2f, "the coin dialog");
		Assert.Equal(CostumeController.CostumeAnim.TheMan, Play.GM.costume);
		Play.Click("Btn_Back");
		DM.totalCoin = 200;
		Play.Click("Btn_Play3");
		Play.Until(() => !Play.Shown("PopUpCostume"), 2f, "the costume chosen");
		Assert.Equal(CostumeController.CostumeAnim.Shadow, Play.GM.costume);
		Assert.Equal(50, DM.totalCoin);
		Assert.True(Play.Shown("CloneKadek"));

		// On to the next map's opening, the costume a step up its chain.
		Play.Click("btn_next");
		Play.Until(() => Engine.loadedScene == 6, 10f, "the next map's opening");
		Assert.Equal(DataManager.MapName.AMERICA, DM.map);
		Assert.Equal(CostumeController.CostumeAnim.Treader, Play.GM.costume);
	}

	[Fact]
	public void TheBossWaitsForTheStagesVictimsAndForTheStreetToEmpty()
	{
		Play.ToRun(DataManager.MapName.INDONESIA);
		UnityEngine.Random.InitState(2);
		Play.Until(() => OC.ObjController.victimList.Count > 0, 10f, "a wave");
		Assert.True(OC.countVictim > 0);
		Assert.False(BC.bossLoaded);

		OC.countVictim = 0;
		Play.Until(() => {
			Assert.False(BC.bossLoaded);
			return OC.ObjController.victimList.Count == 0 && OC.ObjController.obstacleList.Count == 0;
		}, 20f, "an empty street");
		Play.Until(() => BC.bossLoaded, 5f, "the boss");
		Assert.Equal(1, OC.currentStage);
		Assert.Equal(DM.totalVictim, OC.countVictim);
	}

	[Fact]
	public void TheBossFallsToItsHealthInCutsAndACutMetOnTheWayLeavesItStanding()
	{
		ToBoss(DataManager.MapName.BRAZIL, 3);
		Play.GM.cheatHealthActive = true;
		Assert.Equal(7f, BC.health);
		for (int i = 0; i < 6; i++)
			Cut();

		// Something put in the lane while the hero dashes at the boss takes the cut instead.
		for (int i = 0; i < 600 && !(BC.bossTargeted && KC.stateKadek == IDLE && OC.objectInCommand.Count == 0); i++)
		{
			Engine.Frame();
			if (KC.stateKadek == IDLE && OC.objectInCommand.Count > 0)
				Engine.Tap();
		}
		Engine.Tap();
		Assert.Equal(KadekController.KadekState.SLASH, KC.stateKadek);
		OC.ObjController.LoadObstacle(BC.currentLine, 0f, 0);
		GameObject cone = OC.ObjController.obstacleList[OC.ObjController.obstacleList.Count - 1];
		cone.transform.position = new Vector3(OC.KADEK.transform.position.x + 4f, cone.transform.position.y, cone.transform.position.z);
		Play.Until(() => KC.stateKadek != KadekController.KadekState.SLASH, 2f, "the cut");
		Assert.Equal(1f, BC.health);
		Assert.True(BC.bossLoaded);

		Cut();
		Assert.Equal(0f, BC.health);
		Play.Until(() => !BC.bossLoaded, 3f, "the end of the fight");
		Assert.Equal(3, OC.currentStage);
		Play.Until(() => OC.ObjController.obstacleList.Count == 0 && OC.ObjController.victimList.Count == 0, 20f, "the street empty");
		Play.Until(() => OC.ObjController.victimList.Count + OC.ObjController.obstacleList.Count > 0, 10f, "the next stage's waves");
	}

	/// <summary>That weapon out on the street, in the loader's lists (the laser's end hangs from its point), or null.</summary>
	static GameObject Sent(string weapon)
	{
		if (weapon == "Laser")
			return GameObject.Find("LaserPoint(Clone)/TargetLaser/Laser");
		return OC.ObjController.obstacleList.Find(g => g.name == weapon) ?? OC.ObjController.victimList.Find(g => g.name == weapon);
	}

	[Theory]
	[InlineData(DataManager.MapName.INDONESIA, 1, "BossSoldier")]
	[InlineData(DataManager.MapName.ARAB, 1, "Grenade")]
	[InlineData(DataManager.MapName.AMERICA, 2, "Rocket")]
	[InlineData(DataManager.MapName.BRAZIL, 1, "Bike")]
	[InlineData(DataManager.MapName.JAPAN, 1, "Laser")]
	[InlineData(DataManager.MapName.JAPAN, 5, "RocketAndroid")]
	[InlineData(DataManager.MapName.RUSSIA, 4, "Sharpnel")]
	public void EachMapsBossAttacksWithItsOwnWeaponsWhichLeaveTheStreet(DataManager.MapName map, int stage, string weapon)
	{
		ToBoss(map, stage);
		Play.GM.cheatHealthActive = true;
		// Its timer is run out until it has sent out that weapon (a map's boss has two attacks).
		GameObject sent = null;
		for (int i = 0; i < 8 && sent == null; i++)
		{
			Play.Until(() => BC.SVB == 3, 5f, "the boss waiting");
			BC.countTimerAtk = BC.timerDoAttack;
			for (int f = 0; f < 90 && sent == null; f++)
			{
				Engine.Frame();
				sent = Sent(weapon);
			}
		}
		Assert.True(sent != null, weapon + " sent out");

		// It goes while the boss fights on: a bomb blows up and goes, and the thrower's list empties.
		Play.Until(() => sent == null, 10f, "the weapon gone");
		if (map == DataManager.MapName.ARAB)
			Play.Until(() => BC.Boss.GetComponent<ThrowMultiGrenade>().granad.Count == 0, 5f, "the thrower's list empty");
		Assert.True(BC.bossLoaded);
	}

	[Fact]
	public void ResumeKeepsTheMapAtItsLastStageAndALockedNextMapIsNotOffered()
	{
		ToBoss(DataManager.MapName.INDONESIA, 6);
		ToStageClear();
		Assert.Equal((OC.SC.targetScore - OC.SC.newScoreGO).ToString(), PointsLeft());
		Assert.False(Play.Shown("btn_next"));
		Assert.True(Play.Shown("btn_next2"));
		Assert.False(Play.Shown("btn_costume"));
		long score = OC.SC.newScoreGO;
		float health = KC.health;

		ObjectController before = OC;
		Play.Click("btn_resume");
		Play.Until(() => GameObject.Find("Controller") != null && OC != before, 10f, "the map again");
		Engine.Frame();
		Assert.Equal(5, Engine.loadedScene);
		Assert.Equal(DataManager.MapName.INDONESIA, DM.map);
		Assert.Equal(5, OC.currentStage);
		Assert.Equal(score, OC.SC.newScoreGO);
		Assert.Equal(health, KC.health);

		// Its next boss is the map's last again.
		OC.countVictim = 0;
		Play.Until(() => BC.bossLoaded, 10f, "the boss");
		Assert.Equal(6, BC.bossLevel);
	}
}

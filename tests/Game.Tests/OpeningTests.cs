/*
 * Checks the opening cutscene that plays between the menu and the run, for several map and costume
 * pairs. Each test enters it through Play.ToOpening. It then polls named objects under
 * OpenigControll and the runner clone, named Kadek plus the costume, for sprites, animator states,
 * positions and alpha. ToTheRun closes each test by waiting for the loading screen and scene 5.
 */
using UnityEngine;
using Xunit;

/// <summary>J13, the opening cutscene (scene 6): per map and costume, on to the run.</summary>
public class OpeningTests
{
	/// <summary>
	/// The loading screen must appear within 3 seconds, and the run must load within 1 more second
	/// and end in the INGAME state.
	/// </summary>
	static void ToTheRun()
	{
		Play.Until(() => Play.Shown("LoadingScreen"), 3f, "loading screen");
		Play.Until(() => Engine.loadedScene == 5, 1f, "the run");
		Assert.Equal(GameManager.SceneState.INGAME, Play.GM.gameState);
	}

	[Fact]
	public void IndonesiaRunnerWalksInStopsRunsOffAndTheRunLoads()
	{
		Play.ToOpening(DataManager.MapName.INDONESIA, CostumeController.CostumeAnim.TheMan);
		Engine.Frame();
		GameObject kadek = Play.Find("KadekTheMan(Clone)");
		// The Indonesia runner starts off screen at x -9.75 and walks in to idle at -2.5. It then
		// leaves and is destroyed, which Unity's null comparison reports as null.
		Assert.Equal(-9.75f, kadek.transform.position.x);
		Assert.Equal("street_Indonesia", Play.Find("OpenigControll/Street").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Play.Shown("OpenigControll/Market"));
		Assert.False(Play.Shown("OpenigControll/CustomKadek"));

		Play.Until(() => kadek.GetComponent<Animator>().state == "KadekIdle", 5f, "the runner stops");
		Assert.Equal(-2.5f, kadek.transform.position.x);
		Play.Until(() => kadek == null, 5f, "the runner runs off");
		ToTheRun();
	}

	/// <summary>
	/// Market shows only on the Indonesia street. Other maps show a standing CustomKadek with a
	/// per-map idle state and a prop animator. A null prop means the animator has no state, and
	/// only Radio switches on the particle system.
	/// </summary>
	[Theory]
	[InlineData(DataManager.MapName.ARAB, CostumeController.CostumeAnim.Rider, "street_Arab", "IdleArab1", "Onta")]
	[InlineData(DataManager.MapName.AMERICA, CostumeController.CostumeAnim.TheMan, "street_America", "IdleKadek", "Radio")]
	[InlineData(DataManager.MapName.BRAZIL, CostumeController.CostumeAnim.Warrior, "street_Brazil", "IdleBrazil2", "Bola")]
	[InlineData(DataManager.MapName.JAPAN, CostumeController.CostumeAnim.Oyabun, "street_Japan", "IdleJap1", null)]
	[InlineData(DataManager.MapName.RUSSIA, CostumeController.CostumeAnim.ColdDrifter, "street_Russia", "IdleRus1", null)]
	public void EachMapShowsItsStreetCostumeAndPropThenTheShoutAndTheRun(DataManager.MapName map, CostumeController.CostumeAnim costume, string street, string idle, string prop)
	{
		Play.ToOpening(map, costume);
		Engine.Frame();
		Assert.Equal(street, Play.Find("OpenigControll/Street").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Play.Shown("OpenigControll/Market"));
		Assert.Equal(idle, Play.Find("OpenigControll/CustomKadek").GetComponent<Animator>().state);
		Assert.Equal(prop, Play.Find("ObjKadek").GetComponent<Animator>().state);
		Assert.Equal(prop == "Radio", Play.Shown("ObjKadek/Particle System"));
		GameObject kadek = Play.Find("Kadek" + costume + "(Clone)");
		// The runner clone starts fully transparent and turns opaque once it runs, and the
		// standing figure is then hidden.
		Assert.Equal(0f, kadek.GetComponent<SpriteRenderer>().color.a);

		Play.Until(() => Play.Shown("KadekSiah(Clone)"), 3f, "the shout");
		Transform shout = Play.Find("KadekSiah(Clone)").transform;
		Assert.Equal(0f, shout.localScale.x);
		// The shout clone starts at scale 0 and must settle at exactly 6 within one second.
		Play.Until(() => shout.localScale.x == 6f, 1f, "the shout to grow in and settle");
		Play.Until(() => kadek.GetComponent<Animator>().state == "KadekRunSlow", 1f, "the runner");
		Assert.Equal(1f, kadek.GetComponent<SpriteRenderer>().color.a);
		Assert.False(Play.Shown("OpenigControll/CustomKadek"));
		ToTheRun();
	}

	[Fact]
	public void JapanClinksAndThrowsTheSwordRussiaThrowsTheBottleBrazilDribbles()
	{
		Play.ToOpening(DataManager.MapName.JAPAN, CostumeController.CostumeAnim.Brave);
		// Blood is unmuted after the scene has loaded because the splat after the sword's flight
		// is asserted.
		Play.GM.muteBlood = false;
		Play.Until(() => Play.Shown("ClinkEffect(Clone)"), 1f, "the clink");
		Play.Until(() => Play.Shown("OpenigControll/Pedang"), 2f, "the sword");
		Play.Until(() => !Play.Shown("OpenigControll/Pedang"), 2f, "the sword's flight");
		Assert.True(Play.Shown("OpenigControll/BloodSplat"));
		Assert.False(Play.Shown("ClinkEffect(Clone)"));

		Play.ToOpening(DataManager.MapName.RUSSIA, CostumeController.CostumeAnim.Bergbreaker);
		Engine.Frame();
		GameObject kadek = Play.Find("KadekBergbreaker(Clone)");
		Play.Until(() => kadek.GetComponent<AudioSource>() != null && kadek.GetComponent<AudioSource>().isPlaying, 1f, "the drinking");
		Play.Until(() => Play.Shown("OpenigControll/Vodka"), 2f, "the bottle");
		Assert.Equal("ShoutRussia2", Play.Find("OpenigControll/CustomKadek").GetComponent<Animator>().state);
		Assert.Equal(0f, kadek.GetComponent<AudioSource>().volume);
		Play.Until(() => !Play.Shown("OpenigControll/Vodka"), 1f, "the bottle's flight");
		// GameObject.Find skips inactive objects, so the hidden bottle is reached through
		// transform.Find. It must rest between x -9.5 and -9.
		Assert.InRange(GameObject.Find("OpenigControll").transform.Find("Vodka").position.x, -9.5f, -9f);

		Play.ToOpening(DataManager.MapName.BRAZIL, CostumeController.CostumeAnim.Pathfinder);
		Play.Until(() => Play.Shown("KadekSiah(Clone)"), 3f, "the shout");
		// The ball's x when the shout appears is the baseline. It must move more than 3 units to
		// the right within one second.
		float x = Play.Find("ObjKadek").transform.position.x;
		Play.Until(() => Play.Find("ObjKadek").transform.position.x > x + 3f, 1f, "the ball dribbling off");
	}
}

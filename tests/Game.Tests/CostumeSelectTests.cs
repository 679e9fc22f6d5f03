/*
 * Drives the costume select scene through the shared Play and Engine helpers and checks what each
 * input changes. Taps move the highlighted slot on to the next costume, Btn_Play or Btn_Buy shows
 * for that slot, and the buy dialog either charges coins or offers the shop. Each test starts from
 * Play.ToCostumeSelect on Japan, so the costume, coin total and PlayerPrefs are read right after
 * the game's own handlers run. The coin amounts bracket the paid costume's price: 149 is refused,
 * while 150 is accepted and leaves 0.
 */
using UnityEngine;
using Xunit;

/// <summary>J11, the costume select (scene 4): choose a costume, buy the paid one, play.</summary>
public class CostumeSelectTests
{
	/// <summary>
	/// Reads a slot's Animator state; a name ending in Black marks a slot that is not highlighted,
	/// as the first test's assertions show.
	/// </summary>
	static string Anim(string slot) { return Play.Find(slot).GetComponent<Animator>().state; }

	/// <summary>
	/// Two taps from the first slot reach the third, the paid one, where Btn_Play is hidden and
	/// Btn_Buy is the way on.
	/// </summary>
	static void ToPaidSlot()
	{
		Engine.Tap();
		Engine.Tap();
		Assert.Equal("AnimBrave", Anim("Costume3"));
		Assert.False(Play.Shown("Btn_Play"));
	}

	/// <summary>
	/// The dialog's kind is told by its background sprite name, Confirm_Buy or
	/// Confirm_NotEnoughCoins.
	/// </summary>
	static string Dialog() { return Play.Find("ConfirmationPop(Clone)/BG").GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void ChooseACostumeOpenAndCloseSettingsGoBackAndPlayOnToTheOpening()
	{
		Play.ToCostumeSelect(DataManager.MapName.JAPAN);
		Play.Click("Btn_Back");
		Play.Until(() => Engine.loadedScene == 3, 2f, "map select");
		Assert.Equal(GameManager.SceneState.MAP_SELECT, Play.GM.gameState);
		// Returning through GameManager's state switch reloads scene 4, so the slot states below
		// are checked on a fresh load.
		Play.GM.nextState = GameManager.SceneState.COSTUME_SELECT;
		Play.GM.changeScene = true;
		Play.Until(() => Engine.loadedScene == 4, 2f, "costume select again");
		Engine.Frame();

		Assert.Equal(new[] { "AnimTheMan", "AnimOyabumBlack", "AnimBraveBlack" }, new[] { Anim("Costume1"), Anim("Costume2"), Anim("Costume3") });
		Assert.Equal("tittleKadek3", Play.Find("Tittle2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(CostumeController.CostumeAnim.TheMan, Play.GM.costume);

		Play.Click("Btn_Setting");
		Play.Until(() => Play.Shown("Setting"), 2f, "settings");
		Play.Click("Button_Back");
		Play.Until(() => !Play.Shown("Setting"), 2f, "settings closed");
		Assert.Equal("AnimTheMan", Anim("Costume1"));

		Engine.Tap();
		Assert.Equal(new[] { "AnimTheManBlack", "AnimOyabum" }, new[] { Anim("Costume1"), Anim("Costume2") });
		Play.Click("Btn_Play");
		Play.Until(() => Engine.loadedScene == 6, 2f, "opening");
		Assert.Equal(GameManager.SceneState.OPENING_SCENE, Play.GM.gameState);
		Assert.Equal(CostumeController.CostumeAnim.Oyabun, Play.GM.costume);
	}

	[Fact]
	public void TooFewCoinsTheDialogSaysSoAndNothingIsCharged()
	{
		Play.ToCostumeSelect(DataManager.MapName.JAPAN);
		Play.GM.DM.totalCoin = 149;
		ToPaidSlot();
		Play.Click("Btn_Buy");
		Play.Until(() => Play.Shown("ConfirmationPop(Clone)"), 2f, "dialog");
		Assert.Equal("Confirm_NotEnoughCoins", Dialog());
		Assert.True(Play.Shown("ConfirmationPop(Clone)/Btn_Shop"));
		Assert.False(Play.Shown("ConfirmationPop(Clone)/Btn_Buy"));

		Play.Click("ConfirmationPop(Clone)/Btn_Back");
		Engine.Frame();
		Assert.False(Play.Shown("ConfirmationPop(Clone)"));
		Assert.Equal(149, Play.GM.DM.totalCoin);
		Assert.NotEqual(CostumeController.CostumeAnim.Brave, Play.GM.costume);
		Assert.True(Play.Shown("Btn_Buy"));
	}

	[Fact]
	public void FreeCostumeCostsNothingPaidOneIsChargedOnceThenWorn()
	{
		Play.ToCostumeSelect(DataManager.MapName.JAPAN);
		Play.GM.DM.totalCoin = 150;
		Engine.Tap();
		Assert.Equal(CostumeController.CostumeAnim.Oyabun, Play.GM.costume);
		Assert.True(Play.Shown("Btn_Play"));
		Assert.False(Play.Shown("Btn_Buy"));

		Engine.Tap();
		Assert.Equal(CostumeController.CostumeAnim.Oyabun, Play.GM.costume);
		Play.Click("Btn_Buy");
		Play.Until(() => Play.Shown("ConfirmationPop(Clone)"), 2f, "dialog");
		Assert.Equal("Confirm_Buy", Dialog());
		Play.Click("ConfirmationPop(Clone)/Btn_Buy");
		Engine.Frame();
		Assert.False(Play.Shown("ConfirmationPop(Clone)"));
		Assert.Equal(0, Play.GM.DM.totalCoin);
		Assert.Equal(0, PlayerPrefs.GetInt("Coin", -1));
		Assert.Equal(CostumeController.CostumeAnim.Brave, Play.GM.costume);

		// Three taps bring the highlight back round to the bought costume, which now shows no
		// Btn_Buy.
		for (int i = 0; i < 3; i++)
			Engine.Tap();
		Assert.Equal(CostumeController.CostumeAnim.Brave, Play.GM.costume);
		Assert.False(Play.Shown("Btn_Buy"));
		Play.Click("Btn_Play");
		Play.Until(() => Engine.loadedScene == 6, 2f, "opening");
		Assert.Equal(0, Play.GM.DM.totalCoin);
		Assert.Equal(CostumeController.CostumeAnim.Brave, Play.GM.costume);
	}
}

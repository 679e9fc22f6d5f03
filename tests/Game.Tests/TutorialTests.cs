/*
 * Drives a first start into the tutorial, taps through every page while checking state, music and
 * crowd animation, then leaves by tapping or by Btn_Skip. Both paths must reach the main menu and
 * must still skip the tutorial after a restart.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static TutorialControl ToTutorial()
	{
		Play.FirstStart();
		Play.Until(() => Play.Shown("TutorialController"), 30f, "tutorial");
		Play.Wait(0.5f);
		Assert.Equal(GameManager.SceneState.TUTORIAL, Play.GM.gameState);
		return Play.Find("TutorialController").GetComponent<TutorialControl>();
	}

	/// <summary>A new start on the same data goes to the main menu without the tutorial.</summary>
	static void RestartSkipsTutorial()
	{
		Play.Restart();
		// Either condition ends the wait, so landing on scene 1 fails at the assert instead of
		// timing out.
		Play.Until(() => Engine.loadedScene == 1 || Play.Shown("TapMenu"), 30f, "next scene");
		Assert.Equal(2, Engine.loadedScene);
	}

	[Fact]
	public void TapsStepTheTutorialToTheMainMenuForGood()
	{
		TutorialControl TC = ToTutorial();
		Assert.Equal(GameManager.NameMusic.TUTORIAL1, Play.GM.getMusicName());
		Animator people = Play.Find("People1").GetComponent<Animator>();
		Assert.Equal(1f, people.speed);
		// Each tap raises TC.state to step and swaps page Tutor(step) for Tutor(step+1), so the
		// loop taps page.Length - 1 times.
		for (int step = 1; step < TC.page.Length; step++)
		{
			Engine.Tap();
			Assert.Equal(step, TC.state);
			Assert.True(Play.Shown("Tutor" + (step + 1)) && !Play.Shown("Tutor" + step), "page of step " + step);
			if (step == 2)
			{
				// The crowd rushes, with the second track.
				Assert.Equal(16f, people.speed);
				Assert.Equal(GameManager.NameMusic.TUTORIAL2, Play.GM.getMusicName());
			}
			if (step == 6)
			{
				// The crowd stands still.
				Vector3 at = people.transform.localPosition;
				Play.Wait(1f);
				Assert.Equal(at, people.transform.localPosition);
			}
		}
		// The flag is still false here, so only the final tap sets it.
		Assert.False(Play.GM.DM.skipTutor);
		Engine.Tap();
		Play.Until(() => Play.Shown("MainMenuController"), 5f, "main menu");
		Assert.Equal(GameManager.SceneState.MAIN_MENU, Play.GM.gameState);
		Assert.True(Play.GM.DM.skipTutor);
		RestartSkipsTutorial();
	}

	[Fact]
	public void SkipGoesToTheMainMenuForGood()
	{
		ToTutorial();
		Play.Click("Btn_Skip");
		Play.Until(() => Play.Shown("MainMenuController"), 5f, "main menu");
		Assert.Equal(GameManager.SceneState.MAIN_MENU, Play.GM.gameState);
		RestartSkipsTutorial();
	}
}

using UnityEngine;

/// <summary>
/// Scene 1, the tutorial: its controller with the pages a tap steps through, the crowd walking
/// to and fro, and the skip button with its loading screen.
/// </summary>
public static class TutorialScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();

		GameObject controller = Layout.Obj("TutorialController");
		TutorialControl tutorial = controller.AddComponent<TutorialControl>();
		tutorial.page = new GameObject[8];
		for (int i = 0; i < tutorial.page.Length; i++)
			tutorial.page[i] = Layout.Spr("Tutor" + (i + 1), controller);

		GameObject crowd = Layout.Obj("Crowd");
		for (int i = 0; i < 4; i++)
		{
			GameObject people = Layout.Spr("People" + (i + 1), crowd);
			people.transform.localPosition = new Vector3(-6f + 3f * i, -1f - 0.5f * i, 0f);
			people.transform.localScale = new Vector3(6, 6, 1);
			people.AddComponent<Animator>().Play("Walk");
			people.AddComponent<RandomMovement>().posX = new Vector3(-3f + 3f * i, -1f - 0.5f * i, 0f);
		}

		SkipTutorial skip = Layout.Btn<SkipTutorial>("Btn_Skip");
		skip.skipSpr = Layout.Arts("btn_skip", 2);
		skip.GetComponent<SpriteRenderer>().sprite = skip.skipSpr[0];
		skip.loadingScreen = Layout.Spr("LoadingScreen");
		skip.loadingScreen.SetActive(false);
		MainLoading loading = skip.loadingScreen.AddComponent<MainLoading>();
		loading.KADEK = Layout.Spr("KADEK", skip.loadingScreen);
		loading.KADEK.AddComponent<Animator>().Play("KadekRun");
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}

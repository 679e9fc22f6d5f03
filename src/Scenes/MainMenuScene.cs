/*
 * Builds the main menu by name in code: a camera, five ButtonMenuControl buttons under
 * "MenuButton", the MainMenuControl with its tap prompt and two disclaimers, and a hidden cheat
 * code popup. Prefabs adds the menu background and the two titles to the AssetsManager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Scene 2, the main menu: title, tap prompt, menu buttons and the cheat code area.</summary>
public static class MainMenuScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();

		GameObject buttons = Layout.Obj("MenuButton");
		foreach (string button in new[] { "Btn_Play", "Btn_Achievement", "Btn_Leaderboard", "Btn_Setting", "Btn_Tutorial" })
			Layout.Btn<ButtonMenuControl>(button, buttons);

		GameObject controller = Layout.Obj("MainMenuController");
		MainMenuControl menu = controller.AddComponent<MainMenuControl>();
		menu.TapMenu = Layout.Spr("TapMenu", controller);
		menu.Disclaimer = new GameObject[] { Layout.Spr("Disclaimer1", controller), Layout.Spr("Disclaimer2", controller) };

		GameObject popUp = Layout.Spr("CheatCodePop");
		Sprite[] yes = Layout.Arts("btn_yes", 2);
		Text input = Layout.Label("InputCode", popUp);
		Text device = Layout.Label("DeviceID", popUp);
		CheatCode confirm = Layout.Btn<CheatCode>("Btn_Yes", popUp);
		popUp.SetActive(false);
		GameObject area = Layout.Obj("CheatCodeArea");
		area.AddComponent<PolygonCollider2D>();
		// The popup's yes button and the area's own CheatCode get the same popup, button sprites
		// and labels, so both work on one popup.
		foreach (CheatCode code in new[] { confirm, area.AddComponent<CheatCode>() })
		{
			code.popUp = popUp;
			code.sprBtn = yes;
			code.inputTxt = input;
			code.deviceID = device;
		}
	}

	public static void Prefabs(AssetsManager AM)
	{
		AM.bg_MainMenu = Layout.Prefab("bg_MainMenu", "bg_MainMenu");
		AM.tittle_Kadek = Layout.Prefab("tittle_Kadek", "tittle_Kadek");
		AM.tittle_KadekIndo = Layout.Prefab("tittle_KadekIndo", "tittle_KadekIndo");
	}
}

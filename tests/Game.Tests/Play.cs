using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>Starts the game the way the example does and plays it through the engine stand-in.</summary>
public static class Play
{
	public static string Data;

	/// <summary>
	/// Offline unless a test goes online: the default proxies point at a loopback port where nothing
	/// listens, so the scripts take their offline paths on any machine. WebStandIn.Stop() puts this back.
	/// </summary>
	static Play()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		WebProxy nowhere = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port);
		free.Stop();
		HttpClient.DefaultProxy = nowhere;
		WebRequest.DefaultWebProxy = nowhere;
	}

	/// <summary>A fresh start on a new, empty data folder (a first run).</summary>
	public static void FirstStart()
	{
		Start(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
	}

	/// <summary>Starts the game on a data folder, as the example's --data does.</summary>
	public static void Start(string data)
	{
		Engine.Reset();
		Data = data;
		Application.persistentDataPath = data;
		Layout.Register();
		Engine.LoadScene(0);
		Engine.Frame();
	}

	/// <summary>
	/// Online from now on: the web stand-in (stubs/WebStandIn.cs) answers for the outside web, its IP
	/// lookup with this country, until WebStandIn.Stop(). Start the game after it as usual.
	/// </summary>
	public static void Online(string country = "United States")
	{
		WebStandIn.Country = country;
		WebStandIn.Start();
	}

	/// <summary>Quits and starts again on the same data folder.</summary>
	public static void Restart()
	{
		Application.Quit();
		Start(Data);
	}

	public static GameManager GM { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }

	/// <summary>Runs frames until the condition holds; fails after the given game seconds.</summary>
	public static void Until(Func<bool> condition, float seconds = 20f, string what = "condition")
	{
		for (int i = 0; i < seconds / Engine.Step; i++)
		{
			if (condition()) return;
			Engine.Frame();
		}
		Assert.Fail("timed out waiting for " + what);
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object named " + name);
		return go;
	}

	public static void Click(string name)
	{
		Assert.True(Engine.Click(Find(name)), "cannot click " + name);
	}

	/// <summary>Clicks as soon as the object shows up.</summary>
	public static void ClickWhenShown(string name, float seconds = 20f)
	{
		Until(() => GameObject.Find(name) != null, seconds, name);
		Click(name);
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>The number a row of digit slots shows (slot 0 is the ones).</summary>
	public static string Number(SpriteRenderer[] row)
	{
		string s = "";
		foreach (SpriteRenderer digit in row)
			if (digit.gameObject.activeSelf) s = digit.sprite.name.Substring(digit.sprite.name.Length - 1) + s;
		return s;
	}

	/// <summary>A started game with the tutorial done, at the main menu's buttons.</summary>
	public static void ToMainMenu()
	{
		FirstStart();
		Until(() => GM.gameState == GameManager.SceneState.TUTORIAL || Engine.loadedScene == 1, 30f, "tutorial");
		PlayerPrefs.SetInt("Tutor", 1);
		PlayerPrefs.SetString("LastDate", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
		Restart();
		Until(() => Shown("TapMenu") && Shown("tittle_Kadek(Clone)"), 30f, "tap prompt");
		Engine.Tap();
		Until(() => Shown("MenuButton"), 5f, "menu buttons");
	}

	/// <summary>From the main menu (after atMainMenu, if given) Btn_Play to the map select, its scripts started.</summary>
	public static void ToMapSelect(Action atMainMenu = null)
	{
		ToMainMenu();
		if (atMainMenu != null) atMainMenu();
		Click("Btn_Play");
		Until(() => Engine.loadedScene == 3, 10f, "map select");
		Engine.Frame();
	}

	/// <summary>From the main menu to the opening (scene 6) for a map and costume, by the GameManager's own scene change.</summary>
	public static void ToOpening(DataManager.MapName map, CostumeController.CostumeAnim costume)
	{
		ToMainMenu();
		GM.DM.map = map;
		GM.costume = costume;
		GM.nextState = GameManager.SceneState.OPENING_SCENE;
		GM.changeScene = true;
		Until(() => Engine.loadedScene == 6, 5f, "opening");
	}

	/// <summary>From the main menu to the costume select (scene 4) for a map, by the GameManager's own scene change.</summary>
	public static void ToCostumeSelect(DataManager.MapName map)
	{
		ToMainMenu();
		GM.DM.map = map;
		GM.nextState = GameManager.SceneState.COSTUME_SELECT;
		GM.changeScene = true;
		Until(() => Engine.loadedScene == 4, 5f, "costume select");
		Engine.Frame();
	}

	/// <summary>
	/// From the main menu into the run (scene 5) on a map, by the GameManager's own scene change.
	/// Unless asked for, the rage tutorials are marked as seen, so the run starts at once.
	/// </summary>
	public static void ToRun(DataManager.MapName map, CostumeController.CostumeAnim costume = CostumeController.CostumeAnim.TheMan, bool rageTutorials = false)
	{
		ToMainMenu();
		if (!rageTutorials)
		{
			PlayerPrefs.SetInt("RageTutor1", 1);
			PlayerPrefs.SetInt("RageTutor2", 1);
		}
		GM.DM.map = map;
		GM.costume = costume;
		GM.nextState = GameManager.SceneState.INGAME;
		GM.changeScene = true;
		Until(() => Engine.loadedScene == 5, 5f, "the run");
		Engine.Frame();
	}
}

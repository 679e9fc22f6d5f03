// The start: plays Unity's part for the game's scripts. Loads scene 0, runs frames and feeds the
// commands read from standard input to the engine stand-in.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main(string[] args)
	{
		string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
		bool online = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--online") online = true;
			else if (args[i] == "--country" && i + 1 < args.Length) WebStandIn.Country = args[++i];
		}
		Application.persistentDataPath = Path.GetFullPath(data);
		// Online: the web stand-in on loopback becomes the default proxy, so the scripts' own URLs
		// reach it. Without it the scripts take their offline paths.
		if (online)
		{
			WebStandIn.Start();
			Console.WriteLine("online: web stand-in at 127.0.0.1:" + WebStandIn.Port + ", country " + WebStandIn.Country);
		}
		Layout.Register();
		Engine.LoadScene(0);
		Engine.Frame();

		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "click":
					if (!Engine.Click(GameObject.Find(rest))) Console.WriteLine("no active object with a collider named " + rest);
					break;
				case "tap":
					Engine.Tap();
					break;
				case "key":
					KeyCode key;
					if (Enum.TryParse(rest, true, out key) && Enum.IsDefined(key)) Engine.Key(key);
					else goto default;
					break;
				case "type":
					GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
					if (target == null || target.GetComponent<Text>() == null) Console.WriteLine("no active text named " + (words.Length > 1 ? words[1] : ""));
					else target.GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
					break;
				case "wait":
					Engine.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "show":
					Console.Write(Engine.Show());
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine("commands: click NAME, tap, key Escape, type NAME TEXT, wait SECONDS, show, quit");
					break;
			}
		}
		PlayerPrefs.Save();
		WebStandIn.Stop();
		return 0;
	}
}

// Stand-in for Unity's Social API: one local user that always signs in, a second after asking; scores and achievement progress are recorded in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	// The single local player. Social.localUser and PlayGamesPlatform.Instance share it, so the
	// sign-in state is the same through both, as when Play Games is the active platform.
	public class LocalUser : ILocalUser
	{
		// The id the player gets on sign-in.
		const string PlayerId = "local_player";

		bool signedIn;

		public bool authenticated { get { return signedIn; } }

		// Empty until the player has signed in.
		public string id { get { return signedIn ? PlayerId : ""; } }

		// Always succeeds. The answer comes a second later, on a later frame, as after a real
		// sign-in's round trip over the network.
		public void Authenticate(Action<bool> callback)
		{
			Engine.Later(1f, () =>
			{
				signedIn = true;
				if (callback != null)
					callback(true);
			});
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static LocalUser user = new LocalUser();

		// A new start of the player: nobody signed in, nothing reported.
		internal static void Reset() { user = new LocalUser(); ReportedScores.Clear(); ReportedProgress.Clear(); }

		// What ReportScore and ReportProgress were given, in call order (board / achievement id, value).
		public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();
		public static readonly List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("Social: ReportScore " + board + " = " + score);
			if (callback != null)
				callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			ReportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
			Debug.Log("Social: ReportProgress " + achievementID + " = " + progress);
			if (callback != null)
				callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: ShowLeaderboardUI");
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social: ShowAchievementsUI");
		}
	}
}

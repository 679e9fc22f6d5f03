// Stand-in for the Google Play Games SDK: sign-in shared with Social.localUser; saved games kept as files under Application.persistentDataPath/savedgames.
using System;
using System.IO;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;

		public static bool DebugLogEnabled;

		internal static void Reset() { instance = null; }

		readonly ISavedGameClient savedGameClient = new FileSavedGameClient();

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		// The saved games client is always available here, so the configuration changes nothing.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance == null)
				instance = new PlayGamesPlatform();
		}

		// In Unity this makes Play Games the active Social platform. Here Social.localUser is
		// already the same user, so nothing more is needed.
		public static void Activate()
		{
			if (DebugLogEnabled)
				Debug.Log("PlayGamesPlatform: activated");
		}

		public string GetUserId()
		{
			return Social.localUser.id;
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId)
		{
			// This is only logged and the id is not kept, so ShowLeaderboardUI is not pointed at
			// this leaderboard as it is with the real plugin.
			if (DebugLogEnabled)
				Debug.Log("PlayGamesPlatform: default leaderboard " + leaderboardId);
		}

		public ISavedGameClient SavedGame { get { return savedGameClient; } }
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public enum DataSource
	{
		ReadCacheOrNetwork
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success,
		AuthenticationError,
		InternalError
	}

	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		TimeSpan TotalTimePlayed { get; }
	}

	public struct SavedGameMetadataUpdate
	{
		TimeSpan? playedTime;

		public TimeSpan? UpdatedPlayedTime { get { return playedTime; } }

		public class Builder
		{
			TimeSpan? playedTime;

			public Builder WithUpdatedPlayedTime(TimeSpan time)
			{
				playedTime = time;
				return this;
			}

			public Builder WithUpdatedDescription(string text)
			{
				// The description is dropped, because only the played time is stored, whereas the
				// real plugin saves it with the game.
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();
				update.playedTime = playedTime;
				return update;
			}
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] savedData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	class SavedGameMetadata : ISavedGameMetadata
	{
		public string Filename { get; set; }
		public TimeSpan TotalTimePlayed { get; set; }
	}

	// One save per name: <persistentDataPath>/savedgames/<name> holds the bytes and <name>.meta
	// the played time (ticks). There is only one copy, so there is never a conflict to resolve.
	// Opening a save that does not exist yet gives an empty one, as a new save.
	// Every call needs the local user signed in. Callbacks are called at once.
	class FileSavedGameClient : ISavedGameClient
	{
		static string Folder
		{
			get { return Path.Combine(Application.persistentDataPath, "savedgames"); }
		}

		static SavedGameRequestStatus Check()
		{
			if (!Social.localUser.authenticated)
				return SavedGameRequestStatus.AuthenticationError;
			return SavedGameRequestStatus.Success;
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SavedGameMetadata game = new SavedGameMetadata();
			game.Filename = filename;
			SavedGameRequestStatus status = Check();
			if (status == SavedGameRequestStatus.Success)
			{
				try
				{
					string metaPath = Path.Combine(Folder, filename + ".meta");
					if (File.Exists(metaPath))
					{
						string[] lines = File.ReadAllLines(metaPath);
						if (lines.Length > 0)
							game.TotalTimePlayed = TimeSpan.FromTicks(long.Parse(lines[0]));
					}
				}
				catch (Exception e)
				{
					Debug.Log("PlayGamesPlatform: cannot open saved game " + filename + ": " + e.Message);
					status = SavedGameRequestStatus.InternalError;
				}
			}
			if (callback != null)
				callback(status, status == SavedGameRequestStatus.Success ? game : null);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			SavedGameRequestStatus status = Check();
			byte[] data = null;
			if (status == SavedGameRequestStatus.Success)
			{
				try
				{
					string path = Path.Combine(Folder, metadata.Filename);
					data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
				}
				catch (Exception e)
				{
					Debug.Log("PlayGamesPlatform: cannot read saved game " + metadata.Filename + ": " + e.Message);
					status = SavedGameRequestStatus.InternalError;
				}
			}
			if (completedCallback != null)
				completedCallback(status, data);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] savedData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SavedGameRequestStatus status = Check();
			SavedGameMetadata game = null;
			if (status == SavedGameRequestStatus.Success)
			{
				game = new SavedGameMetadata();
				game.Filename = metadata.Filename;
				game.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime ?? metadata.TotalTimePlayed;
				try
				{
					Directory.CreateDirectory(Folder);
					string path = Path.Combine(Folder, game.Filename);
					File.WriteAllBytes(path, savedData);
					File.WriteAllText(path + ".meta", game.TotalTimePlayed.Ticks + "\n");
				}
				catch (Exception e)
				{
					Debug.Log("PlayGamesPlatform: cannot commit saved game " + game.Filename + ": " + e.Message);
					status = SavedGameRequestStatus.InternalError;
					game = null;
				}
			}
			if (callback != null)
				callback(status, game);
		}
	}
}

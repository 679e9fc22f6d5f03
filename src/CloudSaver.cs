/*
 * Keeps the game's progress in a Google Play Games saved game named "KillerDashGame" and copies it
 * back into the GameManager's DataManager. Start activates the Play Games platform with saved
 * games enabled. SaveGame and LoadGame both open that one save through ReadSaveGame, which does
 * nothing until userSignedIn is true. SaveGame packs DataManager fields into a SaveData,
 * serializes it and commits it from the open callback through WriteSaveGame. LoadGame reads the
 * stored bytes, deserializes them and, going by the email kept in PlayerPrefs and the two save
 * versions, applies them with GetDataCloud, shows a conflict popup, or falls back to saving or
 * local init. Every Play Games result arrives later through a callback, so loadData and
 * GM.mWaitingForAuth mark when a load has settled.
 */
using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// Lives on the same GameObject as GameManager, which it fetches in Start, and reaches all saved
/// fields through GM.DM.
/// </summary>
public class CloudSaver : MonoBehaviour{
    
    /// <summary>
    /// Assigned in Start from the same GameObject; every save and load path dereferences it, so
    /// nothing here works before Start has run.
    /// </summary>
    private GameManager GM;
    /// <summary>
    /// Gate for every cloud call: ReadSaveGame, WriteSaveGame, SaveGame and LoadGame return without
    /// effect while it is false. CallbackSignInUser is the only code here that changes it, and it
    /// only ever sets it to true.
    /// </summary>
    public bool userSignedIn = false;
    /// <summary>
    /// Metadata of the save most recently opened with success, set by both the save and load open
    /// callbacks.
    /// </summary>
    private ISavedGameMetadata currentGame;
    /// <summary>
    /// Set in Start, so it stays null for anything that reads it before this component has started.
    /// </summary>
    public static CloudSaver singleton;
    /// <summary>
    /// Raised when LoadGame begins and lowered on each path that finishes a read, including the
    /// exception path and GetDataCloud itself.
    /// </summary>
    public bool loadData = false;
    /// <summary>
    /// The last SaveData deserialized by LoadGame, kept in a field so it can still be read after
    /// the callback returns.
    /// </summary>
    public SaveData cloudData;

	// Use this for initialization
	void Start () {
        // GetComponent only looks on this GameObject, so GameManager must sit on the same object
        // as CloudSaver.
        GM = GetComponent<GameManager>();
        // Play Games is configured and activated before GM.Init runs, so anything GM.Init does
        // with the platform finds it ready.
        InitPlayServices();

        // The static reference is published before GM.Init, so code run inside GM.Init can already
        // reach CloudSaver.singleton.
        singleton = this;
        GM.Init();
    }

    /// <summary>
    /// Builds a client configuration with saved games switched on, installs it and makes Play Games
    /// the active social platform; saved game calls depend on that configuration being in place.
    /// </summary>
    private void InitPlayServices()
    {
        // EnableSavedGames is what allows PlayGamesPlatform.Instance.SavedGame to open and commit
        // saves later.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate the Google Play Games platform:
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// Sign-in result handler: a failed sign-in leaves userSignedIn as it was, so cloud calls stay
    /// disabled until a later success.
    /// </summary>
    void CallbackSignInUser(bool success)
    {
        if (success)
        {
            userSignedIn = true;
        }
    }

    /// <summary>
    /// Opens the named save and hands the status and metadata to callback. When the user is not
    /// signed in nothing is opened and callback is never invoked, so callers get no failure signal
    /// either.
    /// </summary>
    private void ReadSaveGame(string filename, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
    {
        if (userSignedIn)
        {
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
            // DataSource.ReadCacheOrNetwork allows a cached copy, and if the open meets a conflict
            // the copy with the longest playtime wins. Because WriteSaveGame adds a minute on
            // every commit, that is usually the copy that was saved the most times.
            savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime, callback);
        }
    }

    /// <summary>
    /// Commits savedData over the opened save together with new metadata; game has to be the
    /// metadata returned by a successful open, which is how SaveGame calls it.
    /// </summary>
    private void WriteSaveGame(ISavedGameMetadata game, byte[] savedData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
    {
        if (userSignedIn)
        {
            // Played time grows by exactly one minute per commit, for example a save showing 30
            // minutes is written back with 31, and the description records the local time of the
            // write.
            SavedGameMetadataUpdate updatedMetadata = new SavedGameMetadataUpdate.Builder()
                .WithUpdatedPlayedTime(TimeSpan.FromMinutes(game.TotalTimePlayed.TotalMinutes + 1))
                .WithUpdatedDescription("Saved at: " + System.DateTime.Now)
                .Build();
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
            // The outcome reaches callback; the one SaveGame passes ignores it, so a failed commit
            // leaves no trace here.
            savedGameClient.CommitUpdate(game, updatedMetadata, savedData, callback);
        }
    }

    /// <summary>
    /// Builds a SaveData snapshot of the current DataManager state, stores the Google email in
    /// PlayerPrefs, then opens "KillerDashGame" and writes the snapshot once the open succeeds. The
    /// two country branches differ only in which season and bill fields are filled in.
    /// </summary>
    public void SaveGame()
    {
        // When not signed in the method returns without touching PlayerPrefs or the cloud.
        if (userSignedIn)
        {
             // Save Game
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback = (status, game) =>
            {

            };
            Action<SavedGameRequestStatus, byte[]> readBinaryCallback = (status, data) =>
            {

            };
            // The bytes to write, set below before the open starts. The open answers later, so the
            // write runs in its callback, on the save it has just opened.
            byte[] saveBytes = null;
            // A failed open ends the save here: nothing is written and nothing is retried.
            Action<SavedGameRequestStatus, ISavedGameMetadata> openCallback = (status, game) =>
            {
                if (status == SavedGameRequestStatus.Success)
                {
                    currentGame = game;
                    // The read request is issued, and the write below follows straight away
                    // without waiting for that read to return.
                    PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, readBinaryCallback);
                    WriteSaveGame(game, saveBytes, callback);
                }
            };

            // The country is lower-cased first, so "Indonesia" and "INDONESIA" both pick this
            // branch.
            if (GM.country.ToLower() == "indonesia")
            {
                // This layout fills scoreSeason1 and billSeason1 from seasonScore and bill, which
                // is what GetDataCloud reads back for Indonesia. mapStat arrays need at least six
                // entries and the mission arrays at least five, or building this snapshot throws.
                SaveData savedData = new SaveData
                {
                    player_coin = GM.DM.totalCoin,

                    map_l0 = GM.DM.mapStat.locked[0],
                    map_s0 = GM.DM.mapStat.score[0],
                    map_l1 = GM.DM.mapStat.locked[1],
                    map_s1 = GM.DM.mapStat.score[1],
                    map_l2 = GM.DM.mapStat.locked[2],
                    map_s2 = GM.DM.mapStat.score[2],
                    map_l3 = GM.DM.mapStat.locked[3],
                    map_s3 = GM.DM.mapStat.score[3],
                    map_l4 = GM.DM.mapStat.locked[4],
                    map_s4 = GM.DM.mapStat.score[4],
                    map_l5 = GM.DM.mapStat.locked[5],
                    map_s5 = GM.DM.mapStat.score[5],

                    loginDate = GM.DM.loginDate,
                    loginStreak = GM.DM.loginStreak,

                    count_mission0 = GM.DM.count_mission[0],
                    count_mission1 = GM.DM.count_mission[1],
                    count_mission2 = GM.DM.count_mission[2],
                    count_mission3 = GM.DM.count_mission[3],
                    count_mission4 = GM.DM.count_mission[4],

                    idx_mission0 = GM.DM.idx_mission[0],
                    idx_mission1 = GM.DM.idx_mission[1],
                    idx_mission2 = GM.DM.idx_mission[2],
                    idx_mission3 = GM.DM.idx_mission[3],
                    idx_mission4 = GM.DM.idx_mission[4],

                    count_victim = GM.DM.count_victim,
                    count_boss = GM.DM.count_boss,
                    count_achievement = GM.DM.count_achievement,
                    achievement_10_cones = GM.DM.achievement_10_cones,
                    achievement_100_victims = GM.DM.achievement_100_victims,
                    achievement_50_victims = GM.DM.achievement_50_victims,
                    achievement_first_blood = GM.DM.achievement_first_blood,
                    achievement_first_boss = GM.DM.achievement_first_boss,
                    achievement_10_barrels = GM.DM.achievement_10_barrels,
                    achievement_25_bosses = GM.DM.achievement_25_bosses,
                    achievement_endless_running = GM.DM.achievement_endless_running,
                    achievement_unleash_the_beast = GM.DM.achievement_unleash_the_beast,
                    achievement_50_bosses = GM.DM.achievement_50_bosses,
                    achievement_kadek_forever = GM.DM.achievement_kadek_forever,
                    achievement_300_victims = GM.DM.achievement_300_victims,
                    achievement_500_victims = GM.DM.achievement_500_victims,
                    achievement_1000_victims = GM.DM.achievement_1000_victims,
                    achievement_5000_victims = GM.DM.achievement_5000_victims,
                    achievement_10000_victims = GM.DM.achievement_10000_victims,
                    achievement_50000_victims = GM.DM.achievement_50000_victims,
                    achievement_100000_victims = GM.DM.achievement_100000_victims,
                    achievement_500000_victims = GM.DM.achievement_500000_victims,
                    achievement_1000000_victims = GM.DM.achievement_1000000_victims,
                    achievement_100_bosses = GM.DM.achievement_100_bosses,
                    achievement_500_bosses = GM.DM.achievement_500_bosses,
                    achievement_1000_bosses = GM.DM.achievement_1000_bosses,
                    achievement_join_the_rich = GM.DM.achievement_join_the_rich,
                    achievement_rising_millionaire = GM.DM.achievement_rising_millionaire,
                    achievement_im_the_vip = GM.DM.achievement_im_the_vip,
                    achievement_don_billionaire = GM.DM.achievement_don_billionaire,
                    achievement_the_veteran = GM.DM.achievement_the_veteran,
                    achievement_infamous_psychopath = GM.DM.achievement_infamous_psychopath,
                    achievement_too_bloody_too_serious = GM.DM.achievement_too_bloody_too_serious,
                    achievement_the_bloody_legend = GM.DM.achievement_the_bloody_legend,
                    achievement_the_mythical_killer = GM.DM.achievement_the_mythical_killer,
                    achievement_runner_wannabe = GM.DM.achievement_runner_wannabe,
                    achievement_really_endless_running = GM.DM.achievement_really_endless_running,
                    achievement_are_we_there_yet = GM.DM.achievement_are_we_there_yet,
                    achievement_no_finish_line = GM.DM.achievement_no_finish_line,

                    badgeScore = GM.DM.badgeScore,
                    badgeSpend = GM.DM.badgeSpend,

                    version = GM.DM.version_save,
                    scoreSeason1 = GM.DM.seasonScore,
                    billSeason1 = GM.DM.bill
                };

                // The email goes into PlayerPrefs before the cloud open starts, so it is stored
                // even when the save never reaches the cloud; LoadGame uses an empty value here to
                // mean the device has never saved.
                PlayerPrefs.SetString("email", GM.DM.GoogleEmail);
                // Serialized before the open so that openCallback, which captures saveBytes,
                // writes exactly this snapshot.
                saveBytes = SaveData.ToBytes(savedData);
                ReadSaveGame("KillerDashGame", openCallback);
            }

            else
            {
                // The non-Indonesia layout carries only bill and leaves the season fields unset,
                // matching the else branch of GetDataCloud.
                SaveData savedData = new SaveData
                {
                    player_coin = GM.DM.totalCoin,

                    map_l0 = GM.DM.mapStat.locked[0],
                    map_s0 = GM.DM.mapStat.score[0],
                    map_l1 = GM.DM.mapStat.locked[1],
                    map_s1 = GM.DM.mapStat.score[1],
                    map_l2 = GM.DM.mapStat.locked[2],
                    map_s2 = GM.DM.mapStat.score[2],
                    map_l3 = GM.DM.mapStat.locked[3],
                    map_s3 = GM.DM.mapStat.score[3],
                    map_l4 = GM.DM.mapStat.locked[4],
                    map_s4 = GM.DM.mapStat.score[4],
                    map_l5 = GM.DM.mapStat.locked[5],
                    map_s5 = GM.DM.mapStat.score[5],

                    loginDate = GM.DM.loginDate,
                    loginStreak = GM.DM.loginStreak,

                    count_mission0 = GM.DM.count_mission[0],
                    count_mission1 = GM.DM.count_mission[1],
                    count_mission2 = GM.DM.count_mission[2],
                    count_mission3 = GM.DM.count_mission[3],
                    count_mission4 = GM.DM.count_mission[4],

                    idx_mission0 = GM.DM.idx_mission[0],
                    idx_mission1 = GM.DM.idx_mission[1],
                    idx_mission2 = GM.DM.idx_mission[2],
                    idx_mission3 = GM.DM.idx_mission[3],
                    idx_mission4 = GM.DM.idx_mission[4],

                    count_victim = GM.DM.count_victim,
                    count_boss = GM.DM.count_boss,
                    count_achievement = GM.DM.count_achievement,
                    achievement_10_cones = GM.DM.achievement_10_cones,
                    achievement_100_victims = GM.DM.achievement_100_victims,
                    achievement_50_victims = GM.DM.achievement_50_victims,
                    achievement_first_blood = GM.DM.achievement_first_blood,
                    achievement_first_boss = GM.DM.achievement_first_boss,
                    achievement_10_barrels = GM.DM.achievement_10_barrels,
                    achievement_25_bosses = GM.DM.achievement_25_bosses,
                    achievement_endless_running = GM.DM.achievement_endless_running,
                    achievement_unleash_the_beast = GM.DM.achievement_unleash_the_beast,
                    achievement_50_bosses = GM.DM.achievement_50_bosses,
                    achievement_kadek_forever = GM.DM.achievement_kadek_forever,
                    achievement_300_victims = GM.DM.achievement_300_victims,
                    achievement_500_victims = GM.DM.achievement_500_victims,
                    achievement_1000_victims = GM.DM.achievement_1000_victims,
                    achievement_5000_victims = GM.DM.achievement_5000_victims,
                    achievement_10000_victims = GM.DM.achievement_10000_victims,
                    achievement_50000_victims = GM.DM.achievement_50000_victims,
                    achievement_100000_victims = GM.DM.achievement_100000_victims,
                    achievement_500000_victims = GM.DM.achievement_500000_victims,
                    achievement_1000000_victims = GM.DM.achievement_1000000_victims,
                    achievement_100_bosses = GM.DM.achievement_100_bosses,
                    achievement_500_bosses = GM.DM.achievement_500_bosses,
                    achievement_1000_bosses = GM.DM.achievement_1000_bosses,
                    achievement_join_the_rich = GM.DM.achievement_join_the_rich,
                    achievement_rising_millionaire = GM.DM.achievement_rising_millionaire,
                    achievement_im_the_vip = GM.DM.achievement_im_the_vip,
                    achievement_don_billionaire = GM.DM.achievement_don_billionaire,
                    achievement_the_veteran = GM.DM.achievement_the_veteran,
                    achievement_infamous_psychopath = GM.DM.achievement_infamous_psychopath,
                    achievement_too_bloody_too_serious = GM.DM.achievement_too_bloody_too_serious,
                    achievement_the_bloody_legend = GM.DM.achievement_the_bloody_legend,
                    achievement_the_mythical_killer = GM.DM.achievement_the_mythical_killer,
                    achievement_runner_wannabe = GM.DM.achievement_runner_wannabe,
                    achievement_really_endless_running = GM.DM.achievement_really_endless_running,
                    achievement_are_we_there_yet = GM.DM.achievement_are_we_there_yet,
                    achievement_no_finish_line = GM.DM.achievement_no_finish_line,

                    badgeScore = GM.DM.badgeScore,
                    badgeSpend = GM.DM.badgeSpend,

                    version = GM.DM.version_save,
                    bill = GM.DM.bill
                };

                PlayerPrefs.SetString("email", GM.DM.GoogleEmail);
                saveBytes = SaveData.ToBytes(savedData);
                // Same file name as the Indonesia branch and LoadGame, so both layouts share one
                // cloud save.
                ReadSaveGame("KillerDashGame", openCallback);
            }
        }
    }

    /// <summary>
    /// Opens the save, reads its bytes and decides what to do with them; every step finishes inside
    /// callbacks, so the method returns before any data is applied.
    /// </summary>
    public void LoadGame()
    {
        // Raised before the sign-in check, so when the user is not signed in nothing here lowers
        // it again.
        loadData = true;
        if (userSignedIn)
        {
            Action<SavedGameRequestStatus, byte[]> readBinaryCallback = (status, data) =>
            {
                if (status == SavedGameRequestStatus.Success)
                {
                    try
                    {
                        // Any exception from deserializing or from the branches below goes to the
                        // catch, which pushes local data up instead.
                        cloudData = SaveData.FromBytes(data);

                        // PlayerPrefs email written by SaveGame, or empty when this device has
                        // never started a save.
                        string GoogleEmail = PlayerPrefs.GetString("email", string.Empty);
                        int version_cloud = cloudData.version; // Version data di cloud
                        int version_local = GM.DM.version_save; // Version data di local

                        // Without a stored email the version check decides: differing versions
                        // bring up the conflict popup, matching versions apply the cloud data.
                        if (GoogleEmail == string.Empty) // Ini artinya saat hp nya baru beli dan di OS android ada akun googlenya ikutan
                        {
                            if (version_cloud != version_local) // Jika datanya beda, load data dari cloud
                            {
                                // The game is paused and the choice is handed to a popup cloned
                                // from GM.conflictPop; mWaitingForAuth is left unchanged on this
                                // path.
                                GM.pauseGame = true;
                                GameObject popup = Instantiate(GM.conflictPop, GM.conflictPop.transform.position, Quaternion.identity) as GameObject;
                                // The popup is parented to the object named "Main Camera", so that
                                // camera has to exist in the loaded scene.
                                popup.transform.parent = GameObject.Find("Main Camera").transform;
                                loadData = false;
                            }
                            else
                            {
                                // Cloud values are copied into DataManager first, then persisted
                                // locally by GM.SavePPData, so the local copy matches what was
                                // just loaded.
                                GetDataCloud(cloudData);
                                GM.SavePPData();
                                loadData = false;
                                GM.mWaitingForAuth = false;
                            }
                        }

                        else if (GM.DM.GoogleEmail != GoogleEmail) // Ini artinya saat hp nya udah teroriginal dan udah ada akun local terdaritar
                        { // Sehingga -> load cloud
                            // Here the cloud data is applied without comparing versions, whatever
                            // either version number is.
                            GetDataCloud(cloudData);
                            GM.SavePPData();
                            loadData = false;
                            GM.mWaitingForAuth = false;
                        }

                        else
                        {
                            // Stored email matches the current account, so only a version mismatch
                            // stops the cloud data from being applied directly.
                            if (version_cloud != version_local) // Jika datanya beda, load data dari cloud
                            {
                                GM.pauseGame = true;
                                GameObject popup = Instantiate(GM.conflictPop, GM.conflictPop.transform.position, Quaternion.identity) as GameObject;
                                popup.transform.parent = GameObject.Find("Main Camera").transform;
                                loadData = false;
                            }
                            else
                            {
                                GetDataCloud(cloudData);
                                GM.SavePPData();
                                loadData = false;
                                GM.mWaitingForAuth = false;
                            }
                        }

                    }

                    catch (Exception)
                    {
                        // Flags are cleared before SaveGame so the game is not left waiting;
                        // SaveGame then overwrites the cloud copy with the local state.
                        loadData = false;
                        GM.mWaitingForAuth = false;
                        SaveGame();
                    }
                }
            };
            // Load Game
            Action<SavedGameRequestStatus, ISavedGameMetadata> openCallback = (status, game) =>
            {
                // A successful open leads to the binary read; any other status goes to the
                // fallback below.
                if (status == SavedGameRequestStatus.Success)
                {
                    currentGame = game;
                    PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, readBinaryCallback);
                }
                else
                {
                    loadData = false;
                    GM.mWaitingForAuth = false;

                    // The email tells apart a device that has never saved, where a fresh cloud
                    // save is made, from one that saved before, where local data is initialised
                    // instead.
                    string GoogleEmail = PlayerPrefs.GetString("email", string.Empty);
                    if (GoogleEmail == string.Empty) // Artinya pengguna blm pernah save di cloud
                    {
                        SaveGame();
                    }
                    else // Artinya pengguna udah pernah save di cloud tapi gagal load cloud
                    {
                        GM.InitSaveLocal(false);
                    }
                }
            };
            // Opens the same "KillerDashGame" file that SaveGame writes, with the same conflict
            // rule.
            ReadSaveGame("KillerDashGame", openCallback);
        }
    }

    /// <summary>
    /// Copies every progress field from saveData into GM.DM, then reapplies device settings from
    /// PlayerPrefs and lowers loadData. Public so paths outside LoadGame can apply a SaveData too.
    /// </summary>
    public void GetDataCloud(SaveData saveData)
    {
        // Data player
        GM.DM.totalCoin = saveData.player_coin;

        // Data map
        GM.DM.mapStat.locked[0] = saveData.map_l0;
        // Indices 0 to 5 are written, so mapStat.locked and mapStat.score need at least six
        // entries.
        GM.DM.mapStat.score[0] = saveData.map_s0;
        GM.DM.mapStat.locked[1] = saveData.map_l1;
        GM.DM.mapStat.score[1] = saveData.map_s1;
        GM.DM.mapStat.locked[2] = saveData.map_l2;
        GM.DM.mapStat.score[2] = saveData.map_s2;
        GM.DM.mapStat.locked[3] = saveData.map_l3;
        GM.DM.mapStat.score[3] = saveData.map_s3;
        GM.DM.mapStat.locked[4] = saveData.map_l4;
        GM.DM.mapStat.score[4] = saveData.map_s4;
        GM.DM.mapStat.locked[5] = saveData.map_l5;
        GM.DM.mapStat.score[5] = saveData.map_s5;

        // Daily login n streak
        GM.DM.loginDate = saveData.loginDate;
        GM.DM.loginStreak = saveData.loginStreak;

        // Data Mission
        GM.DM.count_mission[0] = saveData.count_mission0;
        // count_mission and idx_mission each need at least five entries for these writes.
        GM.DM.count_mission[1] = saveData.count_mission1;
        GM.DM.count_mission[2] = saveData.count_mission2;
        GM.DM.count_mission[3] = saveData.count_mission3;
        GM.DM.count_mission[4] = saveData.count_mission4;

        GM.DM.idx_mission[0] = saveData.idx_mission0;
        GM.DM.idx_mission[1] = saveData.idx_mission1;
        GM.DM.idx_mission[2] = saveData.idx_mission2;
        GM.DM.idx_mission[3] = saveData.idx_mission3;
        GM.DM.idx_mission[4] = saveData.idx_mission4;

        GM.DM.count_victim = saveData.count_victim;
        GM.DM.count_boss = saveData.count_boss;
        GM.DM.count_achievement = saveData.count_achievement;
        // Achievement
        GM.DM.achievement_10_cones = saveData.achievement_10_cones;
        GM.DM.achievement_100_victims = saveData.achievement_100_victims;
        GM.DM.achievement_50_victims = saveData.achievement_50_victims;
        GM.DM.achievement_first_blood = saveData.achievement_first_blood;
        GM.DM.achievement_first_boss = saveData.achievement_first_boss;
        GM.DM.achievement_10_barrels = saveData.achievement_10_barrels;
        GM.DM.achievement_25_bosses = saveData.achievement_25_bosses;
        GM.DM.achievement_endless_running = saveData.achievement_endless_running;
        GM.DM.achievement_unleash_the_beast = saveData.achievement_unleash_the_beast;
        GM.DM.achievement_50_bosses = saveData.achievement_50_bosses;
        GM.DM.achievement_kadek_forever = saveData.achievement_kadek_forever;
        GM.DM.achievement_300_victims = saveData.achievement_300_victims;
        GM.DM.achievement_500_victims = saveData.achievement_500_victims;
        GM.DM.achievement_1000_victims = saveData.achievement_1000_victims;
        GM.DM.achievement_5000_victims = saveData.achievement_5000_victims;
        GM.DM.achievement_10000_victims = saveData.achievement_10000_victims;
        GM.DM.achievement_50000_victims = saveData.achievement_50000_victims;
        GM.DM.achievement_100000_victims = saveData.achievement_100000_victims;
        GM.DM.achievement_500000_victims = saveData.achievement_500000_victims;
        GM.DM.achievement_1000000_victims = saveData.achievement_1000000_victims;
        GM.DM.achievement_100_bosses = saveData.achievement_100_bosses;
        GM.DM.achievement_500_bosses = saveData.achievement_500_bosses;
        GM.DM.achievement_1000_bosses = saveData.achievement_1000_bosses;
        GM.DM.achievement_join_the_rich = saveData.achievement_join_the_rich;
        GM.DM.achievement_rising_millionaire = saveData.achievement_rising_millionaire;
        GM.DM.achievement_im_the_vip = saveData.achievement_im_the_vip;
        GM.DM.achievement_don_billionaire = saveData.achievement_don_billionaire;
        GM.DM.achievement_the_veteran = saveData.achievement_the_veteran;
        GM.DM.achievement_infamous_psychopath = saveData.achievement_infamous_psychopath;
        GM.DM.achievement_too_bloody_too_serious = saveData.achievement_too_bloody_too_serious;
        GM.DM.achievement_the_bloody_legend = saveData.achievement_the_bloody_legend;
        GM.DM.achievement_the_mythical_killer = saveData.achievement_the_mythical_killer;
        GM.DM.achievement_runner_wannabe = saveData.achievement_runner_wannabe;
        GM.DM.achievement_really_endless_running = saveData.achievement_really_endless_running;
        GM.DM.achievement_are_we_there_yet = saveData.achievement_are_we_there_yet;
        GM.DM.achievement_no_finish_line = saveData.achievement_no_finish_line;
        GM.DM.version_save = saveData.version;

        // Same lower-cased country test as SaveGame, so each device reads back the layout it
        // writes.
        if (GM.country.ToLower() == "indonesia")
        {
            // For Indonesia bill comes from billSeason1 and seasonScore from scoreSeason1; in the
            // other branch seasonScore keeps its current value.
            GM.DM.bill = saveData.billSeason1;
            GM.DM.seasonScore = saveData.scoreSeason1;
        }

        else
        {
            GM.DM.bill = saveData.bill;
        }

        // Setting
        int vibOption = PlayerPrefs.GetInt("Vibrate", 1);
        // Each setting key defaults to 1. Only a stored 0 changes anything, setting the mute flag
        // to true; 1 or a missing key leaves the flag as it was.
        if (vibOption == 0)
            GM.muteVibration = true;

        int musOption = PlayerPrefs.GetInt("Music", 1);
        if (musOption == 0)
            GM.muteMusic = true;

        int sfxOption = PlayerPrefs.GetInt("SFX", 1);
        if (sfxOption == 0)
            GM.muteSFX = true;

        int bloodOption = PlayerPrefs.GetInt("Blood", 1);
        if (bloodOption == 0)
            GM.muteBlood = true;

        int flashOption = PlayerPrefs.GetInt("Flash", 1);
        if (flashOption == 0)
            GM.muteFlash = true;

        // DK Mission complete
        int DK_Complete = PlayerPrefs.GetInt("DK_Complete", 0);

        // Only a stored 1 marks the mission complete; 0, a missing key or any other value makes
        // mis_complete false.
        if (DK_Complete == 1)
        {
            GM.DM.mis_complete = true;
        }

        else
        {
            GM.DM.mis_complete = false;
        }

        // Version data
        GM.DM.version_save = PlayerPrefs.GetInt("VersionSave", 0);

        // Cleared here as well as by LoadGame, so calling this from elsewhere also ends a pending
        // load.
        loadData = false;
    }
}

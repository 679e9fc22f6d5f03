/*
 * Holds the game's tuning values, set in the Unity Inspector, alongside the player's progress and
 * per-run state, and keeps itself alive across scene loads. CloudSaver copies the progress fields,
 * the map arrays and the mission arrays into and out of cloud saves, so field names and array
 * sizes here have to stay in step with it. The coin total and running count are held as UTF-32
 * byte arrays of their decimal text behind int and long properties.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class DataManager : MonoBehaviour
{
    // godMode
    public bool invicible;

    // "1" meter = 33,333 m
    // Game Speed
    public float speedAll;
    public float speedIncrement;
    public float speedInit;
    public float speedFade;

    // Z axis data
    public float zBackground;
    public float zCharacter;
    public float zVictim;

    // Stage Spawner
    public float spawnDistance;
    public float transisiDistance;

    // victim player
    public float xVictimSpawn;
    public float xVictimEscape;
    public float xVictimAlert;
    public float xVictimDestroy;

    public float xObsAlert;

    public float speedVictim;
    public float speedVictimEsc;

    public float distanceVictim;

    public int totalVictim;
    public int scoreVictim;
    /// <summary>
    /// Per-stage chance tables; the shown code does not index them, so their length and scale are
    /// set in the Inspector.
    /// </summary>
    public int[] chanceVictimStage;
    public int[] chanceObsStage;

    // OBSTACLES
    public float obsDistance;
    public float shootPoint;
    public float speedBulletObs;

    public float distanceBulletRF;
    public float distanceBulletSG;

    public int numberBulletRF;
    public int numberBulletSG;

    // KADEK
    public float kadekSlashDistance;
    public float kadekSlashTime;
    public float kadekMoveSpeed;
    public float kadekRollSpeed;
    public float kadekDelayShadow;
    public float kadekRage1Time;
    public float kadekRage2Time;
    public float kadekRageIncPoint;
    public float delayBlitzEffect;
    public Vector3 kadekInitPos;

    public float[] kadekLineY;

    // BOSS
    public float bossMoveSpeed;
    public float bossBulletSpeed;
    /// <summary>
    /// Per-map boss settings; each BossStatus carries its own timer and health arrays.
    /// </summary>
    public BossStatus[] boss;

    public int scoreBoss;
    public float[] bossLineY;

    // MAP AND GAME
    public enum MapName
    {
        INDONESIA,
        ARAB,
        AMERICA,
        BRAZIL,
        JAPAN,
        RUSSIA
    }

    /// <summary>
    /// Six values, matching the six map slots CloudSaver saves from mapStat.
    /// </summary>
    public MapName map;

    /// <summary>
    /// Marked serializable so Unity shows and stores the nested arrays in the Inspector; MapStatus
    /// and CostumeStat below rely on the same attribute.
    /// </summary>
    [System.Serializable]
    public class BossStatus
    {
        public string mapName;
        public float[] bossAtkTimer;
        public float[] bossShootTimer;
        public float[] bossHealth;
    }
    public MapStatus mapStat;
    [System.Serializable]
    public class MapStatus
    {
        public string[] name;
        /// <summary>
        /// CloudSaver saves and restores locked and score for indices 0 to 5; the other MapStatus
        /// arrays are not part of the cloud save.
        /// </summary>
        public bool[] locked;
        public bool[] once;
        public long[] score;
        public long[] scoreReq;
        public int[] coinReq;
    }
    public CostumeStat costumeStatus;
    [System.Serializable]
    public class CostumeStat
    {
        public int[] price;
        public int[] def;
        public int[] rage;
        public int[] score;
    }

    public string[] KadekAnimations;
    public float[] KadekSpeedAnimations;

    public float chanceSpawnPU;
    public long scoreContinue;
    public int priceRage1;
    public int priceRage2;

    public int damageBullet;
    public int damageExplosion;
    public int damageCollisionObstacle;

    // Player Data
    private byte[] totalCoinEncrypted = new byte[] {};

    /// <summary>
    /// Getter decodes the stored UTF-32 bytes back to text and parses it: 250 is held as the text
    /// "250" in 12 bytes, four per character. Empty storage, or text that does not parse, gives 0
    /// because TryParse leaves temp at 0.
    /// </summary>
    public int totalCoin
    {
        get
        {
            if (totalCoinEncrypted.Length > 0)
            {
                string getData = System.Text.Encoding.UTF32.GetString(totalCoinEncrypted);
                int temp = 0;
                int.TryParse(getData, out temp);
                return temp;
            }

            return 0;
        }
        set
        {
            // Every assignment replaces the whole array with the UTF-32 bytes of the decimal text,
            // so a negative value such as -5 round-trips as "-5".
            totalCoinEncrypted = System.Text.Encoding.UTF32.GetBytes(value.ToString());
        }
    }

    private byte[] count_runningEncrypted = new byte[] { };

    /// <summary>
    /// Same encoding as totalCoin but parsed as long; it is not among the fields CloudSaver saves.
    /// </summary>
    public long count_running
    {
        get
        {
            if (count_runningEncrypted.Length > 0)
            {
                string getData = System.Text.Encoding.UTF32.GetString(count_runningEncrypted);
                long temp = 0;
                long.TryParse(getData, out temp);
                return temp;
            }

            return 0;
        }
        set
        {
            count_runningEncrypted = System.Text.Encoding.UTF32.GetBytes(value.ToString());
        }
    }
    public string GoogleID;
    /// <summary>
    /// Compared in CloudSaver.LoadGame with the email kept in PlayerPrefs to decide whether cloud
    /// data is applied without a version check.
    /// </summary>
    public string GoogleEmail;

    // Daily Login Streak
    public string loginDate;
    public int loginStreak;

    public bool skipTutor;

    // Mission
    public bool mis_complete;
    /// <summary>
    /// CloudSaver saves and restores indices 0 to 4 of this array and of count_mission, so both
    /// need at least five entries.
    /// </summary>
    public int[] idx_mission;
    public int[] count_mission;

    public List<int> listVictim;
    public List<int> listPolice;
    public List<int> listBoss;

    public int count_barrel;
    public int count_cone;

    public int count_victim;
    public int count_boss;

    // achievement
    public int count_achievement;

    public bool newGamePlus;

    // in game, data reset kalo ga kecirit
    public long tmp_score;
    public long tmp_meter;
    public int tmp_combo;
    public int tmpBossLevel;
    public int idxSt;

    public float tmp_health;
    public float tmp_rage;
    public bool night;

    public bool inBoss;
    public bool resumeMap;

    public int tmp_price_continue;
    public int init_price_continue;

    // achievement
    public int achievement_10_cones;
    public int achievement_100_victims;
    public int achievement_50_victims;
    public int achievement_first_blood;
    public int achievement_first_boss;
    public int achievement_10_barrels;
    public int achievement_25_bosses;
    public int achievement_endless_running;
    public int achievement_unleash_the_beast;
    public int achievement_50_bosses;
    public int achievement_kadek_forever;
    public int achievement_300_victims;
    public int achievement_500_victims;
    public int achievement_1000_victims;
    public int achievement_5000_victims;
    public int achievement_10000_victims;
    public int achievement_50000_victims;
    public int achievement_100000_victims;
    public int achievement_500000_victims;
    public int achievement_1000000_victims;
    public int achievement_100_bosses;
    public int achievement_500_bosses;
    public int achievement_1000_bosses;
    public int achievement_join_the_rich;
    public int achievement_rising_millionaire;
    public int achievement_im_the_vip;
    public int achievement_don_billionaire;
    public int achievement_the_veteran;
    public int achievement_infamous_psychopath;
    public int achievement_too_bloody_too_serious;
    public int achievement_the_bloody_legend;
    public int achievement_the_mythical_killer;
    public int achievement_runner_wannabe;
    public int achievement_really_endless_running;
    public int achievement_are_we_there_yet;
    public int achievement_no_finish_line;

    // Version data
    public int version_save;
    public int bill;
    /// <summary>
    /// Saved and restored only on the Indonesia path, as scoreSeason1.
    /// </summary>
    public long seasonScore;
    public string badgeScore;
    public string badgeSpend;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Init()
    {

        // Marks the root GameObject to survive scene loads, so the same DataManager and its data
        // carry on from scene to scene.
        DontDestroyOnLoad(transform.gameObject);
    }
}

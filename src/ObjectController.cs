/*
 * Runs one play session of a five-lane runner. Init picks the player prefab for the chosen costume
 * and the street set and music for the chosen map, then either restores saved run state or resets
 * it; after that, Update advances the run on each frame the game is not paused. The world scrolls
 * left past the player at globalSpeed, which climbs toward maxSpeed. The distance covered since
 * the last wave builds up in currentDistance, and once it reaches the spawn distance, LoadObjects
 * places a wave of victims or obstacles through ObjController. SortObjects then keeps
 * objectInCommand holding the victims and obstacles in reach and shows or hides the alert sprite
 * above the player. When the victim quota is spent and both spawn lists are empty, LoadObjects
 * starts a boss stage; camera shakes hold back scrolling except at rage level 2, and
 * ConfirmBuyRage sets the rage level and charges for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectController : MonoBehaviour {

    /// <summary>
    /// Face sprites for the costume switch in Init, which uses indexes 0 to 4; only the cases that
    /// set costumeWear to 1 assign one of them to KadekFace.
    /// </summary>
    public Sprite[] SpriteKdkFace;
    public GameObject KadekFace;
    public GameObject stars;
    public GameObject badge;
    public Sprite[] sprbadge;
    /// <summary>
    /// Inspector values for BG, ObjController, GO and SC are replaced in Init by GetComponent on
    /// this same GameObject, so these components must sit next to this one.
    /// </summary>
    public BackgroundScrolling BG;

    private GameManager GM;
    public LoadSystemsObject ObjController;
    public GameOverController GO;

    /// <summary>
    /// Player object built in Init. Nearly every per-frame check reads its KadekController, which
    /// is one reason Update does nothing until inited is set.
    /// </summary>
    public GameObject KADEK;

    /// <summary>
    /// Street prefabs for the current map, chosen in the map switch in Init and handed to BG.Init.
    /// </summary>
    private GameObject[] streets;
    private GameObject mainCamera;

    /// <summary>
    /// Victims and obstacles currently in reach of the player. SortObjects adds entries, removes
    /// them and reorders them, moving entries with a smaller horizontal gap to the player toward
    /// the front.
    /// </summary>
    public List<GameObject> objectInCommand;
    /// <summary>
    /// Lane numbers that have an obstacle inside its alert window. Each lane appears at most once,
    /// because Add is guarded by Contains, and a lane is removed once that obstacle passes the
    /// player or fades out.
    /// </summary>
    public List<int> lineObsActive;

    /// <summary>
    /// MoveAllObjects scrolls an obstacleList entry only when its tipe is Obstacle, so Bullet and
    /// Victim entries in that list are not moved by this class.
    /// </summary>
    public enum ObjectType { Victim, Obstacle, Bullet }

    /// <summary>
    /// Scroll speed in world units per second. It starts at initSpeed and grows by incSpeed per
    /// second up to maxSpeed; Init reads all three from GM.DM.
    /// </summary>
    public float globalSpeed = 0f;
    public float maxSpeed = 0f;
    private float incSpeed = 0f;
    public float initSpeed;
    private float timerSpeed = 0f;
    private float specialLoadDist = 0;

    /// <summary>
    /// Incremented each time LoadObjects starts a boss and passed to BossController.Init. Init may
    /// preset it from a saved boss level, or force it to 5 when a map is resumed.
    /// </summary>
    public int currentStage = 0;
    /// <summary>
    /// While true, Update skips scrolling and spawning (unless at rage level 2) and calls
    /// ShakeAllObjects each frame; longShake is the length in seconds and timeShake the elapsed
    /// time.
    /// </summary>
    public bool shake = false;
    public float longShake = 0f;
    private float timeShake = 0f;
    /// <summary>
    /// Camera rest position captured by InitShake and put back when a shake ends or StopShake is
    /// called.
    /// </summary>
    private Vector3 posCamera;
    private bool initShakeOnce = false;

    public GameObject alert;

    public ScoringController SC;
    /// <summary>
    /// Victims still to be spawned before the next boss. Each victim placed takes one off, and so
    /// does each obstacle of kind 2 to 5 in the victim waves. It is clamped at 0 after each wave
    /// and refilled from GM.DM.totalVictim when a boss starts.
    /// </summary>
    public int countVictim = 0;
    private bool inited = false;

    public bool transit = false;
    /// <summary>
    /// Distance since the last wave. It goes back to 0 when a wave or boss is placed and stays at 0
    /// while a boss is loaded; totalDistance grows by the same amounts but is never reset after
    /// Init.
    /// </summary>
    public float currentDistance = 0f;
    /// <summary>
    /// Set by LoadObjects when it places a wave or starts a boss. Update clears it together with
    /// currentDistance, so the next wave waits for another spawnDistance.
    /// </summary>
    public bool obsLoaded = false;
    public float totalDistance = 0f;
    private List<int> choicePool;

    /// <summary>
    /// Set per costume in Init. Costumes that also set a face sprite get 5, 7 and 7; TheMan gets 0
    /// on the INDONESIA map and 7, -7 and -7 elsewhere; every other costume gets 0.
    /// </summary>
    public int scoreMultiplier = 0;
    public int rageMultiplier = 0;
    public int healthMultiplier = 0;

    /// <summary>
    /// The single weather overlay instance; Update spawns a new one only while this compares equal
    /// to null.
    /// </summary>
    private GameObject sandstorm = null;
    private float timerSand = 0f;

    /// <summary>
    /// Rage tutorial popups. Init sets testOnce when the RageTutor1 preference is 0, and
    /// ConfirmBuyRage hides the matching popup and clears its flag.
    /// </summary>
    public GameObject testRage1;
    public GameObject testRage;
    public bool testOnce = false;
    public bool testOnce2 = false;

    /// <summary>
    /// Seconds since SC.PrintDistance last ran; Update resets it after each call.
    /// </summary>
    float countDist = 0f;

    public GameObject endStageObj = null;

    public int costumeWear;

    /// <summary>
    /// Random ranges for the shaken camera position, computed by InitShake around posCamera.
    /// </summary>
    private float xMaxShake, xMinShake, yMaxShake, yMinShake;

    void Start () {
        Init();
    }

    /// <summary>
    /// Sets up a run in a fixed order: find GameManager, bump and save version_save, collect
    /// sibling components, build the player for the costume, pick the map's streets and music, add
    /// BossController, then either restore a saved run (newGamePlus) or start fresh.
    /// </summary>
    public void Init()
    {
        countDist = 0f;

        choicePool = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            choicePool.Add(i);
        }

        transit = false;

        // Found by object name each time, so the scene must contain an object named GameManager
        // with a GameManager component.
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        // Clearing pauseGame lets Update's body run once inited is set.
        GM.pauseGame = false;

        GM.DM.invicible = false;

        // Each Init raises version_save by one and stores it in PlayerPrefs under VersionSave
        // before CloudSaver.singleton.SaveGame is called.
        GM.DM.version_save++;
        PlayerPrefs.SetInt("VersionSave", GM.DM.version_save);

        CloudSaver.singleton.SaveGame();

        ObjController = GetComponent<LoadSystemsObject>();
        GO = GetComponent<GameOverController>();

        mainCamera = GameObject.Find("Main Camera");

        SC = GetComponent<ScoringController>();
        SC.updateCoin(0);
        SC.updatePriceRage1(0);
        SC.updatePriceRage2(0);

        GM.CekBadge();
        GM.CekStar();

        // Speed limits come from GM.DM; globalSpeed restarts at initSpeed on every Init.
        maxSpeed = GM.DM.speedAll;
        incSpeed = GM.DM.speedIncrement;
        initSpeed = GM.DM.speedInit;
        globalSpeed = initSpeed;

        // Each costume instantiates a different entry of GM.AM.KADEK at GM.DM.kadekInitPos and
        // sets the three multipliers and costumeWear. The cases with costumeWear 1 also swap the
        // KadekFace sprite.
        switch (GM.costume)
        {
            case CostumeController.CostumeAnim.Bergbreaker:
                KADEK = Instantiate(GM.AM.KADEK[6], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 5;
                rageMultiplier = 7;
                healthMultiplier = 7;
                KadekFace.GetComponent<SpriteRenderer>().sprite = SpriteKdkFace[4];
                costumeWear = 1;
                break;
            case CostumeController.CostumeAnim.Brave:
                KADEK = Instantiate(GM.AM.KADEK[9], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 5;
                rageMultiplier = 7;
                healthMultiplier = 7;
                KadekFace.GetComponent<SpriteRenderer>().sprite = SpriteKdkFace[3];
                costumeWear = 1;
                break;
            case CostumeController.CostumeAnim.ColdDrifter:
                KADEK = Instantiate(GM.AM.KADEK[1], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 0;
                rageMultiplier = 0;
                healthMultiplier = 0;
                costumeWear = 0;
                break;
            case CostumeController.CostumeAnim.Oyabun:
                KADEK = Instantiate(GM.AM.KADEK[2], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 0;
                rageMultiplier = 0;
                healthMultiplier = 0;
                costumeWear = 0;
                break;
            case CostumeController.CostumeAnim.Pathfinder:
                KADEK = Instantiate(GM.AM.KADEK[3], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 0;
                rageMultiplier = 0;
                healthMultiplier = 0;
                costumeWear = 0;
                break;
            case CostumeController.CostumeAnim.Rider:
                KADEK = Instantiate(GM.AM.KADEK[4], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 0;
                rageMultiplier = 0;
                healthMultiplier = 0;
                costumeWear = 0;
                break;
            case CostumeController.CostumeAnim.Shadow:
                KADEK = Instantiate(GM.AM.KADEK[7], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 5;
                rageMultiplier = 7;
                healthMultiplier = 7;
                KadekFace.GetComponent<SpriteRenderer>().sprite = SpriteKdkFace[0];
                costumeWear = 1;
                break;
            case CostumeController.CostumeAnim.TheMan:
                KADEK = Instantiate(GM.AM.KADEK[0], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                costumeWear = 0;
                // For TheMan only, the multipliers depend on the map: all 0 on INDONESIA, and
                // otherwise a higher score multiplier with negative rage and health multipliers.
                if (GM.DM.map == DataManager.MapName.INDONESIA)
                {
                    scoreMultiplier = 0;
                    rageMultiplier = 0;
                    healthMultiplier = 0;
                }
                else
                {
                    scoreMultiplier = 7;
                    rageMultiplier = -7;
                    healthMultiplier = -7;
                }
                break;
            case CostumeController.CostumeAnim.Treader:
                KADEK = Instantiate(GM.AM.KADEK[8], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 5;
                rageMultiplier = 7;
                healthMultiplier = 7;
                KadekFace.GetComponent<SpriteRenderer>().sprite = SpriteKdkFace[1];
                costumeWear = 1;
                break;
            case CostumeController.CostumeAnim.Trucker:
                KADEK = Instantiate(GM.AM.KADEK[5], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 0;
                rageMultiplier = 0;
                healthMultiplier = 0;
                costumeWear = 0;
                break;
            case CostumeController.CostumeAnim.Warrior:
                KADEK = Instantiate(GM.AM.KADEK[10], GM.DM.kadekInitPos, Quaternion.identity) as GameObject;
                scoreMultiplier = 5;
                rageMultiplier = 7;
                healthMultiplier = 7;
                KadekFace.GetComponent<SpriteRenderer>().sprite = SpriteKdkFace[2];
                costumeWear = 1;
                break;
        }

        // The behaviour components are added at runtime, before KadekController.Init is called
        // near the end of this method with starting health, rage and combo.
        KADEK.name = "KADEK";
        KADEK.AddComponent<KadekController>();
        KADEK.AddComponent<Stumble>();
        KADEK.AddComponent<Slash>();
        KADEK.AddComponent<Roll>();
        KADEK.AddComponent<Bang>();
        KADEK.AddComponent<BlinkingObject>();
        KADEK.AddComponent<Parabolic>();

        currentDistance = 0f;
        totalDistance = 0f;

        obsLoaded = false;

        // The alert sprite is built in code at scale 6 and parented to the player so it moves with
        // him. It starts hidden, and only SetAlertKadek changes its visibility afterwards.
        alert = new GameObject();
        alert.AddComponent<SpriteRenderer>();
        alert.GetComponent<SpriteRenderer>().sprite = GM.AM.alert[0];
        alert.name = "AlertVictim";
        alert.transform.localScale = new Vector3(6f, 6f, 1f);
        alert.SetActive(false);
        alert.transform.SetParent(KADEK.transform);
        alert.transform.localPosition = new Vector3(-0.1f, 0.3f, -6f);

        // The camera is handed the new player object so CameraSmooth can follow it.
        GameObject _camera = GameObject.Find("Main Camera");
        _camera.GetComponent<CameraSmooth>().Init(KADEK);
        GM.music.loop = true;

        // Each map sends an analytics event carrying a map_name value, selects its street prefabs
        // and starts its track only when a different track is playing, so a track already running
        // for this map carries on without restarting.
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        switch (GM.DM.map)
        {
            case DataManager.MapName.INDONESIA:
                eventValue.Add("map_name", "Puspitara");
                AppsFlyer.trackRichEvent("af_map_played1", eventValue);
                streets = GM.AM.street1st;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame1)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame1);
                }
                break;
            case DataManager.MapName.JAPAN:
                eventValue.Add("map_name", "Zipank");
                AppsFlyer.trackRichEvent("af_map_played5", eventValue);
                streets = GM.AM.street2nd;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame5)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame5);
                }
                break;
            case DataManager.MapName.BRAZIL:
                eventValue.Add("map_name", "Paraiso");
                AppsFlyer.trackRichEvent("af_map_played4", eventValue);
                streets = GM.AM.street3rd;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame4)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame4);
                }
                break;
            case DataManager.MapName.AMERICA:
                eventValue.Add("map_name", "Freedomia");
                AppsFlyer.trackRichEvent("af_map_played3", eventValue);
                streets = GM.AM.street4th;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame3)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame3);
                }
                break;
            case DataManager.MapName.ARAB:
                eventValue.Add("map_name", "Burai");
                AppsFlyer.trackRichEvent("af_map_played2", eventValue);
                streets = GM.AM.street5th;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame2)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame2);
                }
                break;
            case DataManager.MapName.RUSSIA:
                eventValue.Add("map_name", "Bruskovia");
                AppsFlyer.trackRichEvent("af_map_played6", eventValue);
                streets = GM.AM.street6th;
                if (GM.getMusicName() != GameManager.NameMusic.Ingame6)
                {
                    GM.playMusic(GameManager.NameMusic.Ingame6);
                }
                break;
        }

        // BackgroundScrolling is fetched only after streets is chosen, because both BG.Init calls
        // below pass that array.
        BG = GetComponent<BackgroundScrolling>();
        
        // Victim quota for the first stage; the boss start in LoadObjects refills it from the same
        // value.
        countVictim = GM.DM.totalVictim;

        // BossController is added here and then looked up with GetComponent every frame in Update,
        // MoveAllObjects and ShakeAllObjects. inited is set only after it exists.
        gameObject.AddComponent<BossController>();

        inited = true;
        // Per-run counters and lists kept in GM.DM start empty on every Init, including restored
        // runs.
        GM.DM.count_barrel = 0;
        GM.DM.count_cone = 0;

        GM.DM.listVictim.Clear();
        GM.DM.listPolice.Clear();
        GM.DM.listBoss.Clear();

        // The game-over controller is built now but kept disabled during play.
        GO.Build();
        GO.enabled = false;

        // newGamePlus restores a saved run from the tmp values in GM.DM, then clears those values
        // so a later Init does not apply them again.
        if (GM.DM.newGamePlus)
        {
            // Resuming inside a boss sets the stage one lower and empties the victim quota. For
            // example, tmpBossLevel 3 gives currentStage 2 and countVictim 0, so once both spawn
            // lists are empty, the next LoadObjects call raises the stage to 3 and starts the
            // boss.
            if (GM.DM.inBoss)
            {
                GM.playMusic(GameManager.NameMusic.IngameBoss1);

                countVictim = 0;
                currentStage = GM.DM.tmpBossLevel - 1;
            }
            else
            {
                currentStage = GM.DM.tmpBossLevel;
            }

            GM.DM.inBoss = false;
            GM.DM.tmpBossLevel = 0;

            // Every score field in SC is seeded with the saved score, so the first PrintScore
            // shows that value and not 0.
            SC.scoreToUpdate = GM.DM.tmp_score;
            SC.newScoreGO = GM.DM.tmp_score;
            SC.currentScore = GM.DM.tmp_score;
            SC.pmbanding = GM.DM.tmp_score;
            SC.chckScore = GameManager.NumberToWords(GM.DM.tmp_score);
            SC.lastChck = GameManager.NumberToWords(GM.DM.tmp_score);
            SC.PrintScore();
            GM.DM.tmp_score = 0;

            // The background resumes at the saved street index and night flag, which are then
            // reset to 0 and false.
            BG.Init(streets, new Vector3(0f, 0f, GM.DM.zBackground), GM.DM.idxSt, GM.DM.night);
            GM.DM.idxSt = 0;
            GM.DM.night = false;

            // A resumed map restores health, rage and combo and forces currentStage to 5,
            // overriding the value set from tmpBossLevel above.
            if (GM.DM.resumeMap)
            {
                KADEK.GetComponent<KadekController>().Init(GM.DM.tmp_health, GM.DM.tmp_rage, GM.DM.tmp_combo);
                GM.DM.resumeMap = false;
                currentStage = 5;
            }
            else
            {
                KADEK.GetComponent<KadekController>().Init(100f, 0f, 0);
            }
        }
        else
        {
            // A fresh run starts at health 100, rage 0 and combo 0 on the first street in
            // daylight. count_running is reset to 0, which turns off the obstacle kind swap in
            // LoadObjects until the counter reaches 1000 again.
            KADEK.GetComponent<KadekController>().Init(100f, 0f, 0);
            BG.Init(streets, new Vector3(0f, 0f, GM.DM.zBackground), 0, false);
            GM.DM.count_running = 0;
        }

        // With no RageTutor1 preference stored, testOnce makes Update show the first rage
        // tutorial.
        int tutorRage = PlayerPrefs.GetInt("RageTutor1", 0);
        if (tutorRage == 0)
        {
            testOnce = true;
        }
    }

    /// <summary>
    /// Each frame runs in order: tutorial popups, weather, speed ramp, animation choice, distance
    /// display, then scrolling, sorting and spawning, and finally the camera shake. The order
    /// matters because SortObjects and LoadObjects use positions after this frame's scroll.
    /// </summary>
    private void Update()
    {
        // Nothing runs before Init finishes or while the game is paused. The tutorial popups below
        // set pauseGame, which halts this whole body until ConfirmBuyRage clears it.
        if (inited && !GM.pauseGame)
        {
            // The first tutorial appears only once the first blackscreen object on the camera is
            // inactive. It keeps reappearing on later unpaused frames until ConfirmBuyRage clears
            // testOnce.
            if (testOnce && !GameObject.Find("Main Camera").GetComponent<CameraSmooth>().blackscreen[0].activeSelf)
            {
                testRage1.SetActive(true);
                GM.pauseGame = true;
            }
            else if (testOnce2 && !GameObject.Find("Main Camera").GetComponent<CameraSmooth>().blackscreen[0].activeSelf &&
                !testRage1.activeSelf && !KADEK.GetComponent<KadekController>().onRage)
            {
                testRage.SetActive(true);
                GM.pauseGame = true;
            }

            // Weather only runs on the ARAB, RUSSIA and BRAZIL maps, and only while BG.transit is
            // true.
            if ((GM.DM.map == DataManager.MapName.ARAB && BG.transit) ||
                (GM.DM.map == DataManager.MapName.RUSSIA && BG.transit) ||
                (GM.DM.map == DataManager.MapName.BRAZIL && BG.transit))
            {
                timerSand += Time.deltaTime;
                // Every 45 seconds there is a 65 in 100 chance of an overlay (rand 0 to 64 of 0 to
                // 99). While an overlay exists, timerSand is not reset, so the next roll happens
                // on the first frame after it is gone. A destroyed instance compares equal to null
                // through UnityEngine.Object's equality operator.
                if (timerSand >= 45f && sandstorm == null)
                {
                    int rand = Random.Range(0, 100);
                    if (rand < 65)
                    {
                        if (GM.DM.map == DataManager.MapName.RUSSIA)
                        {
                            // Overlays spawn ahead of the player at z -1: 40 units ahead for
                            // blizzard and sand, 21 for rain. Each plays its sound at volume 0.7.
                            sandstorm = Instantiate(GM.AM.blizzardScreen, new Vector3(KADEK.transform.position.x + 40f, 0f, -1f), Quaternion.identity) as GameObject;
                            GM.playSFX(sandstorm, GameManager.NameAudio.SnowStorm, false, 0.7f);
                        }
                        else if (GM.DM.map == DataManager.MapName.BRAZIL)
                        {
                            sandstorm = Instantiate(GM.AM.rainScreen, new Vector3(KADEK.transform.position.x + 21f, 0f, -1f), Quaternion.identity) as GameObject;
                            GM.playSFX(sandstorm, GameManager.NameAudio.Rainstorm, false, 0.7f);
                        }
                        else
                        {
                            sandstorm = Instantiate(GM.AM.sandScreen, new Vector3(KADEK.transform.position.x + 40f, 0f, -1f), Quaternion.identity) as GameObject;
                            GM.playSFX(sandstorm, GameManager.NameAudio.Sandstorm, false, 0.7f);
                        }
                    }
                    timerSand = 0f;
                }
            }

            // Speed ramps up only in the NORMAL state. Walk and RunFast add incSpeed per second
            // and RunSlow adds 1.5 times that; for example, incSpeed 2 over a 0.5 second stretch
            // of RunSlow adds 1.5.
            if (globalSpeed < maxSpeed &&
                KADEK.GetComponent<KadekController>().stateKadek == KadekController.KadekState.NORMAL)
            {
                switch (KADEK.GetComponent<KadekController>().anim)
                {
                    case KadekController.KadekAnimationName.Walk:
                        globalSpeed = globalSpeed + incSpeed * Time.deltaTime;
                        break;
                    case KadekController.KadekAnimationName.RunSlow:
                        globalSpeed = globalSpeed + incSpeed * 1.5f * Time.deltaTime;
                        break;
                    case KadekController.KadekAnimationName.RunFast:
                        globalSpeed = globalSpeed + incSpeed * Time.deltaTime;
                        break;
                }
            }
            else if (KADEK.GetComponent<KadekController>().stateKadek == KadekController.KadekState.NORMAL)
            {
                globalSpeed = maxSpeed;
            }

            // The running animation follows speed: below three quarters of maxSpeed it is RunSlow,
            // otherwise RunFast. For example, maxSpeed 20 switches at 15, and a Walk animation is
            // replaced by one of the two.
            if (KADEK.GetComponent<KadekController>().inited &&
                KADEK.GetComponent<KadekController>().stateKadek == KadekController.KadekState.NORMAL)
            {
                if (KADEK.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunSlow ||
                    KADEK.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Walk ||
                    KADEK.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunFast)
                {
                    if (globalSpeed < (maxSpeed * 3f / 4f))
                    {
                        KADEK.GetComponent<KadekController>().ChangeAnimation(KadekController.KadekAnimationName.RunSlow);
                    }
                    else if (globalSpeed >= (maxSpeed * 3f / 4f))
                    {
                        KADEK.GetComponent<KadekController>().ChangeAnimation(KadekController.KadekAnimationName.RunFast);
                    }
                }
            }

            // The distance text is refreshed every 0.5 seconds, or every 0.25 seconds while
            // raging, and only while health is above 0 outside ENDSTAGE. In any other case
            // countDist keeps growing, and it prints on the first eligible frame.
            countDist += Time.deltaTime;
            if (!KADEK.GetComponent<KadekController>().onRage)
            {
                if (countDist >= 0.5f && KADEK.GetComponent<KadekController>().health > 0f && 
                    KADEK.GetComponent<KadekController>().stateKadek != KadekController.KadekState.ENDSTAGE)
                {
                    SC.PrintDistance();
                    countDist = 0f;
                }
            }
            else
            {
                if (countDist >= 0.25f && KADEK.GetComponent<KadekController>().health > 0f &&
                    KADEK.GetComponent<KadekController>().stateKadek != KadekController.KadekState.ENDSTAGE)
                {
                    SC.PrintDistance();
                    countDist = 0f;
                }
            }

            // Scrolling and spawning pause during a camera shake, except at rage level 2, when
            // they continue alongside the shake.
            if (!shake ||
                (KADEK.GetComponent<KadekController>().onRage &&
                KADEK.GetComponent<KadekController>().rageLevel == 2))
            {
                // With a boss loaded, distance is not counted and currentDistance is held at 0, so
                // no wave can be due when the boss ends.
                if (!GetComponent<BossController>().bossLoaded)
                {
                    currentDistance += globalSpeed * Time.deltaTime;
                    totalDistance += globalSpeed * Time.deltaTime;
                }
                else
                {
                    currentDistance = 0f;
                    obsLoaded = false;
                }

                // Objects are moved before SortObjects so the reach windows are tested against
                // this frame's positions.
                MoveAllObjects();
                SortObjects();

                // A wave is requested only when no boss is loaded, the player is not in ENDSTAGE
                // and spawnDistance has been covered. If LoadObjects places nothing, obsLoaded
                // stays false and the request repeats next frame with currentDistance still at the
                // threshold.
                if (!GetComponent<BossController>().bossLoaded &&
                    KADEK.GetComponent<KadekController>().stateKadek != KadekController.KadekState.ENDSTAGE &&
                    currentDistance >= GM.DM.spawnDistance)
                {
                    LoadObjects();
                    if (obsLoaded)
                    {
                        currentDistance = 0f;
                        obsLoaded = false;
                    }
                }
            }

            // Runs every frame during a shake, whether or not the scroll block above ran.
            if (shake)
            {
                ShakeAllObjects();
            }
        }
    }
    
    /// <summary>
    /// Maintains objectInCommand, lineObsActive and the alert sprite, then reorders
    /// objectInCommand. Windows are measured from the player's x minus kadekInitPos.x, the same
    /// origin LoadObjects spawns from, so spawned objects and windows share one frame of reference.
    /// </summary>
    private void SortObjects()
    {
        // A victim in SPAWN state joins when its local x is above origin plus xVictimDestroy and
        // at most origin plus xVictimAlert. The Contains check keeps each object in the list at
        // most once.
        for (int i = 0; i < ObjController.victimList.Count; i++)
        {
            if (ObjController.victimList[i].GetComponent<ObjectScript>().state == ObjectScript.StateVictim.SPAWN &&
                ObjController.victimList[i].transform.localPosition.x <= (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimAlert) &&
                ObjController.victimList[i].transform.localPosition.x > (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimDestroy))
            {
                if (!objectInCommand.Contains(ObjController.victimList[i]))
                {
                    objectInCommand.Add(ObjController.victimList[i]);
                }
            }
            else if (ObjController.victimList[i].transform.localPosition.x < (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimEscape) &&
                ObjController.victimList[i].GetComponent<ObjectScript>().state == ObjectScript.StateVictim.ESCAPE ||
                ObjController.victimList[i].GetComponent<SpriteRenderer>().color.a == 0f ||
                ObjController.victimList[i].GetComponent<ObjectScript>().state == ObjectScript.StateVictim.INTARGET)
            {
                if (objectInCommand.Contains(ObjController.victimList[i]))
                {
                    objectInCommand.Remove(ObjController.victimList[i]);
                }
            }
        }

        // An obstacle's window reaches obsDistance further ahead per lane number. For example,
        // with xVictimAlert 8 and obsDistance 2, a lane 3 obstacle is checked from origin plus 14.
        for (int j = 0; j < ObjController.obstacleList.Count; j++)
        {
            if (ObjController.obstacleList[j].GetComponent<ObjectScript>().state == ObjectScript.StateVictim.SPAWN &&
                ObjController.obstacleList[j].transform.localPosition.x <= (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimAlert + GM.DM.obsDistance * ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine))
            {
                // Component.name is the GameObject's name, so obstacles named Bullet, BulletSG,
                // Rocket, Bike, Sharpnel or GrenadeRG never mark their lane in lineObsActive.
                if (ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "Bullet" && ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "BulletSG" &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "Rocket" && ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "Bike" &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "Sharpnel" && ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "GrenadeRG" &&
                    !lineObsActive.Contains(ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine))
                {
                    lineObsActive.Add(ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine);
                }

                // An obstacle joins when it sits in the player's lane and either it is inside the
                // victim window while the player is not raging, or it is named Sharpnel, in which
                // case window and rage are not checked.
                if ((!objectInCommand.Contains(ObjController.obstacleList[j]) && (ObjController.obstacleList[j].transform.localPosition.x <= (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimAlert) &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine == KADEK.GetComponent<KadekController>().currentLine && (ObjController.obstacleList[j].transform.localPosition.x > (KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimDestroy) &&
                    !KADEK.GetComponent<KadekController>().onRage)) ||
                    (!objectInCommand.Contains(ObjController.obstacleList[j]) && ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine == KADEK.GetComponent<KadekController>().currentLine &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().name == "Sharpnel")))
                {
                    // A Bike must also be within 4 units of the player in full 3D distance before
                    // it is taken in and raises the alert.
                    if (ObjController.obstacleList[j].name == "Bike")
                    {
                        if (Vector3.Distance(KADEK.transform.position, ObjController.obstacleList[j].transform.position) <= 4f)
                        {
                            objectInCommand.Add(ObjController.obstacleList[j]);
                            if (KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Stumble &&
                                KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Die)
                            {
                                SetAlertKadek();
                            }
                        }
                    }
                    else
                    {
                        objectInCommand.Add(ObjController.obstacleList[j]);
                        // The alert is not raised while the player is in the Stumble or Die
                        // animation; the obstacle is still added.
                        if (KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Stumble &&
                            KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Die)
                        {
                            SetAlertKadek();
                        }
                    }
                }
                else if (!objectInCommand.Contains(ObjController.obstacleList[j]) && ObjController.obstacleList[j].GetComponent<ObjectScript>().name == "Rocket" &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine == KADEK.GetComponent<KadekController>().currentLine && !KADEK.GetComponent<KadekController>().onRage)
                {
                    objectInCommand.Add(ObjController.obstacleList[j]);
                    if (KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Stumble &&
                        KADEK.GetComponent<KadekController>().anim != KadekController.KadekAnimationName.Die)
                    {
                        SetAlertKadek();
                    }
                }

                // After a lane change, an obstacle left in the old lane is dropped and the alert
                // hidden, so only same-lane obstacles stay in command.
                if (ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine != KADEK.GetComponent<KadekController>().currentLine &&
                    objectInCommand.Contains(ObjController.obstacleList[j]))
                {
                    objectInCommand.Remove(ObjController.obstacleList[j]);
                    SetAlertKadek(false);
                }
            }
            else if (ObjController.obstacleList[j].transform.localPosition.x < (KADEK.transform.position.x) ||
                ObjController.obstacleList[j].GetComponent<SpriteRenderer>().color.a == 0f ||
                ObjController.obstacleList[j].GetComponent<ObjectScript>().state == ObjectScript.StateVictim.ESCAPE)
            {
                if (lineObsActive.Contains(ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine))
                {
                    lineObsActive.Remove(ObjController.obstacleList[j].GetComponent<ObjectScript>().currentLine);
                }

                if (objectInCommand.Contains(ObjController.obstacleList[j]) &&
                    ObjController.obstacleList[j].GetComponent<ObjectScript>().name != "Sharpnel")
                {
                    objectInCommand.Remove(ObjController.obstacleList[j]);
                    SetAlertKadek(false);
                }
            }
        }

        // Reordering only runs with two or more entries.
        bool sort = true;

        if (objectInCommand.Count > 1)
        {
            while (sort)
            {
                if (objectInCommand.Count > 0)
                {
                    for (int i = 0; i < objectInCommand.Count; i++)
                    {
                        for (int j = i + 1; j < objectInCommand.Count; j++)
                        {
                            // Both points share the target's y, so each distance is just the
                            // horizontal gap between target and player. For example, targets at x
                            // 5 and x 3 with the player at 0 give 5 and 3, so the second moves in
                            // front.
                            float distTar1 = Vector2.Distance(
                                new Vector2(objectInCommand[i].transform.localPosition.x, objectInCommand[i].transform.localPosition.y),
                                new Vector2(KADEK.transform.localPosition.x, objectInCommand[i].transform.localPosition.y));
                            float distTar2 = Vector2.Distance(
                                new Vector2(objectInCommand[j].transform.localPosition.x, objectInCommand[j].transform.localPosition.y),
                                new Vector2(KADEK.transform.localPosition.x, objectInCommand[j].transform.localPosition.y));

                            if (distTar2 < distTar1)
                            {
                                GameObject tmp = objectInCommand[i];
                                objectInCommand[i] = objectInCommand[j];
                                objectInCommand[j] = tmp;
                                // After a swap, j is reset so the scan continues from the new
                                // entry at i; the loop increment then moves j on to i plus 2.
                                j = i + 1;
                            }
                            else
                            {
                                // A single pair found in order clears sort, so the while loop
                                // stops once the current pass over the list completes.
                                sort = false;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }    
    }

    /// <summary>
    /// The world moves instead of the player: each object is translated left by globalSpeed times
    /// the frame time.
    /// </summary>
    private void MoveAllObjects()
    {
        // move Street
        for (int i = 0; i < BG.listStreet.Count; i++)
        {
            // Inactive streets are skipped.
            if (BG.listStreet[i].activeInHierarchy)
            {
                BG.listStreet[i].transform.Translate(-globalSpeed * Time.deltaTime, 0f, 0f);
            }
        }

        // move victim
        if (ObjController.victimList.Count > 0)
        {
            for (int i = 0; i < ObjController.victimList.Count; i++)
            {
                ObjController.victimList[i].transform.Translate(-globalSpeed * Time.deltaTime, 0f, 0f);
            }
        }

        // move obsatcle
        if (ObjController.obstacleList.Count > 0)
        {
            for (int i = 0; i < ObjController.obstacleList.Count; i++)
            {
                // Obstacles stop scrolling while a boss is loaded, and only entries of tipe
                // Obstacle are moved at any time.
                if (!GetComponent<BossController>().bossLoaded && ObjController.obstacleList[i].GetComponent<ObjectScript>().tipe == ObjectType.Obstacle)
                {
                    ObjController.obstacleList[i].transform.Translate(-globalSpeed * Time.deltaTime, 0f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Places one wave ahead of the player, with every x given relative to the player's x minus
    /// kadekInitPos.x. It either starts a boss, places a victim wave, places an obstacle-only wave,
    /// or places a rage wave, and sets obsLoaded in each of those cases.
    /// </summary>
    public void LoadObjects()
    {
        // jarak antarObject dalam 1 line
        float incDistance = 0f;

        // Kind index passed to LoadObstacle, from 0 to 8. Most cases below replace it with a
        // narrower range; the default victim wave, the all-lanes layout of victim case 3 and the
        // default obstacle layout keep or build from their own roll.
        int ranPos = Random.Range(0, 9);
        // waveRoll runs from 0 to 9, so values up to 7 (8 in 10) give a victim wave and 8 or 9 (2
        // in 10) give an obstacle-only wave. While raging, both are ignored for the rage branch.
        int waveRoll = Random.Range(0, 10);

        // Lanes are numbered 0 to 4, and several layouts avoid or target the player's lane.
        int linePlayer = KADEK.GetComponent<KadekController>().currentLine;

        // A boss starts only once the quota is spent and no victim or obstacle remains. If the
        // quota is spent but objects remain and the player is not raging, no branch below matches,
        // obsLoaded stays false and Update calls this again every frame until the lists empty.
        if (countVictim <= 0 && ObjController.victimList.Count <= 0 && ObjController.obstacleList.Count <= 0)
        {
            currentStage++;
            countVictim = GM.DM.totalVictim;

            GM.playMusic(GameManager.NameMusic.IngameBoss1);

            GetComponent<BossController>().Init(KADEK, currentStage);
            obsLoaded = true;
        }
        else { 
            // Victim wave: idx is 0 to 7, and the default section covers both 0 and 7, so that
            // layout is picked 2 times in 8.
            if (countVictim > 0 && !KADEK.GetComponent<KadekController>().onRage && waveRoll <= 7)
            {
                int idx = Random.Range(0, 8);

                switch (idx)
                {
                    // Every lane except the player's gets a victim at lane times distanceVictim
                    // ahead, because incDistance also counts the skipped lane. For example, the
                    // player in lane 2 gives victims in lanes 0, 1, 3 and 4 at 0, 1, 3 and 4 times
                    // distanceVictim, and the player lane gets an obstacle of kind ranPos at
                    // offset 0, which is not counted against the quota.
                    default:
                        int j = 0;

                        for (int lane = 0; lane < 5; lane++)
                        {
                            if (lane != linePlayer)
                            {
                                ObjController.LoadVictim(lane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                                countVictim--;
                            }
                            else
                            {
                                ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                            }
                            incDistance++;
                        }

                        break;
                    // Fills lanes 0 up to jatahpenuh minus 1 (1 to 4 lanes), skipping the player's
                    // lane, all at the same x since incDistance stays 0.
                    case 1:
                        int jatahpenuh = Random.Range(1, 5);

                        for (int i = 0; i < jatahpenuh; i++)
                        {
                            if (i != linePlayer)
                            {
                                ObjController.LoadVictim(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                                countVictim--;
                            }
                        }

                        // Obstacle kind is 2 to 5 during BG.transit and 2 to 3 otherwise. Every
                        // kind in that range reduces the victim quota, so the player-lane obstacle
                        // counts as one victim.
                        if (BG.transit)
                        {
                            ranPos = Random.Range(2, 6);
                        }
                        else
                        {
                            ranPos = Random.Range(2, 4);
                        }
                        ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                        if (ranPos >= 2 && ranPos <= 5)
                        {
                            countVictim--;
                        }

                        break;
                    // A counted obstacle in the player's lane, then 2 to 8 attempts (jatah 1 to 7,
                    // loop inclusive). Each attempt picks a random lane and places a victim only
                    // when it is not the player's lane, advancing the spacing only for placed
                    // victims.
                    case 2:
                        if (BG.transit)
                        {
                            ranPos = Random.Range(2, 6);
                        }
                        else
                        {
                            ranPos = Random.Range(2, 4);
                        }
                        ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                        if (ranPos >= 2 && ranPos <= 5)
                        {
                            countVictim--;
                        }

                        int jatah = Random.Range(1, 8);

                        for (int k = 0; k <= jatah; k++)
                        {
                            j = Random.Range(0, 5);
                            if (j != linePlayer)
                            {
                                ObjController.LoadVictim(j, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                                countVictim--;
                                incDistance++;
                            }
                        }

                        break;
                    // arr 0 blocks the player's lane, arr 1 also blocks the lanes on each side
                    // where they exist, and any other roll blocks all five lanes with the kind
                    // rolled at the top.
                    case 3:
                        int arr = Random.Range(0, 3);
                        if (arr == 0)
                        {
                            if (BG.transit)
                            {
                                ranPos = Random.Range(2, 6);
                            }
                            else
                            {
                                // Outside transit, arr 0 and arr 1 always use kind 2, which counts
                                // toward the quota.
                                ranPos = 2;
                            }
                            ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                            if (ranPos >= 2 && ranPos <= 5)
                            {
                                countVictim--;
                            }
                        }
                        else if (arr == 1) {
                            if (BG.transit)
                            {
                                ranPos = Random.Range(2, 6);
                            }
                            else
                            {
                                ranPos = 2;
                            }
                            ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                            if (ranPos >= 2 && ranPos <= 5)
                            {
                                countVictim--;
                            }

                            if (linePlayer > 0)
                            {
                                ObjController.LoadObstacle(linePlayer - 1, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                if (ranPos >= 2 && ranPos <= 5)
                                {
                                    countVictim--;
                                }
                            }
                            if (linePlayer < 4)
                            {
                                ObjController.LoadObstacle(linePlayer + 1, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                if (ranPos >= 2 && ranPos <= 5)
                                {
                                    countVictim--;
                                }
                            }
                        }
                        else
                        {
                            // The all-lanes layout keeps the original 0 to 8 roll, so only kinds 2
                            // to 5 reduce the quota here. For example, kind 3 across five lanes
                            // takes 5 off.
                            for (int m = 0; m < 5; m++)
                            {
                                ObjController.LoadObstacle(m, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                if (ranPos >= 2 && ranPos <= 5)
                                {
                                    countVictim--;
                                }
                            }
                        }

                        break;
                    // Five victims side by side at the same x, one per lane, with the player's
                    // lane included.
                    case 4:
                        for (int n = 0; n < 5; n++)
                        {
                            ObjController.LoadVictim(n, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                            countVictim--;
                        }

                        break;
                    // count is 2 to 4 and the loop is inclusive, so 3 to 5 victims go into random
                    // lanes, each distanceVictim further ahead. Lanes may repeat, and the player's
                    // lane is not skipped.
                    case 5:
                        int count = Random.Range(2, 5);

                        for (int i = 0; i <= count; i++)
                        {
                            ObjController.LoadVictim(Random.Range(0, 5), KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                            countVictim--;
                            incDistance++;
                        }

                        break;
                    // Five victims in independently random lanes at 0 to 4 times distanceVictim
                    // ahead, one per step.
                    case 6:
                        int victimLane = Random.Range(0, 5);
                        ObjController.LoadVictim(victimLane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        incDistance++;
                        countVictim--;

                        victimLane = Random.Range(0, 5);
                        ObjController.LoadVictim(victimLane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        incDistance++;
                        countVictim--;

                        victimLane = Random.Range(0, 5);
                        ObjController.LoadVictim(victimLane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        incDistance++;
                        countVictim--;

                        victimLane = Random.Range(0, 5);
                        ObjController.LoadVictim(victimLane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        incDistance++;
                        countVictim--;

                        victimLane = Random.Range(0, 5);
                        ObjController.LoadVictim(victimLane, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        countVictim--;

                        break;
                }

                // Layouts can take off more than remains, so the quota is clamped at 0 before the
                // boss check on a later call.
                if (countVictim <= 0) {
                    countVictim = 0;
                }

                obsLoaded = true;
            }
            else if (countVictim > 0 && !KADEK.GetComponent<KadekController>().onRage && waveRoll > 7)
            {
                int idx = Random.Range(0, 7);

                switch (idx)
                {
                    default:
                        // The default layout picks kind 7 or 8 or kind 0 or 1 with equal odds
                        // before the possible swap below.
                        int arr = Random.Range(0, 2);
                        if (arr == 1)
                        {
                            ranPos = Random.Range(7, 9);
                        }
                        else
                        {
                            ranPos = Random.Range(0, 2);
                        }

                        // count_running of 1000 or more may swap the chosen kind for kinds 2 to 4;
                        // the extra chance is count_running % 1000 capped at 3, so the swap odds
                        // run from 7 in 10 up to 10 in 10. For example, 1002 gives addition 2, and
                        // swapRoll from 0 to 8 wins, which is 9 in 10.
                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        // Lanes run from firstLane (1 or 2) up to but not including endLane (3 or
                        // 4). For example, 1 and 4 block lanes 1 to 3, while 2 and 3 block only
                        // lane 2; lanes 0 and 4 always stay open.
                        int firstLane = Random.Range(1, 3);
                        int endLane = Random.Range(3, 5);

                        for (int i = firstLane; i < endLane; i++)
                        {
                            ObjController.LoadObstacle(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                        }
                        
                        break;
                    // Kind 0 or 1, or a swapped kind 2 to 4, is used for the sub-layout picked by
                    // variation below.
                    case 1:
                        ranPos = Random.Range(0, 2);
                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        var variation = Random.Range(3, 4);
                        switch (variation)
                        {
                            // Pairs in lanes 0 and 3 sit at offset 0 and plus 1, pairs in lanes 1
                            // and 4 at offset 0 and minus 1, and lane 2 stays empty.
                            default:
                                ObjController.LoadObstacle(0, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(1, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(1, KADEK.transform.position.x - 1f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(4, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(3, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(4, KADEK.transform.position.x - 1f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(0, KADEK.transform.position.x + 1f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(3, KADEK.transform.position.x + 1f - GM.DM.kadekInitPos.x, ranPos);
                                break;
                            // A rising step through lanes 1, 2 and 3 at 0, 0.8 and 1.8, plus lane
                            // 1 again at 3.5 and lane 3 at minus 2.
                            case 1:
                                ObjController.LoadObstacle(1, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(2, KADEK.transform.position.x + 0.8f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(3, KADEK.transform.position.x + 1.8f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(1, KADEK.transform.position.x + 3.5f - GM.DM.kadekInitPos.x, ranPos);
                                ObjController.LoadObstacle(3, KADEK.transform.position.x - 2f - GM.DM.kadekInitPos.x, ranPos);
                                break;
                            // Lanes 0, 2 and 4 blocked with lanes 1 and 3 open, either level,
                            // spread 6 apart, or with lane 0 at plus 5.7 and lane 4 at plus 2.
                            case 2:
                                int rand = Random.Range(0, 3);
                                if (rand == 0)
                                {
                                    ObjController.LoadObstacle(0, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                    ObjController.LoadObstacle(2, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                    ObjController.LoadObstacle(4, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                }
                                else if (rand == 1)
                                {
                                    ObjController.LoadObstacle(0, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 6f, ranPos);
                                    ObjController.LoadObstacle(2, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                    ObjController.LoadObstacle(4, KADEK.transform.position.x - GM.DM.kadekInitPos.x - 6f, ranPos);
                                }
                                else {
                                    ObjController.LoadObstacle(0, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 5.7f, ranPos);
                                    ObjController.LoadObstacle(2, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                    ObjController.LoadObstacle(4, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 2f, ranPos);
                                }
                                break;
                            // Zigzag between lane ranInit (0 to 3) and the next lane; since
                            // ranInit is at most 3, the modulo never wraps. Offsets are 0,
                            // obsDistance minus 1.5, 2 times obsDistance, 3 times obsDistance
                            // minus 1.5 and 4 times obsDistance; with obsDistance 4 that gives 0,
                            // 2.5, 8, 10.5 and 16.
                            case 3:
                                int count = 0;
                                int ranInit = Random.Range(0, 4);

                                ObjController.LoadObstacle(ranInit, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                count++;
                                ObjController.LoadObstacle((ranInit + 1) % 5, KADEK.transform.position.x - GM.DM.kadekInitPos.x + (count) * GM.DM.obsDistance - 1.5f, ranPos);
                                count++;
                                ObjController.LoadObstacle(ranInit, KADEK.transform.position.x - GM.DM.kadekInitPos.x + (count) * GM.DM.obsDistance, ranPos);
                                count++;
                                ObjController.LoadObstacle((ranInit + 1) % 5, KADEK.transform.position.x - GM.DM.kadekInitPos.x + (count) * GM.DM.obsDistance - 1.5f, ranPos);
                                count++;
                                ObjController.LoadObstacle(ranInit, KADEK.transform.position.x - GM.DM.kadekInitPos.x + (count) * GM.DM.obsDistance, ranPos);
                                
                                break;
                        }
                        break;
                    // This layout starts from kind 7 or 8 before the possible swap.
                    case 2:
                        ranPos = Random.Range(7, 9);

                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        int random = Random.Range(0, 2);
                        // One lane, openLane, is always left open. The second layout staggers the
                        // lanes 3.2 apart, with lane 0 the farthest ahead.
                        int openLane = Random.Range(0, 5);
                        if (random == 0)
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                if (i != openLane)
                                {
                                    ObjController.LoadObstacle(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                if (i != openLane)
                                {
                                    ObjController.LoadObstacle(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x + ((4 - i) * 3.2f), ranPos);
                                }
                            }
                        }
                        break;
                    // During transit the base kind is 6, otherwise 0 or 1. It can still be swapped
                    // to 2 to 4 by count_running below.
                    case 3:
                        if (BG.transit)
                        {
                            ranPos = 6;
                        }
                        else
                        {
                            ranPos = Random.Range(0, 2);
                        }

                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        random = Random.Range(0, 2);
                        // Full rows across all five lanes, 1 to 3 of them, spaced 6.4 apart.
                        if (random == 0)
                        {
                            int count = Random.Range(1, 4);
                            for (int i = 0; i < count; i++)
                            {
                                for (int j = 0; j < 5; j++)
                                {
                                    ObjController.LoadObstacle(j, KADEK.transform.position.x - GM.DM.kadekInitPos.x + i * 6.4f, ranPos);
                                }
                            }
                        }
                        else
                        {
                            // A diagonal of 3 to 5 obstacles from lane 1, 2 or 3, stepping one
                            // lane and one distanceVictim per obstacle and wrapping from lane 4 to
                            // lane 0. For example, lane 3 with count 4 fills lanes 3, 4, 0 and 1.
                            int count = Random.Range(3, 6);
                            incDistance = 0;
                            int line = Random.Range(1, 4);
                            for (int i = 0; i < count; i++)
                            {
                                ObjController.LoadObstacle(line, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim, ranPos);
                                incDistance++;
                                line++;
                                if (line > 4) { line = 0; }
                            }
                        }
                        break;
                    // During transit the base kind is 6 to 8 or 0 to 1 with equal odds, otherwise
                    // 0 or 1.
                    case 4:
                        if (BG.transit)
                        {
                            random = Random.Range(0, 2);
                            if (random == 0)
                            {
                                ranPos = Random.Range(6, 9);
                            }
                            else
                            {
                                ranPos = Random.Range(0, 2);
                            }
                        }
                        else
                        {
                            ranPos = Random.Range(0, 2);
                        }

                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        // Checkerboard: lanes 0, 2 and 4 are blocked at offsets 0 and 2 times
                        // distanceVictim, and lanes 1 and 3 at 1 times distanceVictim, since i
                        // plus 1 is skipped for i equal to 1.
                        for (int i = 0; i < 3; i++)
                        {
                            ObjController.LoadObstacle(i * 2, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                            if (i != 1)
                            {
                                ObjController.LoadObstacle(i + 1, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 1 * GM.DM.distanceVictim, ranPos);
                            }
                            ObjController.LoadObstacle(i * 2, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 2 * GM.DM.distanceVictim, ranPos);
                        }

                        break;
                    case 5:
                        if (BG.transit)
                        {
                            random = Random.Range(0, 2);
                            if (random == 0)
                            {
                                ranPos = Random.Range(6, 9);
                            }
                            else
                            {
                                ranPos = Random.Range(0, 2);
                            }
                        }
                        else
                        {
                            ranPos = Random.Range(0, 2);
                        }

                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        // A chevron around the player: the player's lane at offset 0 and each
                        // existing neighbour lane one distanceVictim further ahead.
                        ObjController.LoadObstacle(linePlayer, KADEK.transform.position.x - GM.DM.kadekInitPos.x, ranPos);
                        if (linePlayer + 1 <= 4)
                        {
                            ObjController.LoadObstacle(linePlayer + 1, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 1 * GM.DM.distanceVictim, ranPos);
                        }
                        if (linePlayer - 1 >= 0)
                        {
                            ObjController.LoadObstacle(linePlayer - 1, KADEK.transform.position.x - GM.DM.kadekInitPos.x + 1 * GM.DM.distanceVictim, ranPos);
                        }
                        break;
                    case 6:
                        if (BG.transit)
                        {
                            random = Random.Range(0, 2);
                            if (random == 0)
                            {
                                ranPos = Random.Range(6, 9);
                            }
                            else
                            {
                                ranPos = Random.Range(0, 2);
                            }
                        }
                        else
                        {
                            ranPos = Random.Range(0, 2);
                        }
                        
                        if (GM.DM.count_running >= 1000)
                        {
                            int swapRoll = Random.Range(0, 10);
                            long addition = GM.DM.count_running % 1000;
                            if (addition > 3)
                            {
                                addition = 3;
                            }

                            if (swapRoll <= (6 + addition))
                            {
                                ranPos = Random.Range(2, 5);
                            }
                        }

                        // All five lanes blocked on a diagonal, lane 0 farthest at 12.8 and lane 4
                        // at 0, with no lane left fully open.
                        for (int i = 0; i < 5; i++)
                        {
                            ObjController.LoadObstacle(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x + ((4 - i) * 3.2f), ranPos);
                        }
                            break;
                }

                if (countVictim <= 0)
                {
                    countVictim = 0;
                }

                obsLoaded = true;
            }
            else if (KADEK.GetComponent<KadekController>().onRage)
            {
                for (int i = 0; i < 5; i++)
                {
                    int willLoadObstacle = Random.Range(0, 9);
                    if (willLoadObstacle < 7)
                    {
                        ObjController.LoadVictim(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x + incDistance * GM.DM.distanceVictim);
                        countVictim--;
                    }
                    else
                    {
                        int idx = Random.Range(0, 9);

                        ObjController.LoadObstacle(i, KADEK.transform.position.x - GM.DM.kadekInitPos.x, idx);
                    }

                    incDistance++;
                }

                if (countVictim <= 0)
                {
                    countVictim = 0;
                }

                obsLoaded = true;
            }
        }
    }

    /// <summary>
    /// Keeps the streets scrolling during a boss shake, moves the camera to a random point inside
    /// the InitShake bounds, and ends the shake after longShake seconds.
    /// </summary>
    public void ShakeAllObjects()
    {
        // During a boss, Update skips MoveAllObjects while shaking (except at rage level 2), so
        // the streets are moved here to keep the background scrolling.
        if (GetComponent<BossController>().bossLoaded && BG.listStreet.Count > 0)
        {
            for (int i = 0; i < BG.listStreet.Count; i++)
            {
                BG.listStreet[i].transform.Translate(-globalSpeed * Time.deltaTime, 0f, 0f);
            }   
        }

        if (shake)
        {
            timeShake = timeShake + Time.deltaTime;

            // A new random point is picked each frame. x ranges only from the rest position to
            // rest plus xMax, so the camera jitters to the right of its rest position and never
            // left of it.
            float x = Random.Range(xMinShake, xMaxShake);
            float y = Random.Range(yMinShake, yMaxShake);

            mainCamera.transform.position = new Vector3(x, y, mainCamera.transform.position.z);

            if (timeShake >= longShake)
            {
                timeShake = 0f;
                shake = false;
                mainCamera.transform.position = posCamera;

                // A shake that ends with the boss at zero health clears bossLoaded, which lets
                // distance counting and spawning resume in Update.
                if (GetComponent<BossController>().bossLoaded && GetComponent<BossController>().health <= 0)
                {
                    GetComponent<BossController>().bossLoaded = false;
                }
            }
        }
    }

    /// <summary>
    /// Captures the camera's current position as the rest point and sets the jitter bounds around
    /// it. With the defaults, x goes from rest x to rest x plus 1 and y from rest y minus 0.3 to
    /// rest y plus 0.3, for 1 second.
    /// </summary>
    public void InitShake(float xMax = 1f, float yMin = -0.3f, float yMax = 0.3f, float longTime = 1f)
    {
        posCamera = mainCamera.transform.position;

        xMaxShake = posCamera.x + xMax;
        xMinShake = posCamera.x;
        yMaxShake = posCamera.y + yMax;
        yMinShake = posCamera.y + yMin;

        longShake = longTime;
        shake = true;
    }

    /// <summary>
    /// Ends a shake early and returns the camera to the position captured by the last InitShake.
    /// </summary>
    public void StopShake()
    {
        timeShake = 0f;
        shake = false;
        mainCamera.transform.position = posCamera;
    }

    /// <summary>
    /// While the player is raging, the alert's visibility is left as it is, for both show and hide
    /// requests.
    /// </summary>
    public void SetAlertKadek(bool show = true)
    {
        if (!KADEK.GetComponent<KadekController>().onRage)
        {
            alert.SetActive(show);
        }
    }

    /// <summary>
    /// Sets the bought rage level with a full bar and applies it at once if already raging. It then
    /// unpauses the game, clears GM.buy_rage and destroys any open ConfirmationPop clone; an lv
    /// other than 1 or 2 only does this last part.
    /// </summary>
    public void ConfirmBuyRage(int lv = 1)
    {
        if (lv == 1)
        {
            KADEK.GetComponent<KadekController>().rageLevel = 1;
            KADEK.GetComponent<KadekController>().ragePoint = 100f;
            KADEK.GetComponent<KadekController>().UpdateRageBar();

            // During the first tutorial, rage level 1 is granted through updateCoin(0), and
            // RageTutor1 is stored so the tutorial does not show on later runs.
            if (testOnce)
            {
                testRage1.SetActive(false);
                testOnce = false;
                SC.updateCoin(0);
                PlayerPrefs.SetInt("RageTutor1", 1);
            }
            else if (!GM.cheatRage)
            {
                SC.updateCoin(GM.DM.priceRage1);
            }
            

            if (KADEK.GetComponent<KadekController>().onRage)
            {
                KADEK.GetComponent<KadekController>().GoRage(1);
            }
        }
        else if (lv == 2)
        {
            KADEK.GetComponent<KadekController>().rageLevel = 2;
            KADEK.GetComponent<KadekController>().ragePoint = 100f;

            // During the second tutorial, level 2 is granted through updateCoin(0), and RageTutor2
            // is stored.
            if (testOnce2)
            {
                testRage.SetActive(false);
                testOnce2 = false;
                SC.updateCoin(0);
                PlayerPrefs.SetInt("RageTutor2", 1);
            }
            else
            {
                // Outside the tutorial, priceRage2 is passed to SC.updateCoin unless cheatRage is
                // set, and the achievement unlock is called in both cases.
                if (!GM.cheatRage)
                {
                    SC.updateCoin(GM.DM.priceRage2);
                }
                GM.DoAchievementUnlock(GameManager.Achievement.achievement_unleash_the_beast);
            }

            KADEK.GetComponent<KadekController>().UpdateRageBar();

            if (KADEK.GetComponent<KadekController>().onRage)
            {
                KADEK.GetComponent<KadekController>().GoRage(2);
            }
        }

        // Unpausing here lets Update resume after a tutorial popup or purchase confirmation paused
        // the game.
        GM.pauseGame = false;
        GM.buy_rage = 0;
        // The popup is found by its clone name, so only a ConfirmationPop created by instantiation
        // is destroyed here.
        if (GameObject.Find("ConfirmationPop(Clone)") != null)
        {
            Destroy(GameObject.Find("ConfirmationPop(Clone)"));
        }
    }
}

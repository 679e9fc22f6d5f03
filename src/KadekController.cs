/*
 * Drives the player character in a five-lane runner through a per-frame state machine. Init looks
 * up the scene objects and sets the stats, and Update then branches on stateKadek each frame. A
 * tap in IDLE or DODGE goes to ProcessInputPlayer, which either rolls to a free neighbouring lane
 * or calls StartSlash. StartSlash picks a target and an aim point, and the SLASH and RAGE branches
 * move toward that point until within slash distance, then kill the target or hit the boss. Rage
 * fills through kills, GoRage enters RAGE and StopRage restores the normal collider, speed and
 * face. Init is expected to run before Update, since Update reads BC, RedOverlay and other fields
 * that only Init assigns.
 */
using UnityEngine;
using System.Runtime;
using System.Runtime.CompilerServices;

public class KadekController : MonoBehaviour {

	/// <summary>
	/// ChangeAnimation uses each value as an index into nameOfAnimationKadek and
	/// setupSpeedAnimation. Run has the same value as Walk, so it plays the walk clip and anim then
	/// reads as Walk.
	/// </summary>
	public enum KadekAnimationName{
		Walk		= 0,
		Idle 		= 1,
		RunSlow		= 2,
		RunFast		= 3,
		Dash		= 4,
		Slash		= 5,
		Rage1		= 6,
		Rage2		= 7,
		Roll		= 8,
		Jump		= 9,
		Pull		= 10,
		Push		= 11,
		Stumble		= 12,
		Die			= 13,
		GetUp       = 14,
        NEWSLASH = 15,
		Run			= Walk,
	}
	
	/// <summary>
	/// Update's switch runs the branch for this state every frame. NORMAL has the same value as
	/// IDLE. STUMBLE and HIT only clear combo in Update, and BANG lasts one frame before returning
	/// to IDLE.
	/// </summary>
	public enum KadekState{
		IDLE		= 0,
		SLASH		= 1,
		STUMBLE		= 2,
		HIT			= 3, 
		RAGE		= 4,
		DODGE 		= 5,
		DIE			= 6,
		BANG		= 7,
		ENDSTAGE    = 8,
		NORMAL		= IDLE,
	}
	
	public GameManager GM;
	private ObjectController OC;
	private BossController BC;
	
	//SLASH
    private Animator animator;
    /// <summary>
    /// Animator state names from GM.DM, indexed by KadekAnimationName value. ChangeAnimation reads
    /// up to index 15 (NEWSLASH), so the array needs at least 16 entries.
    /// </summary>
    private string[] nameOfAnimationKadek;
    private float speedAnimation;
    /// <summary>
    /// Playback speeds from GM.DM, parallel to nameOfAnimationKadek. ChangeAnimation reads indexes
    /// 0 to 14 and sets NEWSLASH's speed to 0 directly.
    /// </summary>
    private float[] setupSpeedAnimation;
	/// <summary>
	/// True while Kadek is dashing toward targetObject. StartSlash does nothing while it is set. It
	/// is cleared on arrival, by GoRage and by StopRage, and RAGE will not end while it is true.
	/// </summary>
	public bool startSlash;
    private Vector3 endPosKadek;
    private GameObject targetObject;
	
	//SLASH COMBO
	public bool 	combo;
	private float 	comboTimer;
	/// <summary>
	/// Its parity picks the start frame of chained Slash animations in ChangeAnimation.
	/// </summary>
	private int 	hitCount;
	public int 		comboCount;
	/// <summary>
	/// The collider is resized three ways: small for normal running (Init and StopRage), larger for
	/// rage 1 and largest for rage 2 (GoRage).
	/// </summary>
	private BoxCollider2D bc;

    //RAGE
    private float timerShadow;
    /// <summary>
    /// Shared timer. It spaces white flashes with doBlitz, and in the DIE branch it also times the
    /// 0.25 s GetUp delay before revival.
    /// </summary>
    private float delayBlitz;
    private bool doBlitz;

	//STATUS
	public int currentLine;
    public int rageLevel;
    /// <summary>
    /// On a 0 to 100 scale. Reaching 100 outside rage calls GoRage. During rage the RAGE branch
    /// recomputes it from timerRage, so the bar drains.
    /// </summary>
    public float ragePoint;
    public float timerRage;
    public bool onRage;
    /// <summary>
    /// KadekHit clamps it to 0 to 100. The health bar's x scale is health/100*6.
    /// </summary>
    public float health;

	//GUI
	private GameObject healthBar;
	private GameObject rageBar;
    /// <summary>
    /// Throttles rage-1 boss hits to at most one every 0.2 s.
    /// </summary>
    private float delayHitRageBos;
    /// <summary>
    /// Percent chance of a power-up drop, starting at GM.DM.chanceSpawnPU. A drop resets it to 5,
    /// and each miss adds 1 until it is capped again at the DataManager value.
    /// </summary>
    private float chanceSpawnPU;
    private GameObject KadekFace;
    /// <summary>
    /// While true, taps are ignored in the IDLE and DODGE branches.
    /// </summary>
    public bool buttonClick;
    public bool inited;
    private GameObject RedOverlay;
    private float countOverlay;
    /// <summary>
    /// Enables power-up drops. KadekHit sets it at health 45 or below and clears it at 85 or above,
    /// and keeps its value in between.
    /// </summary>
    private bool onPu;
    /// <summary>
    /// Counts taps made while running with nothing queued. Because the check is &gt; 3, the fourth
    /// such tap stumbles. It is reset only by a processed tap, a boss-targeted slash or revival, so
    /// every empty tap after the fourth stumbles again.
    /// </summary>
    public float countStumble;
    //debug
    public KadekAnimationName anim;
    public KadekState stateKadek;
    private GameObject dailyKill;
    /// <summary>
    /// Spot the ENDSTAGE branch walks Kadek to; in the second phase it also runs 13.5 units past
    /// this spot.
    /// </summary>
    public Vector3 transPos;
    /// <summary>
    /// False while walking to transPos. It becomes true once the end panel has been shown, which
    /// switches ENDSTAGE to its second phase.
    /// </summary>
    private bool goNext;
    public bool resumeMap;
    public bool nextMap;
    public bool costumeSelect;
    private Sprite sprFace;
    /// <summary>
    /// Point the dash moves toward, set by StartSlash; only x and y are used.
    /// </summary>
    private Vector2 aimPoint;
    public int countKillRage;
    /// <summary>
    /// Start position of the NEWSLASH frame. Each NEWSLASH call adds 0.25 to it, and nothing in
    /// this class resets it.
    /// </summary>
    private float animCount;
    /// <summary>
    /// Flips on every rage slash so SpawnSlashRage alternates between its two sprites.
    /// </summary>
    private bool flipRageSlash;

	void Start () {
	
	}

	/// <summary>
	/// Default arguments give full health, empty rage and no combo. A carried-over tmp_combo above
	/// 0 also re-enables combo so the count is not wiped on the next Update. The scene objects are
	/// found by name or by hierarchy path.
	/// </summary>
	public void Init(float hp = 100, float rp = 0, int tmp_combo = 0){
        countStumble = 0;
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		GameObject dOC = GameObject.Find("Controller");
		OC = dOC.GetComponent<ObjectController>();
		BC = dOC.GetComponent<BossController>();
		// RedOverlay and dailyKill are found and then hidden at once. Later code only toggles
		// these stored references.
		RedOverlay = GameObject.Find("RedEffect");
		RedOverlay.SetActive(false);
		healthBar	 = GameObject.Find("Main Camera/UI_Menu/Health_Bar");
		rageBar		 = GameObject.Find("Main Camera/UI_Menu/Rage_Bar");
        dailyKill = GameObject.Find("Main Camera/DailyKillPop");
        dailyKill.SetActive(false);
        //SLASH
        nameOfAnimationKadek = GM.DM.KadekAnimations;
		setupSpeedAnimation	 = GM.DM.KadekSpeedAnimations;
        animator 		= GetComponent<Animator>(); 
		stateKadek 		= KadekState.IDLE;
		// Kadek starts in the middle lane, 2 of 0 to 4.
		currentLine 	= 2;
		startSlash 		= false;
		combo			= false;
		hitCount		= 0;
		comboTimer		= 0f;
        rageLevel = 1;
		bc = GetComponent<BoxCollider2D> ();
		// Normal-running collider. StopRage restores exactly these values after rage.
		bc.offset = new Vector2 (-0.08f,0.01f);
		bc.size = new Vector2 (0.16f, 0.05f);
        chanceSpawnPU = GM.DM.chanceSpawnPU;
        KadekFace = GameObject.Find("Main Camera/UI_Menu/Menu_KadekFace");
        // Caches the face sprite shown at start, so StopRage can put it back after GoRage swaps in
        // a rage face.
        sprFace = KadekFace.GetComponent<SpriteRenderer>().sprite;
        health = hp;
        ragePoint = rp;
        comboCount = tmp_combo;
        if (comboCount > 0)
        {
            combo = true;
        }
        // Refreshes both bars so they show the hp and rp passed in, not earlier values.
        UpdateHealthBar();
		UpdateRageBar();
        inited = true;
    }

    /// <summary>
    /// The daily kill popup is shown only when the local Social user is signed in; otherwise
    /// nothing happens.
    /// </summary>
    public void ShowDailyKill()
    {
        if (Social.localUser.authenticated)
        {
            dailyKill.SetActive(true);
            dailyKill.GetComponent<DailyKillPop>().Init();
        }
    }

	private void UpdateHealthBar(){
		// Maps health 0 to 100 onto an x scale of 0 to 6. For example, health 45 gives 45/100*6 =
		// 2.7.
		healthBar.transform.localScale = new Vector3(health/100*6, 6, 1);
	}

	/// <summary>
	/// Positive damage is reduced by OC.healthMultiplier tenths. For example, damage 20 with
	/// multiplier 3 costs 20 - 6 = 14. Negative damage heals by its full amount, as the -15 from a
	/// power-up drop does. With cheatHealthActive the whole method does nothing, including the bar
	/// update.
	/// </summary>
	public void KadekHit(float damage){
        if (!GM.cheatHealthActive)
        {
            if (damage > 0)
            {
                health -= damage - (damage * OC.healthMultiplier * 0.1f);
            }
            else
            {
                health -= damage;
            }
            // Hysteresis: drops switch on at 45 or below and off at 85 or above, so they stay on
            // while health climbs from 46 to 84.
            if (health <= 45)
            {
                onPu = true;
            }
            else if (health >= 85)
            {
                onPu = false;
            }
            // At zero health the value is clamped, the GO component is enabled and the DIE branch
            // takes over on the next Update.
            if (health <= 0)
            {
                health = 0;
                OC.GO.enabled = true;
                stateKadek = KadekState.DIE;
            }
            // Healing cannot push health past 100.
            if (health >= 100)
            {
                health = 100;
            }
            // The red flash is shown only on damage, and Update hides it after 0.1 s.
            if (damage > 0)
            {
                RedOverlay.SetActive(true);
                countOverlay = 0;
            }
            UpdateHealthBar();
        }
	}

	public void UpdateRageBar(){
        // Same mapping as the health bar: ragePoint 100 gives an x scale of 6.
        rageBar.transform.localScale = new Vector3(ragePoint / 100 * 6, 6, 1);
	}

	void Update () 
	{
        // When the game is paused, nothing here runs, so all timers and movement freeze.
        if (!GM.pauseGame)
        {
            if (RedOverlay.activeSelf)
            {
                countOverlay += Time.deltaTime;
                if (countOverlay >= 0.1f)
                {
                    RedOverlay.SetActive(false);
                    countOverlay = 0;
                }
            }
            if (combo)
            {
                comboTimer += Time.deltaTime;
            }
            else
            {
                comboCount = 0;
            }
            // Outside rage, the flash cooldown only advances while a boss is loaded. The RAGE
            // branch advances it by itself.
            if (BC.bossLoaded && doBlitz)
            {
                delayBlitz += Time.deltaTime;
                if (delayBlitz > GM.DM.delayBlitzEffect)
                {
                    delayBlitz = 0f;
                    doBlitz = false;
                }
            }
            switch (stateKadek)
            {
                // Two phases. Until goNext is set, rage is ended and Kadek walks to transPos, then
                // the end panel is shown once. After that, the buttons are chosen and the player's
                // choice is acted on.
                case KadekState.ENDSTAGE:
                    if (!goNext)
                    {
                        // Rage is ended first, and the walk starts on the next frame. StopRage
                        // leaves stateKadek at ENDSTAGE, so this branch keeps running.
                        if (onRage)
                        {
                            StopRage();
                            onRage = false;
                        }
                        else
                        {
                            // Moves at 5 units per second toward transPos at the character z, and
                            // counts as arrived within 0.1.
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transPos.x, transPos.y, GM.DM.zCharacter), 5 * Time.deltaTime);
                            if (Vector3.Distance(transform.position, new Vector3(transPos.x, transPos.y, GM.DM.zCharacter)) < 0.1f)
                            {
                                // The panel opens with all four buttons hidden. The st_clear pop
                                // grows toward scale 6, which the second phase waits for.
                                OC.endStageObj.SetActive(true);
                                OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(false);
                                OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(false);
                                OC.endStageObj.transform.FindChild("btn_resume").gameObject.SetActive(false);
                                OC.endStageObj.transform.FindChild("btn_costume").gameObject.SetActive(false);
                                OC.endStageObj.transform.FindChild("st_clear").GetComponent<PopObject>().Init(false, 6, 20.0f, 0.05f);
                                GameObject.Find("Main Camera/UI_Menu").SetActive(false);
                                GameObject.Find("Main Camera/UI_Score").transform.localPosition = new Vector3(-1.85f, 0f, 0f);
                                goNext = true;
                                // The event leaderboard post is made only when the country is
                                // "indonesia", compared without regard to case.
                                if (GM.country.ToLower() == "indonesia")
                                {
                                    GameObject.Find("GameManager").GetComponent<GameManager>().PostEventLeaderBoard(OC.SC.newScoreGO, GM.DM.bill);
                                }
                                // The costume button is offered only when costumeWear is 0.
                                if (OC.costumeWear == 0)
                                {
                                    OC.endStageObj.transform.FindChild("btn_costume").gameObject.SetActive(true);
                                }

                                // Only a new best for this map is stored and saved. After saving,
                                // the posted total is the sum of the "ScoreMap"+i PlayerPrefs
                                // strings for every map, with a missing key read as 0.
                                if (OC.SC.newScoreGO > GM.DM.mapStat.score[(int)GM.DM.map])
                                {
                                    GM.DM.mapStat.score[(int)GM.DM.map] = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
                                    long mapScoreTotal = 0;
                                    for(int i = 0; i < GM.DM.mapStat.name.Length; i++)
                                    {
                                        mapScoreTotal += GM.DM.mapStat.score[i];
                                    }
                                    GM.SaveLocalDataMap();
                                    GM.SaveDataAchievement();
                                    long sumScore = 0;
                                    for (int i = 0; i < GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score.Length; i++)
                                    {
                                        sumScore += System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap" + i, "0"));
                                    }
                                    GameObject.Find("GameManager").GetComponent<GameManager>().PostToLeaderBoard(sumScore);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Runs each frame once the pop has reached scale 6 and the player has not
                        // yet picked next or resume.
                        if (OC.endStageObj.transform.FindChild("st_clear").gameObject.transform.localScale.x >= 6 && !nextMap && !resumeMap)
                        {
                            long totalSkor = 0;
                            //memasukkan skor kedalam array
                            if (GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO > GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[(int)GM.DM.map])
                            {
                                GM.DM.mapStat.score[(int)GM.DM.map] = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
                            }
                            // Sums the best scores of the first six maps to test the next map's
                            // unlock.
                            for (int i = 0; i < 6; i++)
                            {
                                totalSkor += GM.DM.mapStat.score[i];
                            }

                            // The next map is offered through btn_next if the total reaches the
                            // next map's scoreReq or it is already unlocked; otherwise btn_next2
                            // is shown. For example, ARAB checks index 2. RUSSIA shows neither
                            // button.
                            switch (GM.DM.map)
                            {
                                case DataManager.MapName.INDONESIA:
                                    // On INDONESIA the costume button is hidden again in this
                                    // phase.
                                    OC.endStageObj.transform.FindChild("btn_costume").gameObject.SetActive(false);
                                    if (totalSkor >= GM.DM.mapStat.scoreReq[1] || GM.DM.mapStat.locked[1] == false)
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(true);
                                    }
                                    break;
                                case DataManager.MapName.ARAB:
                                    if (totalSkor >= GM.DM.mapStat.scoreReq[2] || GM.DM.mapStat.locked[2] == false)
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(true);
                                    }
                                    break;
                                case DataManager.MapName.AMERICA:
                                    if (totalSkor >= GM.DM.mapStat.scoreReq[3] || GM.DM.mapStat.locked[3] == false)
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(true);
                                    }
                                    break;
                                case DataManager.MapName.BRAZIL:
                                    if (totalSkor >= GM.DM.mapStat.scoreReq[4] || GM.DM.mapStat.locked[4] == false)
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(true);
                                    }
                                    break;
                                case DataManager.MapName.JAPAN:
                                    if (totalSkor >= GM.DM.mapStat.scoreReq[5] || GM.DM.mapStat.locked[5] == false)
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(true);
                                    }
                                    break;
                                case DataManager.MapName.RUSSIA:
                                    OC.endStageObj.transform.FindChild("btn_next").gameObject.SetActive(false);
                                    OC.endStageObj.transform.FindChild("btn_next2").gameObject.SetActive(false);
                                    break;
                            }
                            OC.endStageObj.transform.FindChild("btn_resume").gameObject.SetActive(true);
                        }
                        // After next or resume is chosen, the world stops and Kadek runs 13.5
                        // units right at 10 per second. BlackScreenClose is called on every frame
                        // he stays within 0.1 of that point.
                        if (nextMap || resumeMap)
                        {
                            OC.globalSpeed = 0f;
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transPos.x + 13.5f, transPos.y, GM.DM.zCharacter), 10 * Time.deltaTime);
                            if (Vector3.Distance(transform.position, new Vector3(transPos.x + 13.5f, transPos.y, GM.DM.zCharacter)) < 0.1f)
                            {
                                GameObject.Find("Main Camera").GetComponent<CameraSmooth>().BlackScreenClose();
                            }
                        }
                        else if (costumeSelect)
                        {
                            // The active btn_costume works as a once-only guard: it is hidden as
                            // the costume popup is created under the main camera.
                            if (OC.endStageObj.transform.FindChild("btn_costume").gameObject.activeSelf)
                            {
                                OC.endStageObj.transform.FindChild("btn_costume").gameObject.SetActive(false);
                                GameObject mPopUp = (GameObject)Instantiate(GM.AM.PopCostumeSelect, Vector3.zero, Quaternion.identity);
                                mPopUp.name = "PopUpCostume";
                                mPopUp.transform.parent = GameObject.Find("Main Camera").transform;

                                mPopUp.transform.localPosition = new Vector3(5.7f, 1.34f, 0.4f);
                                costumeSelect = false;
                            }
                        }
                        // A CloneKadek object, if present, follows Kadek's position.
                        if (GameObject.Find("CloneKadek") != null)
                        {
                            GameObject.Find("CloneKadek").transform.position = transform.gameObject.transform.position;
                        }
                    }
                    break;
                case KadekState.STUMBLE:
                    // Rage can still start while stumbling.
                    if (ragePoint >= 100 && !onRage)
                    {
                        GoRage(rageLevel);
                    }
                    combo = false;
                    break;
                case KadekState.BANG:
                    // One-frame state: it clears combo and the alert, then returns to IDLE.
                    combo = false;
                    OC.SetAlertKadek(false);
                    stateKadek = KadekState.IDLE;
                    break;
                case KadekState.IDLE:
                    // A full rage bar takes priority; it triggers here before any tap is handled.
                    if (ragePoint >= 100 && !onRage)
                    {
                        GoRage(rageLevel);
                    }
                    //Stumbling
                    if (!buttonClick)
                    {
                        // Without a boss, a tap with nothing queued while walking or running
                        // counts toward a stumble. On the fourth, Kadek stumbles and the world
                        // slows to a quarter of speedAll. A tap with an object queued resets the
                        // count and is processed, unless Kadek is already stumbling.
                        if (!BC.bossLoaded)
                        {
                            if (Input.GetMouseButtonDown(0) && !onRage)
                            {
                                if (OC.objectInCommand.Count == 0)
                                {
                                    if (anim == KadekAnimationName.Walk || anim == KadekAnimationName.RunSlow || anim == KadekAnimationName.RunFast)
                                    {
                                        countStumble += 1;
                                        if (countStumble > 3)
                                        {
                                            OC.SetAlertKadek(false);
                                            GetComponent<Stumble>().Init(0.6f);
                                            OC.globalSpeed = GM.DM.speedAll / 4;
                                        }
                                    }
                                }
                                if (OC.objectInCommand.Count > 0 && anim != KadekAnimationName.Stumble)
                                {
                                    countStumble = 0;
                                    ProcessInputPlayer();
                                }
                            }
                        }
                        else
                        {
                            // With a boss loaded, the same rules apply, and a targeted boss also
                            // draws a slash. On JAPAN the stumble is skipped while OC.alert is
                            // shown, and a stumble also calls BC.ShootBossHit.
                            if (Input.GetMouseButtonDown(0) && !onRage)
                            {
                                if (OC.objectInCommand.Count == 0 && !BC.bossTargeted)
                                {
                                    if (anim == KadekAnimationName.Walk || anim == KadekAnimationName.RunSlow || anim == KadekAnimationName.RunFast)
                                    {
                                        countStumble += 1;
                                        if (countStumble > 3)
                                        {
                                            if (GM.DM.map != DataManager.MapName.JAPAN || (GM.DM.map == DataManager.MapName.JAPAN && !OC.alert.activeSelf))
                                            {
                                                GetComponent<Stumble>().Init(0.6f);
                                                OC.globalSpeed = GM.DM.speedAll / 4;
                                                BC.ShootBossHit();
                                            }
                                        }

                                    }
                                }
                                else if (OC.objectInCommand.Count > 0 && anim != KadekAnimationName.Stumble)
                                {
                                    ProcessInputPlayer();
                                    countStumble = 0;
                                }
                                else if (BC.bossTargeted)
                                {
                                    countStumble = 0;
                                    StartSlash();
                                }
                            }
                        }
                    }
                    break;
                case KadekState.DODGE:
                    // A tap can break a roll only when the first queued object is a Victim; the
                    // roll is stopped and the tap is processed.
                    if (!buttonClick && Input.GetMouseButtonDown(0) && !onRage && OC.objectInCommand.Count > 0 && OC.objectInCommand[0].GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                    {
                        GetComponent<Roll>().StopRoll();
                        ProcessInputPlayer();
                    }
                    break;
                case KadekState.HIT:
                    combo = false;
                    break;
                case KadekState.SLASH:
                    // Dash toward aimPoint at kadekMoveSpeed, keeping z. The hit resolves once
                    // within kadekSlashDistance in x and y.
                    if (startSlash)
                    {
                        //Gerak Kadek
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(aimPoint.x, aimPoint.y, transform.position.z), GM.DM.kadekMoveSpeed * Time.deltaTime);
                        if (targetObject != null)
                        {
                            //CEK Jarak dan Kadek
                            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(aimPoint.x, aimPoint.y)) <= GM.DM.kadekSlashDistance)
                            {
                                // Treated as an object kill when there is no boss, or when the
                                // first queued object is not named "Rocket". Otherwise the dash
                                // counts as a boss hit.
                                if (!BC.bossLoaded || (OC.objectInCommand.Count > 0 && OC.objectInCommand[0].name != "Rocket"))
                                {
                                    if (targetObject.GetComponent<ObjectScript>() != null)
                                    {
                                        targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.DIE;
                                    }
                                    startSlash = false;
                                    // Snaps Kadek onto the target's lane, which StartSlash copied
                                    // into currentLine.
                                    ChangeLine(currentLine);
                                    // Only Victim kills add rage; obstacles slashed here do not, nor
                                    // the boss when something was queued during the dash to it.
                                    if (targetObject.GetComponent<ObjectScript>() != null && targetObject.GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                                    {
                                        // Gain is inc plus inc times rageMultiplier tenths. For
                                        // example, inc 10 and multiplier 2 give 10 + 2 = 12.
                                        ragePoint += GM.DM.kadekRageIncPoint + GM.DM.kadekRageIncPoint * OC.rageMultiplier * 0.1f;
                                    }

                                    UpdateRageBar();

                                    // A full bar sends Kadek straight into rage instead of the
                                    // slash-and-run follow-up.
                                    if (ragePoint >= 100 && !onRage)
                                    {
                                        GoRage(rageLevel);
                                    }
                                    else if (!onRage)
                                    {
                                        GetComponent<Slash>().Init(KadekAnimationName.RunFast, GM.DM.kadekSlashTime, false);
                                        stateKadek = KadekState.IDLE;
                                    }
                                    GM.playSFX(gameObject, GameManager.NameAudio.Hack, false, 0.7f);
                                    //Powerup
                                    if (onPu)
                                    {
                                        if (targetObject.GetComponent<ObjectScript>() != null && targetObject.GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                                        {
                                            if (Random.Range(0, 100) < chanceSpawnPU)
                                            {
                                                GameObject spawnedPU;
                                                int rand = Random.Range(0, 3);
                                                spawnedPU = (GameObject)Instantiate(GM.AM.PU, new Vector3(transform.position.x - 0.3f, transform.position.y + 1, transform.position.z), Quaternion.identity);
                                                spawnedPU.GetComponent<SpriteRenderer>().sprite = GM.AM.PowerUp[rand];
                                                spawnedPU.GetComponent<PowerUp>().Init(gameObject, 0);
                                                spawnedPU.name = "PowerUP";
                                                KadekHit(-15f);
                                                chanceSpawnPU = 5;
                                            }
                                            else
                                            {
                                                chanceSpawnPU += 1f;
                                                if (chanceSpawnPU >= GM.DM.chanceSpawnPU)
                                                {
                                                    chanceSpawnPU = GM.DM.chanceSpawnPU;
                                                }
                                            }
                                        }
                                    }
                                }
                                //Boss
                                else
                                {
                                    // The boss path always adds rage and flashes the screen, with
                                    // no Victim check.
                                    startSlash = false;
                                    GM.playSFX(gameObject, GameManager.NameAudio.Hack, false, 0.7f);
                                    ChangeLine(currentLine);
                                    ragePoint += GM.DM.kadekRageIncPoint + GM.DM.kadekRageIncPoint * OC.rageMultiplier * 0.1f;
                                    UpdateRageBar();
                                    CreateBlitzEffect();
                                    if (ragePoint >= 100 && !onRage)
                                    {
                                        GoRage(rageLevel);
                                    }
                                    else if (!onRage)
                                    {
                                        // The boss takes the hit only while its health is above 0,
                                        // but the state returns to IDLE either way.
                                        if (BC.health > 0)
                                        {
                                            GetComponent<Slash>().Init(KadekAnimationName.RunFast, GM.DM.kadekSlashTime, true);
                                            BC.BossHit();
                                        }
                                        stateKadek = KadekState.IDLE;
                                    }

                                }
                            }
                        }
                    }
                    break;
                case KadekState.DIE:
                    // Without revival, the first frame plays Die, stops every running action and
                    // slows the world to 0.5. When the clip's normalizedTime passes 1 and GO is
                    // not yet inited, the game pauses and the game-over screen is initialised
                    // once.
                    if (!OC.GO.reinkar)
                    {
                        if (anim != KadekAnimationName.Die)
                        {
                            ChangeAnimation(KadekAnimationName.Die);
                            if (GetComponent<BlinkingObject>().inited)
                            {
                                GetComponent<BlinkingObject>().Stop();
                            }
                            if (GetComponent<Roll>().boolChecking)
                            {
                                GetComponent<Roll>().StopRoll();
                            }
                            if (GetComponent<Slash>().boolChecking)
                            {
                                GetComponent<Slash>().StopSlash();
                            }
                            if (GetComponent<Stumble>().boolChecking)
                            {
                                GetComponent<Stumble>().Stop();
                            }
                            GetComponent<Bang>().stopBang();
                            OC.globalSpeed = 0.5f;
                        }
                        else if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1f && !OC.GO.inited)
                        {
                            health = 0;
                            OC.globalSpeed = 0f;
                            GM.pauseGame = true;
                            OC.GO.Init();
                        }
                    }
                    else
                    {
                        // Revival: GetUp plays, and after 0.25 s on delayBlitz the object lists
                        // are cleared, all stats are reset to a fresh state and the stage music
                        // restarts.
                        if (anim != KadekAnimationName.GetUp)
                        {
                            ChangeAnimation(KadekAnimationName.GetUp);
                        }
                        if (anim == KadekAnimationName.GetUp)
                        {
                            delayBlitz += Time.deltaTime;
                            if (delayBlitz >= 0.25)
                            {
                                GM.DM.listVictim.Clear();
                                GM.DM.listPolice.Clear();
                                GM.DM.listBoss.Clear();
                                countStumble = 0;
                                delayBlitz = 0f;
                                ChangeAnimation(KadekAnimationName.Walk);
                                stateKadek = KadekState.IDLE;
                                health = 100;
                                ragePoint = 0f;
                                //Update gui juga
                                UpdateHealthBar();
                                UpdateRageBar();
                                RedOverlay.SetActive(false);

                                startSlash = false;
                                combo = false;
                                hitCount = 0;
                                comboCount = 0;
                                comboTimer = 0f;
                                rageLevel = 1;
                                OC.GO.reinkar = false;
                                // Blinks for 1 s after revival, the same component
                                // ProcessInputPlayer and GoRage stop.
                                GetComponent<BlinkingObject>().Init(1f, 0.05f, true);

                                GM.music.loop = true;
                                OC.GO.enabled = false;
                                // Each map has its own stage track, and every map uses IngameBoss1
                                // while a boss is loaded.
                                switch (GM.DM.map)
                                {
                                    case DataManager.MapName.INDONESIA:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame1);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                    case DataManager.MapName.JAPAN:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame5);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                    case DataManager.MapName.BRAZIL:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame4);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                    case DataManager.MapName.AMERICA:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame3);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                    case DataManager.MapName.ARAB:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame2);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                    case DataManager.MapName.RUSSIA:
                                        if (!BC.bossLoaded)
                                        {
                                            GM.playMusic(GameManager.NameMusic.Ingame6);
                                        }
                                        else
                                        {
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    break;
                case KadekController.KadekState.RAGE:
                    stateKadek = KadekState.RAGE;
                    // Chooses the rage animation by level each frame.
                    if (rageLevel == 1)
                    {
                        ChangeAnimation(KadekAnimationName.Rage1);
                    }
                    else
                    {
                        ChangeAnimation(KadekAnimationName.Rage2);
                    }
                    // During rage, the flash cooldown advances here regardless of bossLoaded.
                    if (doBlitz)
                    {
                        delayBlitz += Time.deltaTime;
                        if (delayBlitz > GM.DM.delayBlitzEffect)
                        {
                            delayBlitz = 0f;
                            doBlitz = false;
                        }
                    }
                    // Every kadekDelayShadow seconds an afterimage is spawned 0.5 left and 0.25
                    // behind in z. It starts at Kadek's current animation point and then freezes.
                    timerShadow += Time.deltaTime;
                    if (timerShadow >= GM.DM.kadekDelayShadow)
                    {
                        GameObject spawnObject;
                        if (rageLevel == 1)
                        {
                            spawnObject = (GameObject)Instantiate(GM.AM.KADEK_SHADOW[0], new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z + 0.25f), Quaternion.identity);
                            spawnObject.GetComponent<Animator>().Play("Rage_Shadow_Animation", -1, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime);
                        }
                        else
                        {
                            // At rage 2, each shadow tick also throws a slash sprite 10 units
                            // ahead at a random height within ±2 and, if the boss is targeted and
                            // fully loaded, hits it. JAPAN's level-5 boss gets AndroidHit, and
                            // other bosses get BossHit.
                            spawnObject = (GameObject)Instantiate(GM.AM.KADEK_SHADOW[1], new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z + 0.25f), Quaternion.identity);
                            spawnObject.GetComponent<Animator>().Play("Rage_Shadow_Animation2", -1, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime);
                            SpawnSlashRage(new Vector3(transform.position.x + 10, transform.position.y + Random.Range(-2f, 2f), transform.position.z - 1));
                            GM.playSFX(gameObject, GameManager.NameAudio.RageLvl2Hack, false, 0.7f);

                            if (BC.bossLoaded && BC.bossLevel == 5 && BC.bossTargeted && GM.DM.map == DataManager.MapName.JAPAN && BC.loadFinish)
                            {
                                startSlash = false;
                                if (BC.health > 0)
                                {
                                    CreateBlitzEffect();
                                    BC.AndroidHit();
                                }
                            }
                            else if (BC.bossLoaded && BC.bossTargeted && BC.loadFinish)
                            {
                                startSlash = false;
                                if (BC.health > 0)
                                {
                                    CreateBlitzEffect();
                                    BC.BossHit();
                                }
                            }
                        }
                        //Bikin delay biar keliatan 
                        spawnObject.GetComponent<Animator>().speed = 0;
                        // Speed 0 freezes the afterimage. ShadowScript receives the current world
                        // speed, 0 and 4.
                        spawnObject.AddComponent<ShadowScript>().Init(OC.globalSpeed, 0f, 4f);
                        timerShadow = 0;
                    }

                    //Check Kadek di rage 1 , bisa hit musuh ga
                    delayHitRageBos += Time.deltaTime;
                    // Rage 1 targets by itself with no tap. Whenever it is not dashing, it
                    // processes the queue or, with a boss, dashes at the boss once targeted and
                    // loaded. In rage, ProcessInputPlayer only slashes Victims, because its
                    // obstacle branch requires !onRage.
                    if (rageLevel == 1)
                    {
                        if (!startSlash && (!BC.bossLoaded || OC.objectInCommand.Count > 0))
                        {
                            ProcessInputPlayer();
                        }
                        else if (!startSlash && BC.bossTargeted && BC.loadFinish)
                        {
                            StartSlash();
                        }

                        if (startSlash)
                        {
                            // The hop is paused during the dash, which runs 10 faster than a
                            // normal slash.
                            GetComponent<Parabolic>().stopHop = true;
                            //Gerak Kadek
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(aimPoint.x, aimPoint.y, transform.position.z), (GM.DM.kadekMoveSpeed + 10f) * Time.deltaTime);
                            if (targetObject != null)
                            {
                                //Cek jarak Kadek
                                if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(aimPoint.x, aimPoint.y)) <= GM.DM.kadekSlashDistance)
                                {
                                    // Without a boss, the target dies at once. With a boss, the
                                    // dash always ends, but the hit lands only if 0.2 s have
                                    // passed since the last one.
                                    if (!BC.bossLoaded)
                                    {
                                        startSlash = false;
                                        GM.playSFX(gameObject, GameManager.NameAudio.RageLvl1Hack, false, 0.7f);
                                        SpawnSlashRage(new Vector3(targetObject.transform.position.x - 1.2f, targetObject.transform.position.y + 1.2f, targetObject.transform.position.z));
                                        targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.DIE;
                                        ChangeLine(currentLine);
                                    }
                                    else
                                    {
                                        startSlash = false;
                                        ChangeLine(currentLine);
                                        if (delayHitRageBos >= 0.2f)
                                        {
                                            delayHitRageBos = 0f;
                                            if (BC.health > 0)
                                            {
                                                GM.playSFX(gameObject, GameManager.NameAudio.RageLvl1Hack, false, 0.7f);
                                                CreateBlitzEffect();
                                                BC.BossHit();
                                                SpawnSlashRage(new Vector3(targetObject.transform.position.x - 1.2f, targetObject.transform.position.y + 1.2f, targetObject.transform.position.z));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (rageLevel == 1 && GetComponent<Parabolic>().stopHop)
                        {
                            GetComponent<Parabolic>().Init(5f, 0.15f, false);
                            GetComponent<Parabolic>().stopHop = false;
                        }
                    }
                    // The bar shows the time left. For example, a kadekRage1Time of 10 with 4 s
                    // remaining gives 100/10*4 = 40.
                    timerRage -= Time.deltaTime;
                    if (rageLevel == 1)
                    {
                        ragePoint = (100 / GM.DM.kadekRage1Time) * timerRage;
                    }
                    else
                    {
                        ragePoint = (100 / GM.DM.kadekRage2Time) * timerRage;
                    }
                    UpdateRageBar();
                    // Rage waits for a dash in progress to finish. ragePoint can dip below 0 while
                    // waiting and is set to 0 here.
                    if (timerRage <= 0 && !startSlash)
                    {
                        ragePoint = 0;
                        onRage = false;
                        StopRage();
                    }
                    break;
            }
        }

	}

	/// <summary>
	/// Does nothing when the queue is empty. Otherwise it stops every running action before acting
	/// on the first queued object.
	/// </summary>
	private void ProcessInputPlayer(){
									
		if (OC.objectInCommand.Count > 0) {
			if(GetComponent<BlinkingObject>().inited){
				GetComponent<BlinkingObject>().Stop();
			}
			if(GetComponent<Roll>().boolChecking){
				GetComponent<Roll>().StopRoll();
			}
			if(GetComponent<Slash>().boolChecking){
				GetComponent<Slash>().StopSlash();
			}
			if(GetComponent<Stumble>().boolChecking){
				GetComponent<Stumble>().Stop();
			}
			GetComponent<Bang>().stopBang();
			// Obstacles outside rage are dodged by rolling to a lane that is free.
			if (OC.objectInCommand [0].GetComponent<ObjectScript> ().tipe == ObjectController.ObjectType.Obstacle && !onRage) {
				//Stop alert pertama
				OC.SetAlertKadek(false);
				bool top = true;
				bool bot = true;
                //Untuk Ganti line
				if (currentLine == 0) {
					top = false;
				}else if(currentLine == 4){
					bot = false;
				}
				for(int i=0;i<OC.lineObsActive.Count;i++){
					if(OC.lineObsActive[i] == currentLine-1){
						top = false;
					}
					if(OC.lineObsActive[i] == currentLine+1){
						bot = false;
					}
				}
                
				int targetLine = Random.Range (0, 5);
				// Default destination: 1.5 units ahead in the same lane, used only by the
				// roll-in-place case below.
				Vector3 rollDest = new Vector3 (transform.position.x+1.5f, GM.DM.kadekLineY[currentLine], transform.position.z);
				// When both neighbours are free, a coin flip picks up or down.
				if (top == true && bot == true) {
					int rand = Random.Range(0,2);
					if(rand == 0){
						targetLine = currentLine-1;
					}else{
						targetLine = currentLine+1;
					}
					rollDest = new Vector3 (transform.position.x, GM.DM.kadekLineY[targetLine], transform.position.z);
					if(GetComponent<Slash>().boolChecking){
						GetComponent<Slash>().StopSlash();
					}
					ChangeAnimation(KadekAnimationName.Roll);
					GetComponent<Roll>().Init(rollDest, targetLine);
				} else if (top == true) {
					targetLine = currentLine-1;
					rollDest = new Vector3 (transform.position.x, GM.DM.kadekLineY[targetLine], transform.position.z);
					if(GetComponent<Slash>().boolChecking){
						GetComponent<Slash>().StopSlash();
					}
					ChangeAnimation(KadekAnimationName.Roll);
					GetComponent<Roll>().Init(rollDest, targetLine);
				} else if (bot == true) {
					targetLine = currentLine+1;
					rollDest = new Vector3 (transform.position.x, GM.DM.kadekLineY[targetLine], transform.position.z);
					if(GetComponent<Slash>().boolChecking){
						GetComponent<Slash>().StopSlash();
					}
					ChangeAnimation(KadekAnimationName.Roll);
					GetComponent<Roll>().Init(rollDest, targetLine);
				}else if(OC.objectInCommand[0].name == "Landmine(Clone)" || OC.objectInCommand[0].name == "Bullet" || OC.objectInCommand[0].name == "BulletSG"){
					if(GetComponent<Slash>().boolChecking){
						GetComponent<Slash>().StopSlash();
					}
					ChangeAnimation(KadekAnimationName.Roll);
					GetComponent<Roll>().Init(rollDest, currentLine);
				}
				else {
					StartSlash();
				}
				// While a boss is loaded and Kadek is not blinking, each obstacle tap also
				// triggers BC.ShootBossMiss.
				if (BC.bossLoaded && !GetComponent<BlinkingObject> ().inited) {
					BC.ShootBossMiss ();
				}
			} else if (OC.objectInCommand [0].GetComponent<ObjectScript> ().tipe == ObjectController.ObjectType.Victim) {
                //object victim
				StartSlash ();
			}
		}
	}

	/// <summary>
	/// Does nothing while a dash is running. Outside rage, the state becomes SLASH with the Dash
	/// animation. A Slash action still playing is stopped after Kadek is shifted by +0.3 and -0.9.
	/// </summary>
	public void StartSlash(){
		if (!startSlash) {
			startSlash = true;
			OC.SetAlertKadek (false);
			if (!onRage) {
				stateKadek = KadekState.SLASH;
				if (GetComponent<Slash> ().boolChecking) {
                    transform.position = new Vector3(transform.position.x + 0.3f, transform.position.y - 0.9f, transform.position.z);
					GetComponent<Slash> ().StopSlash ();
				}
				ChangeAnimation (KadekAnimationName.Dash);
				GM.playSFX (gameObject, GameManager.NameAudio.Dash, false, 0.7f);
			}
            // 0.87 is the height GoRage adds when entering rage 1, so aim and lane snaps match the
            // raised sprite.
            float rageMargin = 0f;
            if(onRage)
            {
                rageMargin = 0.87f;
            }
            // Targets the first queued object if there is no boss or something is queued,
            // otherwise the boss. With no boss, the queue must be non-empty because index 0 is
            // read.
            if (!BC.bossLoaded || OC.objectInCommand.Count > 0) {
                targetObject = OC.objectInCommand[0].gameObject;
                targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.INTARGET;
                currentLine = targetObject.GetComponent<ObjectScript>().currentLine;
                // Aims at the target's left edge (x minus half the sprite width). The speeds are
                // in units per frame: the target's is moveSpeed minus globalSpeed, and Kadek's is
                // globalSpeed plus kadekMoveSpeed.
                aimPoint = intercept(new Vector2(transform.position.x, transform.position.y), new Vector2(targetObject.transform.position.x - (targetObject.GetComponent<SpriteRenderer>().bounds.size.x / 2), targetObject.transform.position.y + rageMargin), 
                       new Vector2((targetObject.GetComponent<ObjectScript>().moveSpeed - OC.globalSpeed) * Time.deltaTime, 0f),
                       ((OC.globalSpeed + GM.DM.kadekMoveSpeed) * Time.deltaTime));
            }
            else {
                targetObject = BC.Boss;
                currentLine = BC.currentLine;
                float rageMarginBoss = 0f;
                if (onRage)
                {
                    rageMarginBoss = 0.87f;
                }
                // The BRAZIL level-1 boss is aimed at its centre x. Every other boss is aimed at x
                // minus the full sprite width plus 0.2, on the boss lane's y plus the rage margin.
                if (GM.DM.map == DataManager.MapName.BRAZIL && BC.bossLevel == 1)
                {
                    aimPoint = new Vector3(BC.Boss.transform.position.x, GM.DM.kadekLineY[BC.currentLine] + rageMarginBoss, transform.position.z);
                }
                else
                {
                    aimPoint = new Vector3(BC.Boss.transform.position.x - BC.Boss.GetComponent<SpriteRenderer>().bounds.size.x + 0.2f, GM.DM.kadekLineY[BC.currentLine] + rageMarginBoss, transform.position.z);
                }
            }
		}
	}

	//Dipanggil di objectController
	public void GoRage(int level = 1){
        // comboCount is stored in countKillRage on entry. World speed rises to speedAll + 8, and
        // every running action, the alert and any shake are stopped.
        countKillRage = comboCount;
        if (OC.alert.activeSelf)
        {
            OC.SetAlertKadek(false);
        }
        if (startSlash)
        {
            startSlash = false;
        }
		OC.globalSpeed = GM.DM.speedAll + 8f;
		timerShadow = 0;
		stateKadek = KadekState.RAGE;
		onRage = true;
		//Stop semua action
		if(GetComponent<BlinkingObject>().inited){
			GetComponent<BlinkingObject>().Stop();
		}
		if(GetComponent<Roll>().boolChecking){
			GetComponent<Roll>().StopRoll();
		}
		if(GetComponent<Slash>().boolChecking){
			GetComponent<Slash>().StopSlash ();
		}
		if(GetComponent<Stumble>().boolChecking){
			GetComponent<Stumble>().Stop();
		}
		
		GetComponent<Bang> ().stopBang ();
		delayBlitz = 0f;
		doBlitz = false;
		//Stop Shake kalo ga
		if (OC.shake) {
			OC.StopShake();
		}
		if (level == 1) {
			// The raising offset is applied only when not already in a rage animation, so it does
			// not stack. StopRage takes off the same 0.36 and 0.87.
			if (anim != KadekAnimationName.Rage1 && anim != KadekAnimationName.Rage2) {
				transform.position = new Vector3 (transform.position.x - 0.36f, transform.position.y + 0.87f, transform.position.z);
			}
			ChangeAnimation (KadekAnimationName.Rage1);
			timerRage = GM.DM.kadekRage1Time;
            // Rage-1 collider, larger than the running one.
            bc.offset = new Vector2(-0.04f,0f);
			bc.size = new Vector2 (0.3f, 0.25f);
			KadekFace.GetComponent<SpriteRenderer>().sprite = GM.AM.KadekFace[1];
			GM.playSFX (gameObject, GameManager.NameAudio.TransformRage1, false, 0.7f);
			GetComponent<Parabolic> ().Init (5f, 0.15f, false);
			GetComponent<Parabolic> ().stopHop = false;
		} else {
			// Rage 2 has no hop. It snaps to lane 2's y + 1.01 at the initial z, uses a 2.1 by 3
			// collider and shakes the screen for the whole rage duration.
			GetComponent<Parabolic> ().stopHop = true;
			if (anim != KadekAnimationName.Rage2) {
				transform.position = new Vector3 (transform.position.x - 0.33f, GM.DM.kadekLineY [2] + 1.01f, GM.DM.kadekInitPos.z);
			}
			ChangeAnimation (KadekAnimationName.Rage2);
			timerRage = GM.DM.kadekRage2Time;
			bc.offset = new Vector2 (0f, 0f);
			bc.size = new Vector2 (2.1f, 3f);
			OC.InitShake (0.3f, -0.15f, 0.15f,timerRage);
			KadekFace.GetComponent<SpriteRenderer> ().sprite = GM.AM.KadekFace [2];
			GM.playSFX (gameObject, GameManager.NameAudio.TransformRage2, false, 0.7f);
		}
	}

	public void StopRage(){
        // While the RageTutor2 pref is 0 or missing, OC.testOnce2 is set.
        int rage2Tutor = PlayerPrefs.GetInt("RageTutor2", 0);
        if (rage2Tutor == 0)
        {
            OC.testOnce2 = true;
        }
		OC.globalSpeed = GM.DM.speedAll;
		// During ENDSTAGE the state is kept so the end-stage walk goes on.
		if(stateKadek != KadekState.ENDSTAGE)
		{
			stateKadek = KadekState.IDLE;
		}
		ChangeAnimation(KadekAnimationName.RunFast);
		// Undoes GoRage's offset for the level. Rage 2 also returns Kadek to lane 2, where GoRage
		// placed him.
		if (rageLevel == 1) {
			transform.position = new Vector3 (transform.position.x+0.36f, transform.position.y - 0.87f, transform.position.z);
		} else {
			transform.position = new Vector3 (transform.position.x+0.33f, transform.position.y - 1.01f, transform.position.z);
			currentLine = 2;
		}
		rageLevel = 1;
		bc.offset = new Vector2 (-0.08f, 0.01f);
		bc.size = new Vector2 (0.16f, 0.05f);

		delayBlitz = 0f;
		doBlitz = false;
		// With a boss loaded, the boss is told rage ended and is untargeted. Every boss except
		// JAPAN's level 5 also gets SVB 3 and its attack timer set to timerDoAttack.
		if (BC.bossLoaded) {
			BC.finishedRage = true;
			if((GM.DM.map == DataManager.MapName.JAPAN && BC.bossLevel != 5) || GM.DM.map != DataManager.MapName.JAPAN){
				BC.SVB = 3;
				BC.countTimerAtk = BC.timerDoAttack;
			}
			BC.bossTargeted = false;
		}
        if (startSlash)
        {
            startSlash = false;
        }
		KadekFace.GetComponent<SpriteRenderer>().sprite = sprFace;
		GetComponent<Parabolic> ().StopHopRage ();
		// Blinks for 0.5 s after rage ends.
		GetComponent<BlinkingObject> ().Init (0.5f, 0.05f,true);
		//Stop Shake kalo ga
		if (OC.shake) {
			OC.StopShake();
		}
    }

	public void ChangeLine(int idx){
        // y comes from the lane table plus the rage margin, and z falls by 1 per lane. For
        // example, idx 3 gives z = zCharacter - 3. This sets localPosition, not position.
        float rageMargin = 0f;
        if (onRage)
        {
            rageMargin = 0.87f;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, GM.DM.kadekLineY[idx] + rageMargin, GM.DM.zCharacter - idx);
		currentLine = idx;
	}

	public void ChangeAnimation(KadekAnimationName index){
        // Plays the clip for the given index and sets its speed, then records anim. The Slash case
        // also drives the combo counters.
        switch (index)
        {
            case KadekAnimationName.Walk:
                animator.Play(nameOfAnimationKadek[0]);
				speedAnimation = setupSpeedAnimation [0];
				break;
			case KadekAnimationName.Idle:
				animator.Play(nameOfAnimationKadek[1]);
				speedAnimation = setupSpeedAnimation [1];
				break;
			case KadekAnimationName.RunSlow:
				animator.Play(nameOfAnimationKadek[2]);
				speedAnimation = setupSpeedAnimation [2];
				break;
			case KadekAnimationName.RunFast:
				animator.Play(nameOfAnimationKadek[3]);
				speedAnimation = setupSpeedAnimation [3];
				break;
			case KadekAnimationName.Dash:
				animator.Play(nameOfAnimationKadek[4]);
				speedAnimation = setupSpeedAnimation [4];
				break;
			case KadekAnimationName.Slash:
				speedAnimation = setupSpeedAnimation [5];
				// Chained slashes less than 1 s apart alternate start points: hitCount 0 becomes 1
				// (odd) and starts at 0.5, then 2 (even) and starts at 0. A gap of 1 s or more
				// starts at 0 and resets hitCount. The first slash starts at 0 and sets combo.
				if(combo){
					if(comboTimer < 1f){
						hitCount += 1;
						if(hitCount % 2 == 0){
							animator.Play(nameOfAnimationKadek[5],-1,0f);
						}else{
							animator.Play(nameOfAnimationKadek[5],-1,0.5f);
						}
						comboTimer = 0f;
					}else{
						animator.Play(nameOfAnimationKadek[5],-1,0f);
						comboTimer = 0f;
						hitCount = 0;
					}
				}else{
                    animator.Play(nameOfAnimationKadek[5], -1, 0f);
                    combo = true;
				}
				break;
			case KadekAnimationName.Rage1:
				animator.Play(nameOfAnimationKadek[6]);
				speedAnimation = setupSpeedAnimation [6];
				break;
			case KadekAnimationName.Rage2:
				animator.Play(nameOfAnimationKadek[7]);
				speedAnimation = setupSpeedAnimation [7];
				break;
            case KadekAnimationName.Roll:
                animator.Play(nameOfAnimationKadek[8]);
				speedAnimation = setupSpeedAnimation [8];
				break;
			case KadekAnimationName.Jump:
				animator.Play(nameOfAnimationKadek[9]);
				speedAnimation = setupSpeedAnimation [9];
				break;
			case KadekAnimationName.Pull:
				animator.Play(nameOfAnimationKadek[10]);
				speedAnimation = setupSpeedAnimation [10];
				break;
			case KadekAnimationName.Push:
				animator.Play(nameOfAnimationKadek[11]);
				speedAnimation = setupSpeedAnimation [11];
				break;
			case KadekAnimationName.Stumble:
				animator.Play(nameOfAnimationKadek[12]);
				speedAnimation = setupSpeedAnimation [12];
				break;
			case KadekAnimationName.Die:
				animator.Play(nameOfAnimationKadek[13]);
				speedAnimation = setupSpeedAnimation [13];
				break;
			case KadekAnimationName.GetUp:
				animator.Play(nameOfAnimationKadek[14]);
				speedAnimation = setupSpeedAnimation [14];
				break;
			case KadekAnimationName.NEWSLASH:
				// Shows a single frozen frame at animCount, with speed 0. Each call moves 0.25
				// further through the clip.
				animator.Play(nameOfAnimationKadek[15],-1, animCount);
                animCount += 0.25f;
                speedAnimation = 0;
				break;
		}
		anim = index;
		animator.speed = speedAnimation;
	}
    
    /// <summary>
    /// Builds a bare sprite object, alternating between two sprites per rage level. At a rageLevel
    /// other than 1 or 2 it gets no renderer. It is scaled by 6 and handed to ShadowScript with the
    /// current world speed.
    /// </summary>
    private void SpawnSlashRage(Vector3 posisi)
    {
        GameObject spawnObject = new GameObject();
        spawnObject.transform.position = posisi;
        if (rageLevel == 1)
        {
            if (!flipRageSlash)
            {
                spawnObject.AddComponent<SpriteRenderer>().sprite = GM.AM.KADEK_RAGE1_SLASH[0];
            }
            else
            {
                spawnObject.AddComponent<SpriteRenderer>().sprite = GM.AM.KADEK_RAGE1_SLASH[1];
            }
            flipRageSlash = !flipRageSlash;
        }
        else if (rageLevel == 2)
        {
            if (!flipRageSlash)
            {
                spawnObject.AddComponent<SpriteRenderer>().sprite = GM.AM.KADEK_RAGE2_SLASH[0];
            }
            else
            {
                spawnObject.AddComponent<SpriteRenderer>().sprite = GM.AM.KADEK_RAGE2_SLASH[1];
            }
            flipRageSlash = !flipRageSlash;
        }
        spawnObject.transform.localScale = new Vector3(6, 6, 1);
        spawnObject.name = "Slash";
        spawnObject.AddComponent<ShadowScript>().Init(OC.globalSpeed, 0.2f, 4f);
    }

	/// <summary>
	/// Solves |tx + dstSpd*t| = v*t as a*t² + b*t + c = 0. t2 is taken only when it is positive and
	/// smaller than t1; otherwise t1 is used. A negative b*b - 4*a*c makes Mathf.Sqrt return NaN,
	/// and an a of 0 divides by zero.
	/// </summary>
	Vector2 intercept(Vector2 src, Vector2 dst, Vector2 dstSpd, float v){
		var tx = dst - src;
		var a = Vector2.Dot (dstSpd,dstSpd) - v*v;
		var b = 2 * Vector2.Dot (dstSpd,tx);
		var c = Vector2.Dot (tx,tx);
		var x1 = -b / (2 * a); 
		var x2 = Mathf.Sqrt (b * b - 4 * a * c) / (2 * a);

		var t1 = x1 - x2;
		var t2 = x1 + x2;
		float t;
		if (t1 > t2 && t2 > 0) {
			t = t2;
		} else {
			t = t1;
		}
		// Example: src (0,0), dst (3,0), dstSpd (0,0), v 1 gives a = -1, b = 0, c = 9, roots 3 and
		// -3, so x1 = 0, x2 = -3, t1 = 3, t2 = -3, t = 3, and the aim spot is dst itself.
		Vector2 aimSpot = dst + dstSpd * t;
		return aimSpot;

	}

    public void CreateBlitzEffect()
    {
        // The Flash setting turns the white flash off; doBlitz keeps flashes delayBlitzEffect apart.
        if (!doBlitz && !GM.muteFlash)
        {
            // The flash is placed at the main camera's position, one unit further along z, and
            // handed to ShadowScript with 0, 0 and 6.
            GameObject ws = Instantiate(GM.AM.whiteScreen, GameObject.Find("Main Camera").transform.position, Quaternion.identity) as GameObject;
            ws.name = "White Flash";
            ws.transform.position += Vector3.forward;
            ws.AddComponent<ShadowScript>().Init(0, 0, 6);
            doBlitz = true;
            delayBlitz = 0;
        }
    }
}

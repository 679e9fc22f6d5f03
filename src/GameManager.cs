/*
 * Runs the game's session from one persistent object that survives scene loads. Init activates
 * Play Games, calls SignIn and configures OpenIAB billing. SignIn leads into InitLocalData, which
 * either writes default PlayerPrefs or loads them into DM, and then fetches the cloud save when
 * signed in. A coin purchase passes from PurchaseCoin through the purchase-success event, an
 * inventory query and a consume event, with the pending pack held in Purchase_State the whole way.
 * Update reads gameState, nextState and changeScene to load scenes, and the save routines mirror
 * DM fields into PlayerPrefs keys that the load routines read back under the same names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;
using BitConverter = System.BitConverter;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using OnePF;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// One instance is built on startup; Init marks its GameObject DontDestroyOnLoad, so this state
/// (mute flags, gameState, the pending purchase) stays alive across every SceneManager.LoadScene
/// call made from Update.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// The popup prefabs instantiated below (PopCoinGet, PopIMShop, PopConfirm, PopQuit) are read
	/// from this reference, so it must be assigned before any popup is shown.
	/// </summary>
	public AssetsManager AM;
	/// <summary>
	/// Every counter, score, flag and mission value that the load and save routines move to and
	/// from PlayerPrefs is read from or written to this reference.
	/// </summary>
	public DataManager DM;
	

	/// <summary>
	/// Update switches on this value, and the scene-changing branches cast a SceneState to int and
	/// pass it to LoadScene as a build index. For example, MAIN_MENU is 2, so build scene 2 is
	/// loaded.
	/// </summary>
	public SceneState gameState = SceneState.SPLASH;
	/// <summary>
	/// Target used by the MAIN_MENU, MAP_SELECT, COSTUME_SELECT and INGAME branches of Update. The
	/// OPENING_SCENE branch overwrites it with INGAME on every frame.
	/// </summary>
	public SceneState nextState;
	/// <summary>
	/// One-shot request flag: each Update branch that honours it clears it before loading, so one
	/// request causes exactly one scene load. In states with no case, such as NONE, the flag is
	/// never consumed.
	/// </summary>
	public bool changeScene = false;
	/// <summary>
	/// ShowIMShop clears this when the player is not signed in and the game is outside INGAME,
	/// before SignIn is started.
	/// </summary>
	public bool pauseGame = false;
    /// <summary>
    /// Each mute flag is stored in PlayerPrefs as an inverted int (1 means enabled, 0 means muted).
    /// The load routines only ever set a flag to true, so a flag that is already true in memory is
    /// never cleared by a reload.
    /// </summary>
    public bool muteMusic = false;
    public bool muteSFX = false;
    public bool muteVibration = false;
	/// <summary>
	/// Because InitSaveLocal writes Blood as 0, a fresh save reads back with muteBlood true.
	/// </summary>
	public bool muteBlood = false;
	public bool muteFlash = false;
	
	public CostumeController.CostumeAnim costume;

	
	/// <summary>
	/// SignIn sets this true just before it starts authentication. The offline branch of
	/// InitLocalData sets it back to false.
	/// </summary>
	public bool mWaitingForAuth = false;
	/********************************************/
    public AudioSource audioSlash;
	/// <summary>
	/// Shared one-shot source for most effects. playSFX resets its volume on every call because the
	/// volume set for one sound stays on the source for the next.
	/// </summary>
	public AudioSource audioDash;
	/// <summary>
	/// Roll one-shots are played here at volume 0.4.
	/// </summary>
	public AudioSource audioRoll;
	
	/// <summary>
	/// Indexed by (int)NameAudio, so the clip order in this array must match the enum order
	/// exactly.
	/// </summary>
	public AudioClip[] sfx;

    /// <summary>
    /// Indexed by (int)NameMusic in playMusic and searched by getMusicName, so the clip order must
    /// follow the enum.
    /// </summary>
    public AudioClip[] musicList;
	public AudioSource music;
	
	/// <summary>
	/// The values run from 0 (GameOver) to 10 (TUTORIAL2). CutScene is an alias with value 3, so
	/// playing it selects the same clip as MainTittle.
	/// </summary>
	public enum NameMusic
	{
        GameOver,
		Ingame1,
		IngameBoss1,
		MainTittle,
		Ingame2,
		Ingame3,
		Ingame4,
		Ingame5,
		Ingame6,
        TUTORIAL1,
        TUTORIAL2,
        CutScene = MainTittle
	}

    /// <summary>
    /// Created by Update when Escape is released outside INGAME.
    /// </summary>
    GameObject popQuit;

    /// <summary>
    /// Written only in this class, as NumberToWords text: "zero" on a fresh save, the summed map
    /// scores on load, or the amount given to changeLocalScoreData.
    /// </summary>
    private string jumlah_score;   

	/********************************************/
	void Start(){
		// The coroutine is started by its name as a string, so renaming getTime without changing
		// this string would stop the coroutine from starting.
		StartCoroutine("getTime");	
	}

	#region cheating ya bo
	/// <summary>
	/// When true, SaveCoin, SaveDataAchievement, SaveLocalDataMap and DoAchievementUnlock all
	/// return without writing or reporting anything.
	/// </summary>
	public bool cheatActivated = false;
	
	public bool cheatMapActive 	= false;
	public bool cheatHealthActive = false;
	public bool cheatRage 	= false;
	public bool cheatCostume = false;
	#endregion

	public GameObject conflictPop;
	/// <summary>
	/// The pack that the next consume event will credit. PurchaseCoin sets it and
	/// OnQueryInventorySucceeded overwrites it, and the coin amount added follows this value rather
	/// than the SKU of the consumed purchase.
	/// </summary>
	Pstate Purchase_State;
	/// <summary>
	/// Filled by getTime with three entries: [0] and [1] hold dates and [2] holds a time of day. It
	/// may hold more entries when the server body contains more separators.
	/// </summary>
	public string[] strArr;
	/// <summary>
	/// Set true by getTime once strArr has been filled, whichever branch filled it.
	/// </summary>
	public bool time_get;
	DetectLocationManager GPS;
	public string country;
	public string version;
	public bool finished_purchase;
	/// <summary>
	/// Six MD5 strings, one for each of maps 0 to 5, made from the score text. The map loops run to
	/// DM.mapStat.name.Length, so that length must not be larger than 6.
	/// </summary>
	public string[] scoreChecker;
	public Text text;
	public int buy_rage;
	
	
	#region  IAP BILLING
	/// <summary>
	/// The six product ids sent to OpenIAB. PurchaseCoin, QueryInventory, OnQueryInventorySucceeded
	/// and the analytics checks all read these fields.
	/// </summary>
	string SKU_GOOGLE_IAP_30 = "kadek_coin_30";
	string SKU_GOOGLE_IAP_150 = "kadek_coin_150";
	string SKU_GOOGLE_IAP_300 = "kadek_coin_300";
	string SKU_GOOGLE_IAP_600 = "kadek_coin_600";
	string SKU_GOOGLE_IAP_1500 = "kadek_coin_1500";
	string SKU_GOOGLE_IAP_3000 = "kadek_coin_3000";
	/// <summary>
	/// Registered in Init as the Google store key in opt.storeKeys, and used with
	/// VERIFY_EVERYTHING.
	/// </summary>
	string GOOGLE_PK = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	/// <summary>
	/// Each member has its own case in DoAchievementUnlock. That case links the member to one
	/// PlayerPrefs key and one DM field, which SaveDataAchievement writes under the same key.
	/// </summary>
	public enum Achievement {
		achievement_10_cones,
		achievement_100_victims,
		achievement_50_victims,
		achievement_first_blood,
		achievement_first_boss,
		achievement_10_barrels,
		achievement_25_bosses,
		achievement_endless_running,
		achievement_unleash_the_beast,
		achievement_50_bosses,
		achievement_kadek_forever,
		achievement_300_victims,
		achievement_500_victims,
		achievement_1000_victims,
		achievement_5000_victims,
		achievement_10000_victims,
		achievement_50000_victims,
		achievement_100000_victims,
		achievement_500000_victims,
		achievement_1000000_victims,
		achievement_100_bosses,
		achievement_500_bosses,
		achievement_1000_bosses,
		achievement_20dollar,
		achievement_150dollar,
		achievement_300dollar,
		achievement_600dollar,
		achievement_10mil_score,
		achievement_15mil_score,
		achievement_20mil_score,
		achievement_25mil_score,
		achievement_30mil_score,
		achievement_3k_meter,
		achievement_9k_meter,
		achievement_12k_meter,
		achievement_15k_meter
	}
	
	/// <summary>
	/// Cast to int to index sfx, so adding or reordering a member means reordering the clip array
	/// in the same way.
	/// </summary>
	public enum NameAudio
	{
        ArmoredCar,
		BigExplosion,
		ButtonPush,
		Dash,
		Hack,
		HitBullet,
		HitCone,
		HitDrum,
		MedExplosion,
		MissileLaunch,
		MissileLoad,
		MobilMissile,
		PoliceCar,
		HitPolice,
		RageLvl1Hack,
		RageLvl2Hack,
		Roll,
		SmallExplosion,
		ThrowGrenade,
		TransformRage1,
		TransformRage2,
		HitPolice2,
		Dash2,
		KADEKSIAH,
		WARNING,
		PowerUP,
		Jetpack,
		Sandstorm,
		Drone,
		ROBOTMOVE,
		Rainstorm,
		BossJap4,
		LaserDrone,
		RunningGrenade,
		Motor,
		LaserBig,
		SnowStorm,
		SHOCK,
		Splat,
		GelasPecah,
		Onta,
		Minum,
		LemparPedang,
		Clink,
		PeluitBola,
		Swoosh,
        Camera
	}
	
	/*===========================time stuff=========================*/
	System.Collections.IEnumerator getTime ()
	{
		// A synchronous probe with a 5-second timeout that blocks this frame. An empty result
		// means there is no connection, and the date and time are then taken from the device
		// clock.
		string HtmlText = GetHtmlFromUri ("http://google.com");
		if (HtmlText == "") {
			strArr = new string[3];
			// The local fallback writes the same date twice to keep the three-entry shape of the
			// server answer. "hh" is the 12-hour clock with no AM/PM marker.
			strArr [0] = DateTime.Now.ToString ("dd/MM/yyyy");
			strArr [1] = DateTime.Now.ToString ("dd/MM/yyyy");
			strArr [2] = DateTime.Now.ToString ("hh:mm:ss");
			time_get = true;
		} else {
			// This request is sent only after the probe returned a non-empty body. The coroutine
			// resumes once the download has finished.
			WWW www = new WWW ("http://time.example/checktime.php");

			yield return www;
			Debug.Log ("Time on the server is now: " + www.text);
			// The server's answer is date=date=time; any other body (an error page) takes the local date.
			if (www.text.Split ('=').Length > 2) {
				// Split keeps every piece. Only entries 0 and 2 are trimmed; entry 1 keeps any
				// surrounding whitespace. A body with more than two separators leaves extra
				// entries after index 2.
				strArr = www.text.Split ('=');
				strArr [0] = strArr [0].Trim ();
				strArr [2] = strArr [2].Trim ();
				print (strArr [2]);
				time_get = true;
			} else {
				strArr = new string[3];
				strArr [0] = DateTime.Now.ToString ("dd/MM/yyyy");
				strArr [1] = DateTime.Now.ToString ("dd/MM/yyyy");
				strArr [2] = DateTime.Now.ToString ("hh:mm:ss");
				time_get = true;
            }
			
		}

	}
	/********************************************/

	void Awake(){
		// The six OpenIAB events are static, so this instance stays referenced by them until
		// OnDestroy removes the same six handlers. Both lists must be kept in step.
		OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		
	}
	#endregion
	
	public void Init(){
		// Init must run before SignIn or purchases can be used. It is not called from Awake or
		// Start here.
		Application.targetFrameRate = 60;
		
		// Reset to empty, so CekBadge sums the map scores and SignIn sets the default leaderboard
		// until something assigns a country.
		country = "";

		// The DetectLocationManager must sit on this same GameObject, or the call on the next line
		// has no component to work on.
		GPS = gameObject.GetComponent<DetectLocationManager>();
		GPS.StartGetLocation();
		
		// Allocated before SignIn is called. SignIn can run InitLocalData straight away (for
		// example when the probe fails), and InitSaveLocal writes scoreChecker[0] to [5].
		scoreChecker = new string[6];
		Screen.SetResolution(854,480,true);
		
		// Must run before SignIn, so that Social.localUser and the report calls below go through
		// Play Games.
		PlayGamesPlatform.Activate();

		SignIn();

        // Billing options: no inventory check at startup, a 20 s inventory timeout, a 10 s
        // store-discovery timeout, the Google store as both the only preferred and the only
        // available store, and full verification against the key below.
        Options opt = new Options();
        opt.checkInventoryTimeoutMs = 20000;
        opt.discoveryTimeoutMs = 10000;
        opt.checkInventory = false;
        opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        opt.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
        opt.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
		
        opt.storeKeys = new Dictionary<string, string> {
			{ OpenIAB_Android.STORE_GOOGLE, GOOGLE_PK}
		};
	
        opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        OpenIAB.init(opt);

        // Keeps this object, with its subscriptions and its popup references, alive when Update
        // loads another scene.
        DontDestroyOnLoad(transform.gameObject);
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
	}
	
	/// <summary>
	/// A purchase starts only when the probe succeeds and the player is already signed in.
	/// Otherwise this call only signs in, and the player must tap again. An amount other than 30,
	/// 150, 300, 600, 1500 or 3000 does nothing and leaves Purchase_State unchanged.
	/// </summary>
	public void PurchaseCoin(int amount = 30){
		
		string HtmlText = GetHtmlFromUri ("http://google.com");
		if (HtmlText == "") {
			print ("no connection");
		} else {
			if (!Social.localUser.authenticated) {
				SignIn ();
			} else {

				if (amount == 30) {
					// The purchase result arrives later through OpenIABEventManager.
					// Purchase_State is set on the next line, before that event can be handled on
					// the main thread.
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_30);
					Purchase_State = Pstate.COIN_30;
				} else if (amount == 150) {
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_150);
					Purchase_State = Pstate.COIN_150;
				} else if (amount == 300) {
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_300);
					Purchase_State = Pstate.COIN_300;
				} else if (amount == 600) {
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_600);
					Purchase_State = Pstate.COIN_600;
				} else if (amount == 1500) {
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_1500);
					Purchase_State = Pstate.COIN_1500;
				} else if (amount == 3000) {
					OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_3000);
					Purchase_State = Pstate.COIN_3000;
				}

			}
		}
	}
	public void QueryInventory(){
        // Requests details for the four SKUs from 30 to 600. The result comes back through
        // OnQueryInventorySucceeded or OnQueryInventoryFailed.
        OpenIAB.queryInventory (new string[]{SKU_GOOGLE_IAP_30,SKU_GOOGLE_IAP_150,SKU_GOOGLE_IAP_300,SKU_GOOGLE_IAP_600 });
	}

	/// <summary>
	/// The underlying values 0 to 5 are also the popup ids that OnConsumePurchaseSucceeded passes
	/// to ShowCoinGet.
	/// </summary>
	enum Pstate
	{
		COIN_30 = 0,
		COIN_150 = 1,
		COIN_300 = 2,
		COIN_600 = 3,
		COIN_1500 = 4,
		COIN_3000 = 5
	}
	/// <summary>
	/// Checks the six SKUs in price order and consumes only the first one owned. For example, if
	/// both the 150 and 600 packs are owned, only 150 is consumed and Purchase_State becomes
	/// COIN_150. The 600 pack waits for a later query.
	/// </summary>
	void OnQueryInventorySucceeded(Inventory inventory){

        Purchase i30 = inventory.GetPurchase (SKU_GOOGLE_IAP_30);
		// VerifyDeveloperPayload accepts every payload, so each flag is true exactly when the
		// inventory holds a purchase for that SKU.
		bool p30 = (i30 != null && VerifyDeveloperPayload(i30.DeveloperPayload));
		
		Purchase i150 = inventory.GetPurchase (SKU_GOOGLE_IAP_150);
		bool p150 = (i150 != null && VerifyDeveloperPayload(i150.DeveloperPayload));
		
		Purchase i300 = inventory.GetPurchase (SKU_GOOGLE_IAP_300);
		bool p300 = (i300 != null && VerifyDeveloperPayload(i300.DeveloperPayload));
		
		Purchase i600 = inventory.GetPurchase (SKU_GOOGLE_IAP_600);
		bool p600 = (i600 != null && VerifyDeveloperPayload(i600.DeveloperPayload));

        Purchase i1500 = inventory.GetPurchase(SKU_GOOGLE_IAP_1500);
        bool p1500 = (i1500 != null && VerifyDeveloperPayload(i1500.DeveloperPayload));

        Purchase i3000 = inventory.GetPurchase(SKU_GOOGLE_IAP_3000);
        bool p3000 = (i3000 != null && VerifyDeveloperPayload(i3000.DeveloperPayload));

        // Purchase_State is set before consumeProduct, so the credit in OnConsumePurchaseSucceeded
        // matches the SKU consumed here, not the button that was last pressed.
        if (p30) {
			Purchase_State = Pstate.COIN_30;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_30));
		} else if (p150) {
			Purchase_State = Pstate.COIN_150;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_150));
		} else if (p300) {
			Purchase_State = Pstate.COIN_300;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_300));
		} else if (p600) {
			Purchase_State = Pstate.COIN_600;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_600));
		} else if (p1500) {
			Purchase_State = Pstate.COIN_1500;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_1500));
		} else if (p3000) {
			Purchase_State = Pstate.COIN_3000;
			OpenIAB.consumeProduct (inventory.GetPurchase (SKU_GOOGLE_IAP_3000));
		}
	}
	
	bool VerifyDeveloperPayload(string developerPayload){
		// Returns true for any input, including null.
		return true;
	}

	void OnQueryInventoryFailed(string error){
        //pengecekan product kalo gagal gangkat.
	}
	
	void OnPurchaseSucceded(Purchase purchase){
		// Hides the shop popup and then sends the purchase through a fresh inventory query. That
		// query is what consumes the purchase and triggers the coin credit. popUpIM must have been
		// created by ShowIMShop before this runs.
		if (VerifyDeveloperPayload (purchase.DeveloperPayload)) {
			popUpIM.SetActive (false);
			QueryInventory ();
		}
	}
	
	void OnPurchaseFailed(int errorCode,string error){
		Debug.Log("Purchase failed: " + error);
	}
	
	/// <summary>
	/// Credits coins and spend points by Purchase_State: 30 pack gives +30 coins and bill +1; 150
	/// gives +165 and +5; 300 gives +345 and +10; 600 gives +720 and +20; 1500 gives +1875 and +50;
	/// 3000 gives +3900 and +100. The bill is written to PlayerPrefs immediately. The coin total is
	/// changed only in DM here.
	/// </summary>
	void OnConsumePurchaseSucceeded (Purchase purchase)
	{
		//every success purchase save this.
			
		Dictionary<string, string> eventValue = new Dictionary<string, string>();
		
		switch(Purchase_State){
		
		case Pstate.COIN_30:
			DM.totalCoin += 30;
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				// eventValue is created fresh on each call and only one case runs, so these Add
				// calls never meet a duplicate key.
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","1");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_1USD", eventValue);
			}
			// The popup id equals the Pstate value of this case, so CoinAdded receives 0 for the
			// smallest pack.
			ShowCoinGet(0);
			DM.bill += 1;			
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			// CekStar reads DM.bill, so the bill must already include this purchase when CekStar
			// is called.
			CekStar();			
			break;
		case Pstate.COIN_150:
			// The bill is raised by 5 here, so a single 150 pack moves the total that CekStar
			// compares with its 100, 400, 800 and 1600 thresholds.
			DM.totalCoin += 165;
			DM.bill += 5;			
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","5");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_5USD", eventValue);
			}
			ShowCoinGet(1);
			CekStar();
			break;
		case Pstate.COIN_300:
			DM.totalCoin += 345;
			DM.bill += 10;				
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","10");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_10USD", eventValue);
			}
			ShowCoinGet(2);
			CekStar();
			break;
		case Pstate.COIN_600:
			DM.totalCoin += 720;
			DM.bill += 20;
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","20");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_20USD", eventValue);
			}

            // Hides the shop popup again before the coin popup is shown. HideCoinGet turns it back
            // on later.
            popUpIM.SetActive(false);
			ShowCoinGet(3);
			CekStar();
			break;
            
		case Pstate.COIN_1500:
			DM.totalCoin += 1875;
			DM.bill += 50;
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","30");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_30USD", eventValue);
			}
			
            popUpIM.SetActive(false);
			ShowCoinGet(4);
			CekStar();
            break;            
		case Pstate.COIN_3000:
			DM.totalCoin += 3900;
			DM.bill += 100;
			PlayerPrefs.SetInt("bill_season1",DM.bill);
			
			if(SKU_GOOGLE_IAP_30 != "android.test.purchased"){
				eventValue.Add("af_currency","USD");
				eventValue.Add("af_revenue","100");
				eventValue.Add("af_quantity","1");
				AppsFlyer.trackRichEvent ("af_purchase_100USD", eventValue);
			}

            popUpIM.SetActive(false);
			ShowCoinGet(5);
            break;         
		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;
		}
	}
	
	public void CekStar(){
		
		// Both lookups need a GameObject named Controller carrying an ObjectController in the
		// loaded scene. GameObject.Find returns null otherwise, and the GetComponent call then
		// throws.
		GameObject star = GameObject.Find("Controller").GetComponent<ObjectController>().stars;
		GameObject badge = GameObject.Find("Controller").GetComponent<ObjectController>().badge;
		if(star != null){
			// The star takes x 5.29 when the badge is shown and 6.16 when it is not, so the two
			// icons sit side by side without overlapping.
			if(badge.activeSelf){
				star.transform.localPosition = new Vector3(5.29f, star.transform.localPosition.y, star.transform.localPosition.z);
			}else{
				star.transform.localPosition = new Vector3(6.16f, star.transform.localPosition.y, star.transform.localPosition.z);
			}
			star.SetActive(true);
			
			// Tiers are checked from highest to lowest, so only the highest one reached is played
			// and unlocked. For example, a bill of 450 plays Silver and unlocks the 150dollar
			// achievement. A bill under 100 hides the star.
			if(DM.bill >= 1600){
				star.GetComponent<Animator>().Play("Platinum");
				// DoAchievementUnlock reports only when the matching PlayerPrefs key is still 0.
				// Calling it on every purchase therefore repeats just the save.
				DoAchievementUnlock(Achievement.achievement_600dollar);
				DM.badgeSpend = "Platinum";
			}else if(DM.bill >= 800){
				star.GetComponent<Animator>().Play("Gold");
				DoAchievementUnlock(Achievement.achievement_300dollar);
				DM.badgeSpend = "Gold";
			}else if(DM.bill >= 400){
				star.GetComponent<Animator>().Play("Silver");
				DoAchievementUnlock(Achievement.achievement_150dollar);
				DM.badgeSpend = "Silver";
			}else if(DM.bill >= 100){
				star.GetComponent<Animator>().Play("Bronze");
				DoAchievementUnlock(Achievement.achievement_20dollar);
				DM.badgeSpend = "Bronze";			
			}else{
				star.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Chooses the score to rank: the season score when country equals "indonesia" ignoring case,
	/// otherwise the sum of all map scores. Like CekStar, it needs the Controller object in the
	/// scene.
	/// </summary>
	public void CekBadge(){
		
		GameObject badge = GameObject.Find("Controller").GetComponent<ObjectController>().badge;
		if(badge != null){
			badge.SetActive(true);
			long sscore = 0;
			
			if(country.ToLower() == "indonesia"){
				sscore = DM.seasonScore;
			}else{
				for (int i=0; i< DM.mapStat.name.Length; i++) {
					sscore += DM.mapStat.score[i];
				}
			}
			
			// Thresholds run from highest to lowest, and sprbadge[0] to [3] hold Bronze to
			// Platinum. For example, map scores summing to 32,000,000 reach Silver with
			// sprbadge[1]. A total under 15,000,000 hides the badge that was turned on above.
			if(sscore >= 60000000){
				badge.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Controller").GetComponent<ObjectController>().sprbadge[3];
				DM.badgeScore = "Platinum";
			}else if(sscore >= 45000000){
				badge.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Controller").GetComponent<ObjectController>().sprbadge[2];
				DM.badgeScore = "Gold";
			}else if(sscore >= 30000000){
				badge.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Controller").GetComponent<ObjectController>().sprbadge[1];
				DM.badgeScore = "Silver";
			}else if(sscore >= 15000000){
				badge.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Controller").GetComponent<ObjectController>().sprbadge[0];
				DM.badgeScore = "Bronze";
			}else{
				badge.SetActive(false);
			}
		}
	}

	void OnConsumePurchaseFailed(string error){
		
    }

    void OnDestroy() {
        // Removes exactly the six handlers added in Awake, so the static events no longer keep
        // this instance alive.
        OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
    }
    /// <summary>
    /// Builds the check string that is stored next to each map score as ScMapNCk. The exact format
    /// must stay the same, or previously stored checks will no longer match newly computed ones.
    /// </summary>
    public string Md5Sum(string strToEncrypt)
    {
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        // The text is hashed as UTF-8 bytes, so the same score string always gives the same
        // 16-byte MD5.
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // hash bytes
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = "";

        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Convert.ToString with base 16 drops the leading zero, and PadRight fills with '*'.
            // For example, byte 0x0a becomes "a*" and 0xff becomes "ff". Each of the 16 bytes
            // gives two characters, so the result is 32 characters long.
            hashString += System.Convert.ToString(hashBytes[i], 16).PadRight(2, '*');
        }

        return hashString.PadRight(32, '*');
    }

	public void InitLocalData()
	{
		// Set in SignIn's success callback just before that callback calls this method. The
		// signed-in branch runs only after a successful authentication.
		if(CloudSaver.singleton.userSignedIn)
		{
			// A first run signed in writes the first-run keys too, as the offline branch does.
			if (!PlayerPrefs.HasKey("KillerDash")) {
				InitSaveLocal();
			} else {
				// Loads without saving back. The cloud load below follows in both outcomes of the
				// key check.
				LoadPPData(true);
			}
			//check apakah perlu pengembalian save data sebelumnya 
			if (PlayerPrefs.HasKey ("KadeKSecond") || PlayerPrefs.HasKey ("KadeKSecondGPGS")) {
				// Either of the two KadeKSecond keys causes a one-time conversion: the KillerDash
				// key is set and both keys are deleted, so this branch never runs twice for the
				// same prefs.
				PlayerPrefs.SetString ("KillerDash", "Fourth Release");
				PlayerPrefs.DeleteKey ("KadeKSecondGPGS");
				PlayerPrefs.DeleteKey ("KadeKSecond");
				CloudSaver.singleton.LoadGame ();
			} else {
				CloudSaver.singleton.LoadGame();
				return;
			}
		}
		else
		{
			// Reached both offline and after a failed authentication. Local data is then the only
			// source, and no cloud load is made.
			mWaitingForAuth = false;

            //check apakah perlu pengembalian save data sebelumnya
            if (PlayerPrefs.HasKey ("KadeKSecond") || PlayerPrefs.HasKey ("KadeKSecondGPGS")) {
                // LoadPPData(false) reads the current prefs and then writes them all back through
                // SavePPData. The recursive call below then finds the two KadeKSecond keys gone
                // and KillerDash present, so it takes the LoadPPData(true) branch and stops.
                LoadPPData(false);
                PlayerPrefs.SetString("KillerDash", "Fourth Release");
                PlayerPrefs.DeleteKey ("KadeKSecondGPGS");
                PlayerPrefs.DeleteKey ("KadeKSecond");
                InitLocalData();
            } else if (!PlayerPrefs.HasKey("KillerDash")){
				InitSaveLocal();
			} else {
				LoadPPData(true);
			}
		}
	}

	/// <summary>
	/// Writes a complete default save, flushes it, and then reads it back so that the mute flags,
	/// map state and DM match what is on disk. Cloud saving happens only when skipSaveCloud is
	/// false, and InitLocalData calls this with the default of true.
	/// </summary>
	public void InitSaveLocal(bool skipSaveCloud = true)
	{
		PlayerPrefs.SetString("KillerDash", "Fourth Release");
		
		// Vibration, music and sound effects default to on (1) and blood to 0. Flash is not
		// written here, so the read-back below finds it missing and uses its default of 1.
		PlayerPrefs.SetInt ("Vibrate",1);
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("SFX", 1);
		PlayerPrefs.SetInt ("Blood", 0);
		
		// Only map 0 starts unlocked. Every map starts with the score "0" and the check value
		// Md5Sum("0"), so a later comparison of score and check agrees on a fresh save.
		PlayerPrefs.SetInt ("Map0",1);
		PlayerPrefs.SetString("ScoreMap0", "0");
		scoreChecker[0] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap0Ck", scoreChecker[0]);
		
		PlayerPrefs.SetInt ("Map1",0);
		PlayerPrefs.SetString("ScoreMap1", "0");
		scoreChecker[1] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap1Ck", scoreChecker[1]);
		
		PlayerPrefs.SetInt ("Map2",0);
		PlayerPrefs.SetString("ScoreMap2", "0");
		scoreChecker[2] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap2Ck", scoreChecker[2]);
		
		PlayerPrefs.SetInt ("Map3",0);
		PlayerPrefs.SetString("ScoreMap3", "0");
		scoreChecker[3] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap3Ck", scoreChecker[3]);
		
		PlayerPrefs.SetInt ("Map4",0);
		PlayerPrefs.SetString("ScoreMap4", "0");
		scoreChecker[4] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap4Ck", scoreChecker[4]);
		
		PlayerPrefs.SetInt ("Map5",0);
		PlayerPrefs.SetString("ScoreMap5", "0");
		scoreChecker[5] = Md5Sum("0");
		PlayerPrefs.SetString("ScMap5Ck", scoreChecker[5]);
		
		// Once keys of 0 are read back below as mapStat.once = true.
		PlayerPrefs.SetInt ("Once0",0);
		PlayerPrefs.SetInt ("Once1",0);
		PlayerPrefs.SetInt ("Once2",0);
		PlayerPrefs.SetInt ("Once3",0);
		PlayerPrefs.SetInt ("Once4",0);
		PlayerPrefs.SetInt ("Once5",0);
		
		PlayerPrefs.SetInt ("Tutor", 0);
		
		PlayerPrefs.SetInt ("DK_Complete", 0);
		PlayerPrefs.SetInt ("DK_Miss1", 0);
		PlayerPrefs.SetInt ("DK_Miss2", 0);
		PlayerPrefs.SetInt ("DK_Miss3", 0);
		PlayerPrefs.SetInt ("DK_Miss4", 0);
		PlayerPrefs.SetInt ("DK_Miss5", 0);
		
		PlayerPrefs.SetInt ("DK_MiID1", 0);
		PlayerPrefs.SetInt ("DK_MiID2", 0);
		PlayerPrefs.SetInt ("DK_MiID3", 0);
		PlayerPrefs.SetInt ("DK_MiID4", 0);
		PlayerPrefs.SetInt ("DK_MiID5", 0);
		
		// These three counters are saved from whatever DM holds at this moment, not from zero.
		PlayerPrefs.SetInt ("countVic", DM.count_victim);
		PlayerPrefs.SetInt ("countBoss", DM.count_boss);
		PlayerPrefs.SetInt ("countAchi",DM.count_achievement);
		
		// The stored LoginDate is today's date, while DM.loginDate is set in memory to the literal
		// "first".
		PlayerPrefs.SetString ("LoginDate", "" + DateTime.Now.ToString("dd/MM/yyyy"));
		DM.loginDate = "first";
		
		PlayerPrefs.SetInt("LoginStreak", 0);
		DM.loginStreak = 0;

		// Flushes the defaults before they are read back, so the read-back and the disk hold the
		// same values.
		PlayerPrefs.Save();
		
		// A flag becomes true only when its stored value is 0. Flags are never set to false here,
		// so a mute that is already on in memory stays on.
		int vibOption = PlayerPrefs.GetInt("Vibrate", 1);
		int musOption = PlayerPrefs.GetInt("Music", 1);
		int sfxOption = PlayerPrefs.GetInt("SFX", 1);
		int bloodOption = PlayerPrefs.GetInt("Blood", 0);
		int flashOption = PlayerPrefs.GetInt("Flash", 1);
        
		if ( vibOption== 0) {
			muteVibration = true;
		}
		if(musOption == 0) {
			muteMusic = true;
		}
		if(sfxOption == 0) {
			muteSFX = true;
		}
		if(bloodOption == 0){
			muteBlood = true;
		}
		if(flashOption == 0){
			muteFlash = true;
		}
		// The coin count is reset both in PlayerPrefs and in DM. SC_COIN is written as the string
		// "0".
		PlayerPrefs.SetInt("Coin", 0);
		PlayerPrefs.SetString("SC_COIN", "0");
		jumlah_score = "zero";
		DM.totalCoin = 0;
		
		for (int i=0; i<DM.mapStat.name.Length; i++) {
			// Convert.ToInt64 throws FormatException if a ScoreMap value is not numeric text. The
			// defaults written above are "0", so a fresh save always parses.
			DM.mapStat.score [i] = System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap"+i, "0"));
			scoreChecker[i] = PlayerPrefs.GetString("ScMap"+i+"Ck", "0");
			int tmpMap = PlayerPrefs.GetInt("Map"+i, 0);
			if (tmpMap == 1) {
				DM.mapStat.locked [i] = false;
			} else {
				DM.mapStat.locked [i] = true;
			}
			int tmpSaw = PlayerPrefs.GetInt("Once"+i, 0);
			if (tmpSaw == 0) {
				DM.mapStat.once [i] = true;
			} else {
				DM.mapStat.once [i] = false;
			}
		}
		
		// With skipTutor false, the SPLASH branch of Update loads the TUTORIAL scene on the next
		// scene change.
		DM.skipTutor = false;
		
		/* -----------achievement---------*/
		DM.achievement_10_cones = PlayerPrefs.GetInt("Achi_10_cones", 0);
		// The achievement keys are not reset by this method, so any value already in PlayerPrefs
		// is carried into DM, and a missing key gives 0.
		DM.achievement_100_victims = PlayerPrefs.GetInt("Achi_100_victims", 0);
		DM.achievement_50_victims = PlayerPrefs.GetInt("Achi_50_victims", 0);
		DM.achievement_first_blood = PlayerPrefs.GetInt("Achi_first_blood", 0);
		DM.achievement_first_boss = PlayerPrefs.GetInt("Achi_first_boss", 0);
		DM.achievement_10_barrels = PlayerPrefs.GetInt("Achi_10_barrels", 0);
		DM.achievement_25_bosses = PlayerPrefs.GetInt("Achi_25_bosses", 0);
		DM.achievement_endless_running = PlayerPrefs.GetInt("Achi_endless_running", 0);
		DM.achievement_unleash_the_beast = PlayerPrefs.GetInt("Achi_unleash_the_beast", 0);
		DM.achievement_50_bosses = PlayerPrefs.GetInt("Achi_50_bosses", 0);
		DM.achievement_kadek_forever = PlayerPrefs.GetInt("Achi_kadek_forever", 0);
		DM.achievement_300_victims = PlayerPrefs.GetInt("Achi_300_victims", 0);
		DM.achievement_500_victims = PlayerPrefs.GetInt("Achi_500_victims", 0);
		DM.achievement_1000_victims = PlayerPrefs.GetInt("Achi_1000_victims", 0);
		DM.achievement_5000_victims = PlayerPrefs.GetInt("Achi_5000_victims", 0);
		DM.achievement_10000_victims = PlayerPrefs.GetInt("Achi_10000_victims", 0);
		DM.achievement_50000_victims = PlayerPrefs.GetInt("Achi_50000_victims", 0);
		DM.achievement_100000_victims = PlayerPrefs.GetInt("Achi_100000_victims", 0);
		DM.achievement_500000_victims = PlayerPrefs.GetInt("Achi_500000_victims", 0);
		DM.achievement_1000000_victims = PlayerPrefs.GetInt("Achi_1000000_victims", 0);
		DM.achievement_100_bosses = PlayerPrefs.GetInt("Achi_100_bosses", 0);
		DM.achievement_500_bosses = PlayerPrefs.GetInt("Achi_500_bosses", 0);
		DM.achievement_1000_bosses = PlayerPrefs.GetInt("Achi_1000_bosses", 0);
		
		// These PlayerPrefs keys are named after the spend, score and distance goals, while the DM
		// fields use other names. The same pairs must be kept in DoAchievementUnlock, SavePPData
		// and SaveDataAchievement.
		DM.achievement_join_the_rich = PlayerPrefs.GetInt("achievement_20dollar", 0);
		DM.achievement_rising_millionaire = PlayerPrefs.GetInt("achievement_150dollar", 0);
		DM.achievement_im_the_vip = PlayerPrefs.GetInt("achievement_300dollar", 0);
		DM.achievement_don_billionaire = PlayerPrefs.GetInt("achievement_600dollar", 0);

		DM.achievement_the_veteran = PlayerPrefs.GetInt("achievement_10mil_score", 0);
		DM.achievement_infamous_psychopath = PlayerPrefs.GetInt("achievement_15mil_score", 0);
		DM.achievement_too_bloody_too_serious = PlayerPrefs.GetInt("achievement_20mil_score", 0);
		DM.achievement_the_bloody_legend = PlayerPrefs.GetInt("achievement_25mil_score", 0);
		DM.achievement_the_mythical_killer = PlayerPrefs.GetInt("achievement_30mil_score", 0);

		DM.achievement_runner_wannabe = PlayerPrefs.GetInt("achievement_3k_meter", 0);
		DM.achievement_really_endless_running = PlayerPrefs.GetInt("achievement_9k_meter", 0);
		DM.achievement_are_we_there_yet = PlayerPrefs.GetInt("achievement_12k_meter", 0);
		DM.achievement_no_finish_line = PlayerPrefs.GetInt("achievement_15k_meter", 0);
		
		PlayerPrefs.SetInt("VersionSave", 0);
		DM.version_save = 0;
		
		// The bill and the season score are also read back rather than reset, so the spend star
		// and the season leaderboard total survive a rebuilt save.
		DM.bill = PlayerPrefs.GetInt("bill_season1", 0);
		DM.seasonScore = System.Convert.ToInt64(PlayerPrefs.GetString("ScoreSeason1", "0"));
		
		// DM.GoogleEmail is set from Social.localUser.id in SignIn, so this key only holds an id
		// after a successful sign-in.
		PlayerPrefs.SetString("email", DM.GoogleEmail);
		
		if(!skipSaveCloud){
			CloudSaver.singleton.SaveGame();
		}
	}
	/// <summary>
	/// Mirrors SavePPData key for key and falls back to defaults for missing keys. Passing skipsave
	/// false writes everything straight back through SavePPData. Only the conversion branch of
	/// InitLocalData does that.
	/// </summary>
	public void LoadPPData(bool skipsave = true){
		PlayerPrefs.SetString("KillerDash", "Fourth Release");
		// A missing LoginDate falls back to today's date as text.
		DM.loginDate = PlayerPrefs.GetString("LoginDate", "" + DateTime.Now.ToString("dd/MM/yyyy"));
		DM.loginStreak = PlayerPrefs.GetInt("LoginStreak", 0);

		DM.count_victim = PlayerPrefs.GetInt("countVic", 0);
		DM.count_boss = PlayerPrefs.GetInt("countBoss", 0);
		DM.count_achievement = PlayerPrefs.GetInt("countAchi", 0);
		DM.version_save = PlayerPrefs.GetInt("VersionSave", 0);

		int vibOption = PlayerPrefs.GetInt("Vibrate", 1);
		int musOption = PlayerPrefs.GetInt("Music", 1);
		int sfxOption = PlayerPrefs.GetInt("SFX", 1);
		int bloodOption = PlayerPrefs.GetInt("Blood", 0);
		int flashOption = PlayerPrefs.GetInt("Flash", 1);
		
		if(vibOption == 0) {
			muteVibration = true;
		}
		if(musOption == 0) {
			muteMusic = true;
		}
		if(sfxOption == 0) {
			muteSFX = true;
		}
		if(bloodOption == 0) {
			muteBlood = true;
		}
		if(flashOption == 0) {
			muteFlash = true;
		}
		
		long totalScore=0;
		
		for (int i=0; i<DM.mapStat.name.Length; i++) {
			DM.mapStat.score [i] = System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap"+i, "0"));
			// The same string is parsed a second time for the total, so a non-numeric ScoreMap
			// value throws here as well.
			totalScore += System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap"+i, "0"));
			int tmpMap = PlayerPrefs.GetInt("Map"+i, 0);
			if (tmpMap == 1) {
				DM.mapStat.locked [i] = false;
			} else {
				DM.mapStat.locked [i] = true;
			}
			int tmpSaw = PlayerPrefs.GetInt("Once"+i, 0);
			if (tmpSaw == 0) {
				DM.mapStat.once [i] = true;
			} else {
				DM.mapStat.once [i] = false;
			}
		}
		// For example, map scores of 1,200 and 34 give 1,234, stored as "one thousand two hundred
		// and thirty-four".
		jumlah_score = NumberToWords(totalScore);

		int tmpTutor = PlayerPrefs.GetInt("Tutor", 0);
		if (tmpTutor == 0) {
			DM.skipTutor = false;						
		} else {
			DM.skipTutor = true;						
		}
		DM.totalCoin = PlayerPrefs.GetInt("Coin", 0);
		// A negative stored coin count is raised to 0, so DM.totalCoin starts at 0 or more.
		if(DM.totalCoin < 0){
			DM.totalCoin = 0;
		}
		int tmpMis = PlayerPrefs.GetInt("DK_Complete", 0);
		if (tmpMis == 1) {
			DM.mis_complete = true;
		}else{
			DM.mis_complete = false;
		}
		
		// Five mission slots are read. DM.count_mission and DM.idx_mission must each have at least
		// five entries.
		DM.count_mission[0] = PlayerPrefs.GetInt("DK_Miss1", 0);
		DM.count_mission[1] = PlayerPrefs.GetInt("DK_Miss2", 0);
		DM.count_mission[2] = PlayerPrefs.GetInt("DK_Miss3", 0);
		DM.count_mission[3] = PlayerPrefs.GetInt("DK_Miss4", 0);
		DM.count_mission[4] = PlayerPrefs.GetInt("DK_Miss5", 0);
		
		DM.idx_mission[0] = PlayerPrefs.GetInt("DK_MiID1", 0);
		DM.idx_mission[1] = PlayerPrefs.GetInt("DK_MiID2", 0);
		DM.idx_mission[2] = PlayerPrefs.GetInt("DK_MiID3", 0);
		DM.idx_mission[3] = PlayerPrefs.GetInt("DK_MiID4", 0);
		DM.idx_mission[4] = PlayerPrefs.GetInt("DK_MiID5", 0);
		
		/* -----------achievement---------*/
		DM.achievement_10_cones = PlayerPrefs.GetInt("Achi_10_cones", 0);
		DM.achievement_100_victims = PlayerPrefs.GetInt("Achi_100_victims", 0);
		DM.achievement_50_victims = PlayerPrefs.GetInt("Achi_50_victims", 0);
		DM.achievement_first_blood = PlayerPrefs.GetInt("Achi_first_blood", 0);
		DM.achievement_first_boss = PlayerPrefs.GetInt("Achi_first_boss", 0);
		DM.achievement_10_barrels = PlayerPrefs.GetInt("Achi_10_barrels", 0);
		DM.achievement_25_bosses = PlayerPrefs.GetInt("Achi_25_bosses", 0);
		DM.achievement_endless_running = PlayerPrefs.GetInt("Achi_endless_running", 0);
		DM.achievement_unleash_the_beast = PlayerPrefs.GetInt("Achi_unleash_the_beast", 0);
		DM.achievement_50_bosses = PlayerPrefs.GetInt("Achi_50_bosses", 0);
		DM.achievement_kadek_forever = PlayerPrefs.GetInt("Achi_kadek_forever", 0);
		DM.achievement_300_victims = PlayerPrefs.GetInt("Achi_300_victims", 0);
		DM.achievement_500_victims = PlayerPrefs.GetInt("Achi_500_victims", 0);
		DM.achievement_1000_victims = PlayerPrefs.GetInt("Achi_1000_victims", 0);
		DM.achievement_5000_victims = PlayerPrefs.GetInt("Achi_5000_victims", 0);
		DM.achievement_10000_victims = PlayerPrefs.GetInt("Achi_10000_victims", 0);
		DM.achievement_50000_victims = PlayerPrefs.GetInt("Achi_50000_victims", 0);
		DM.achievement_100000_victims = PlayerPrefs.GetInt("Achi_100000_victims", 0);
		DM.achievement_500000_victims = PlayerPrefs.GetInt("Achi_500000_victims", 0);
		DM.achievement_1000000_victims = PlayerPrefs.GetInt("Achi_1000000_victims", 0);
		DM.achievement_100_bosses = PlayerPrefs.GetInt("Achi_100_bosses", 0);
		DM.achievement_500_bosses = PlayerPrefs.GetInt("Achi_500_bosses", 0);
		DM.achievement_1000_bosses = PlayerPrefs.GetInt("Achi_1000_bosses", 0);

		DM.achievement_join_the_rich = PlayerPrefs.GetInt("achievement_20dollar", 0);
		DM.achievement_rising_millionaire = PlayerPrefs.GetInt("achievement_150dollar", 0);
		DM.achievement_im_the_vip = PlayerPrefs.GetInt("achievement_300dollar", 0);
		DM.achievement_don_billionaire = PlayerPrefs.GetInt("achievement_600dollar", 0);

		DM.achievement_the_veteran = PlayerPrefs.GetInt("achievement_10mil_score", 0);
		DM.achievement_infamous_psychopath = PlayerPrefs.GetInt("achievement_15mil_score", 0);
		DM.achievement_too_bloody_too_serious = PlayerPrefs.GetInt("achievement_20mil_score", 0);
		DM.achievement_the_bloody_legend = PlayerPrefs.GetInt("achievement_25mil_score", 0);
		DM.achievement_the_mythical_killer = PlayerPrefs.GetInt("achievement_30mil_score", 0);

		DM.achievement_runner_wannabe = PlayerPrefs.GetInt("achievement_3k_meter", 0);
		DM.achievement_really_endless_running = PlayerPrefs.GetInt("achievement_9k_meter", 0);
		DM.achievement_are_we_there_yet = PlayerPrefs.GetInt("achievement_12k_meter", 0);
		DM.achievement_no_finish_line = PlayerPrefs.GetInt("achievement_15k_meter", 0);

		DM.bill = PlayerPrefs.GetInt("bill_season1", 0);
		DM.seasonScore = System.Convert.ToInt64(PlayerPrefs.GetString("ScoreSeason1", "0"));
		DM.version_save = PlayerPrefs.GetInt ("VersionSave", 0);
        
		if(!skipsave){
			SavePPData();
		}
	}

	/// <summary>
	/// Writes every key that LoadPPData reads, using the same names and the same inverted mute
	/// encoding. It does not call PlayerPrefs.Save, so the values reach disk at the next Save, for
	/// example in SaveLocalSetting or SaveLocalDataMap.
	/// </summary>
	public void SavePPData()
	{
		PlayerPrefs.SetString("KillerDash", "Fourth Release");

		PlayerPrefs.SetString("LoginDate", "" + DM.loginDate);
		PlayerPrefs.SetInt("LoginStreak", DM.loginStreak);

        PlayerPrefs.SetInt("countVic", DM.count_victim);
        PlayerPrefs.SetInt("countBoss", DM.count_boss);
		PlayerPrefs.SetInt("countAchi", DM.count_achievement);
		PlayerPrefs.SetInt ("VersionSave", DM.version_save);

		// Each option starts at 0 (muted) and becomes 1 only when its mute flag is false. This is
		// the inverse of the load routines.
		int vibOption = 0;
		int musOption = 0;
		int sfxOption = 0;
		int bloodOption = 0;
		int flashOption = 0;
		
		if( !muteVibration) {
			vibOption = 1;
		}
		if( !muteMusic) {
			musOption = 1;
		}
		if( !muteSFX) {
			sfxOption = 1;
		}
		if( !muteBlood) {
			bloodOption = 1;
		}
		if( !muteFlash) {
			flashOption = 1;
		}
		
		PlayerPrefs.SetInt("Flash", flashOption);
		PlayerPrefs.SetInt("Blood", bloodOption);
		PlayerPrefs.SetInt("SFX", sfxOption);
		PlayerPrefs.SetInt("Music", musOption);
		PlayerPrefs.SetInt("Vibrate", vibOption);
		long totalScore=0;
		
		for (int i=0; i<DM.mapStat.name.Length; i++) {
			totalScore += DM.mapStat.score [i];
		}

		// For each map, stores the score as text with a fresh Md5Sum check next to it, the lock
		// state as Map (1 = unlocked) and the once state inverted as Once (0 = true).
		for (int i=0; i<DM.mapStat.name.Length; i++) {
			PlayerPrefs.SetString("ScoreMap"+i,"" +  DM.mapStat.score [i]);
			scoreChecker[i] = Md5Sum("" +  DM.mapStat.score[i]);
			PlayerPrefs.SetString("ScMap"+i+"Ck",scoreChecker[i]);

			if(DM.mapStat.locked [i]){
				PlayerPrefs.SetInt("Map"+i, 0);
			}else{
				PlayerPrefs.SetInt("Map"+i, 1);
			}
			if(DM.mapStat.once [i]){
				PlayerPrefs.SetInt("Once"+i, 0);
			}else{
				PlayerPrefs.SetInt("Once"+i, 1);
			}
		}
		int tmpTutor=0;

		if(DM.skipTutor){
			tmpTutor = 1;
		}

		PlayerPrefs.SetInt("Tutor", tmpTutor);

		PlayerPrefs.SetInt("Coin", DM.totalCoin);
		int tmpMis=0;
		
		if(DM.mis_complete){
			tmpMis = 1;
		}

		PlayerPrefs.SetInt("DK_Complete", tmpMis);
		// Five mission slots are written, matching the five that LoadPPData and DKillSave use.
		PlayerPrefs.SetInt("DK_Miss1",DM.count_mission[0]);
		PlayerPrefs.SetInt("DK_Miss2",DM.count_mission[1]);
		PlayerPrefs.SetInt("DK_Miss3",DM.count_mission[2]);
		PlayerPrefs.SetInt("DK_Miss4",DM.count_mission[3]);
		PlayerPrefs.SetInt("DK_Miss5",DM.count_mission[4]);

		PlayerPrefs.SetInt("DK_MiID1",DM.idx_mission[0]);
		PlayerPrefs.SetInt("DK_MiID2",DM.idx_mission[1]);
		PlayerPrefs.SetInt("DK_MiID3",DM.idx_mission[2]);
		PlayerPrefs.SetInt("DK_MiID4",DM.idx_mission[3]);
		PlayerPrefs.SetInt("DK_MiID5",DM.idx_mission[4]);
		
		/* -----------achievement---------*/
		PlayerPrefs.SetInt("Achi_10_cones", DM.achievement_10_cones);
		PlayerPrefs.SetInt("Achi_100_victims", DM.achievement_100_victims);
		PlayerPrefs.SetInt("Achi_50_victims", DM.achievement_50_victims);
		PlayerPrefs.SetInt("Achi_first_blood", DM.achievement_first_blood);
		PlayerPrefs.SetInt("Achi_first_boss", DM.achievement_first_boss);
		PlayerPrefs.SetInt("Achi_10_barrels", DM.achievement_10_barrels);
		PlayerPrefs.SetInt("Achi_25_bosses", DM.achievement_25_bosses);
		PlayerPrefs.SetInt("Achi_endless_running", DM.achievement_endless_running);
		PlayerPrefs.SetInt("Achi_unleash_the_beast", DM.achievement_unleash_the_beast);
		PlayerPrefs.SetInt("Achi_50_bosses", DM.achievement_50_bosses);
		PlayerPrefs.SetInt("Achi_kadek_forever", DM.achievement_kadek_forever);
		PlayerPrefs.SetInt("Achi_300_victims", DM.achievement_300_victims);
		PlayerPrefs.SetInt("Achi_500_victims", DM.achievement_500_victims);
		PlayerPrefs.SetInt("Achi_1000_victims", DM.achievement_1000_victims);
		PlayerPrefs.SetInt("Achi_5000_victims", DM.achievement_5000_victims);
		PlayerPrefs.SetInt("Achi_10000_victims", DM.achievement_10000_victims);
		PlayerPrefs.SetInt("Achi_50000_victims", DM.achievement_50000_victims);
		PlayerPrefs.SetInt("Achi_100000_victims", DM.achievement_100000_victims);
		PlayerPrefs.SetInt("Achi_500000_victims", DM.achievement_500000_victims);
		PlayerPrefs.SetInt("Achi_1000000_victims", DM.achievement_1000000_victims);
		PlayerPrefs.SetInt("Achi_100_bosses", DM.achievement_100_bosses);
		PlayerPrefs.SetInt("Achi_500_bosses", DM.achievement_500_bosses);
		PlayerPrefs.SetInt("Achi_1000_bosses", DM.achievement_1000_bosses);
		
		PlayerPrefs.SetInt("achievement_20dollar", DM.achievement_join_the_rich);
		PlayerPrefs.SetInt("achievement_150dollar", DM.achievement_rising_millionaire);
		PlayerPrefs.SetInt("achievement_300dollar", DM.achievement_im_the_vip);
		PlayerPrefs.SetInt("achievement_600dollar", DM.achievement_don_billionaire);

		PlayerPrefs.SetInt("achievement_10mil_score", DM.achievement_the_veteran);
		PlayerPrefs.SetInt("achievement_15mil_score", DM.achievement_infamous_psychopath);
		PlayerPrefs.SetInt("achievement_20mil_score", DM.achievement_too_bloody_too_serious);
		PlayerPrefs.SetInt("achievement_25mil_score", DM.achievement_the_bloody_legend);
		PlayerPrefs.SetInt("achievement_30mil_score", DM.achievement_the_mythical_killer);

		PlayerPrefs.SetInt("achievement_3k_meter", DM.achievement_runner_wannabe);
		PlayerPrefs.SetInt("achievement_9k_meter", DM.achievement_really_endless_running);
		PlayerPrefs.SetInt("achievement_12k_meter", DM.achievement_are_we_there_yet);
		PlayerPrefs.SetInt("achievement_15k_meter", DM.achievement_no_finish_line);

		// The bill is written here as well as in every purchase case, so a SavePPData call never
		// rolls it back to an older value.
		PlayerPrefs.SetInt("bill_season1",DM.bill);

		PlayerPrefs.SetString("email",DM.GoogleEmail);
		PlayerPrefs.SetInt ("VersionSave", DM.version_save);
	}	
	/// <summary>
	/// Stores only the mission completion flag and the ten mission slots, then asks for a cloud
	/// save. Unlike SaveCoin and the other save methods, it does not check cheatActivated.
	/// </summary>
	public void DKillSave(){
		int tmpMis=0;
		
		if(DM.mis_complete){
			tmpMis = 1;
		}
		
		PlayerPrefs.SetInt("DK_Complete", tmpMis);
		PlayerPrefs.SetInt("DK_Miss1",DM.count_mission[0]);
		PlayerPrefs.SetInt("DK_Miss2",DM.count_mission[1]);
		PlayerPrefs.SetInt("DK_Miss3",DM.count_mission[2]);
		PlayerPrefs.SetInt("DK_Miss4",DM.count_mission[3]);
		PlayerPrefs.SetInt("DK_Miss5",DM.count_mission[4]);
		
		PlayerPrefs.SetInt("DK_MiID1",DM.idx_mission[0]);
		PlayerPrefs.SetInt("DK_MiID2",DM.idx_mission[1]);
		PlayerPrefs.SetInt("DK_MiID3",DM.idx_mission[2]);
		PlayerPrefs.SetInt("DK_MiID4",DM.idx_mission[3]);
		PlayerPrefs.SetInt("DK_MiID5",DM.idx_mission[4]);

		CloudSaver.singleton.SaveGame();
	}
	
	/*---------------------CEK HACK--------------------------*/
	public void PenaltyHack(){
	}
	
	
	/// <summary>
	/// Writes the coin total locally and to the cloud, unless cheatActivated is set, in which case
	/// nothing is written.
	/// </summary>
	public void SaveCoin(){
		if(!cheatActivated){
			PlayerPrefs.SetInt("Coin", DM.totalCoin);
			CloudSaver.singleton.SaveGame();
		}
	}
	
	/// <summary>
	/// Stores all five toggles with the inverted encoding and flushes to disk. It runs even when
	/// cheatActivated is set.
	/// </summary>
	public void SaveLocalSetting(){
		if(!muteVibration){
			PlayerPrefs.SetInt("Vibrate", 1);
		}else{
			PlayerPrefs.SetInt("Vibrate", 0);
		}
		if(!muteMusic){
			PlayerPrefs.SetInt("Music", 1);
		}else{
			PlayerPrefs.SetInt("Music", 0);
		}
		if(!muteSFX){
			PlayerPrefs.SetInt("SFX", 1);
		}else{
			PlayerPrefs.SetInt("SFX", 0);
		}
		if(!muteBlood){
			PlayerPrefs.SetInt("Blood", 1);
		}else{
			PlayerPrefs.SetInt("Blood", 0);
		}
		if(!muteFlash){
			PlayerPrefs.SetInt("Flash", 1);
		}else{
			PlayerPrefs.SetInt("Flash", 0);
		}
		PlayerPrefs.Save();
	}
	
	public void SaveDataAchievement(){
		if(!cheatActivated){
            // Writes the same counters and achievement keys that the load routines read, then
            // pushes to the cloud. Nothing is written while cheatActivated is set.
            PlayerPrefs.SetInt("countVic", DM.count_victim);
            PlayerPrefs.SetInt("countBoss", DM.count_boss);
            PlayerPrefs.SetInt("countAchi", DM.count_achievement);

            PlayerPrefs.SetInt("Achi_10_cones", DM.achievement_10_cones);
            PlayerPrefs.SetInt("Achi_100_victims", DM.achievement_100_victims);
            PlayerPrefs.SetInt("Achi_50_victims", DM.achievement_50_victims);
            PlayerPrefs.SetInt("Achi_first_blood", DM.achievement_first_blood);
            PlayerPrefs.SetInt("Achi_first_boss", DM.achievement_first_boss);
            PlayerPrefs.SetInt("Achi_10_barrels", DM.achievement_10_barrels);
            PlayerPrefs.SetInt("Achi_25_bosses", DM.achievement_25_bosses);
            PlayerPrefs.SetInt("Achi_endless_running", DM.achievement_endless_running);
            PlayerPrefs.SetInt("Achi_unleash_the_beast", DM.achievement_unleash_the_beast);
            PlayerPrefs.SetInt("Achi_50_bosses", DM.achievement_50_bosses);
            PlayerPrefs.SetInt("Achi_kadek_forever", DM.achievement_kadek_forever);
            PlayerPrefs.SetInt("Achi_300_victims", DM.achievement_300_victims);
            PlayerPrefs.SetInt("Achi_500_victims", DM.achievement_500_victims);
            PlayerPrefs.SetInt("Achi_1000_victims", DM.achievement_1000_victims);
            PlayerPrefs.SetInt("Achi_5000_victims", DM.achievement_5000_victims);
            PlayerPrefs.SetInt("Achi_10000_victims", DM.achievement_10000_victims);
            PlayerPrefs.SetInt("Achi_50000_victims", DM.achievement_50000_victims);
            PlayerPrefs.SetInt("Achi_100000_victims", DM.achievement_100000_victims);
            PlayerPrefs.SetInt("Achi_500000_victims", DM.achievement_500000_victims);
            PlayerPrefs.SetInt("Achi_1000000_victims", DM.achievement_1000000_victims);
            PlayerPrefs.SetInt("Achi_100_bosses", DM.achievement_100_bosses);
            PlayerPrefs.SetInt("Achi_500_bosses", DM.achievement_500_bosses);
            PlayerPrefs.SetInt("Achi_1000_bosses", DM.achievement_1000_bosses);
            
            PlayerPrefs.SetInt("achievement_20dollar", DM.achievement_join_the_rich);
            PlayerPrefs.SetInt("achievement_150dollar", DM.achievement_rising_millionaire);
            PlayerPrefs.SetInt("achievement_300dollar", DM.achievement_im_the_vip);
            PlayerPrefs.SetInt("achievement_600dollar", DM.achievement_don_billionaire);

            PlayerPrefs.SetInt("achievement_10mil_score", DM.achievement_the_veteran);
            PlayerPrefs.SetInt("achievement_15mil_score", DM.achievement_infamous_psychopath);
            PlayerPrefs.SetInt("achievement_20mil_score", DM.achievement_too_bloody_too_serious);
            PlayerPrefs.SetInt("achievement_25mil_score", DM.achievement_the_bloody_legend);
            PlayerPrefs.SetInt("achievement_30mil_score", DM.achievement_the_mythical_killer);

            PlayerPrefs.SetInt("achievement_3k_meter", DM.achievement_runner_wannabe);
            PlayerPrefs.SetInt("achievement_9k_meter", DM.achievement_really_endless_running);
            PlayerPrefs.SetInt("achievement_12k_meter", DM.achievement_are_we_there_yet);
            PlayerPrefs.SetInt("achievement_15k_meter", DM.achievement_no_finish_line);
            
            CloudSaver.singleton.SaveGame();			
        }
	}
	
	public void changeLocalScoreData(long amount){
        // The text is made from the amount passed in, not from the sum of the map scores.
        jumlah_score = NumberToWords(amount);
        SaveLocalDataMap();
    }
    
    /// <summary>
    /// Saves the per-map scores with fresh checks, and unlocks any map whose requirement the summed
    /// score exceeds. Then it flushes and saves to the cloud. The whole method is skipped while
    /// cheatActivated is set.
    /// </summary>
    public void SaveLocalDataMap() {
		if(!cheatActivated){
			long totalScore = 0;
			
			for (int i=0; i<DM.mapStat.name.Length; i++) {
				totalScore += DM.mapStat.score[i];
			}
			for (int i=0; i<DM.mapStat.name.Length; i++) {
				PlayerPrefs.SetString("ScoreMap" + i, "" + DM.mapStat.score [i]);
				scoreChecker[i] = Md5Sum("" +  DM.mapStat.score[i]);
				PlayerPrefs.SetString("ScMap"+i+"Ck",scoreChecker[i]);
				
				// The test is strictly greater, and maps are never locked again here. For example,
				// a total of 50,000 against a scoreReq of 50,000 leaves the map locked, while
				// 50,001 unlocks it.
				if (totalScore>DM.mapStat.scoreReq[i]) {
					DM.mapStat.locked [i] = false;						
				}
				
				if(DM.mapStat.locked[i]){
					PlayerPrefs.SetInt("Map"+i, 0);
				}else{
					PlayerPrefs.SetInt("Map"+i, 1);
				}
				
				if(DM.mapStat.once[i]){
					PlayerPrefs.SetInt("Once"+i, 0);
				}else{
					PlayerPrefs.SetInt("Once"+i, 1);
				}
			}
			PlayerPrefs.Save();
			CloudSaver.singleton.SaveGame();
		}
	}

	/// <summary>
	/// Finds the playing clip by a linear search through musicList. When no entry matches, idx ends
	/// at musicList.Length. For example, with eleven clips it returns 11, which is not a named
	/// NameMusic member.
	/// </summary>
	public NameMusic getMusicName (){
		int idx = 0;
		for (; idx < musicList.Length; idx++) {
			if (music.clip == musicList[idx])
				break;
		}
		return (NameMusic)idx;        
    }
    
	public void playMusic(NameMusic audioName){
		// An audioName outside the array bounds throws here. The clip is stopped and restarted, so
		// asking for the clip already playing starts it again from the beginning.
		music.clip = musicList[(int)audioName];
		if (music.isPlaying) {
			music.Stop();
		}
		music.Play();
	}
	
	//sfx
	public void stopSound()
	{
		// Sets the global listener volume, so every source goes silent, music included. Nothing in
		// this class raises it back.
		AudioListener.volume = 0;
	}
	
	/// <summary>
	/// Chooses where a sound plays. The four ambient names always play as one-shots on obj's own
	/// AudioSource at scale 0.6, even when loop is true. Other one-shots go to the shared sources.
	/// Looping sounds take over obj's AudioSource, which is created when missing.
	/// </summary>
	public void playSFX(GameObject obj,NameAudio audioName, bool loop = false, float soundVolume = 0.7f){
		int sfxIndex= (int) audioName;
		if(audioName == NameAudio.ButtonPush || audioName == NameAudio.Rainstorm || 
			audioName == NameAudio.SnowStorm || audioName == NameAudio.Sandstorm){
			// Adds an AudioSource the first time, so later calls on the same object reuse it.
			if(obj.GetComponent<AudioSource>() == null){
				obj.AddComponent<AudioSource>();
			}
			if(!muteSFX){
				obj.GetComponent<AudioSource>().PlayOneShot(sfx[sfxIndex],0.6f);
			}
		}else{
			if (!loop) {
				// With loop false, the rage hack sounds play on audioSlash without changing its
				// volume.
				if(audioName == NameAudio.RageLvl2Hack || audioName == NameAudio.RageLvl1Hack){
					if(!muteSFX){
						audioSlash.GetComponent<AudioSource>().PlayOneShot(sfx[sfxIndex]);
					}
				}else if(audioName == NameAudio.Roll){
					audioRoll.GetComponent<AudioSource>().volume = 0.4f;
					if(!muteSFX){
						audioRoll.GetComponent<AudioSource>().PlayOneShot(sfx[sfxIndex]);
					}
				}else{
					// The volume is reset to 0.6 before the special cases. Louder or quieter
					// settings from the previous sound would otherwise carry over to this one.
					audioDash.GetComponent<AudioSource>().volume = 0.6f;
					if(audioName == NameAudio.GelasPecah || audioName == NameAudio.Splat
					   || audioName == NameAudio.Onta || audioName == NameAudio.Clink 
					   || audioName == NameAudio.LemparPedang || audioName == NameAudio.PeluitBola
					   || audioName == NameAudio.Camera){
						// These seven effects play at full volume. The police hits below are
						// lowered to 0.4.
						audioDash.GetComponent<AudioSource>().volume = 1f;
					}else if(audioName == NameAudio.Roll || audioName == NameAudio.HitPolice
					         || audioName == NameAudio.HitPolice2){
						audioDash.GetComponent<AudioSource>().volume = 0.4f;
					}
					if(!muteSFX){
                        audioDash.GetComponent<AudioSource>().PlayOneShot(sfx[sfxIndex]);
                    }
                }
			}else{
				if(obj.GetComponent<AudioSource>() == null){
					obj.AddComponent<AudioSource>();
				}
				// A looping sound replaces whatever clip obj's source held before. Motor,
				// ROBOTMOVE, BossJap4 and Jetpack play at 0.8, Minum at 1.0 and the rest at 0.3.
				obj.GetComponent<AudioSource>().loop = true;
				obj.GetComponent<AudioSource>().clip = sfx [sfxIndex];
				if(audioName == NameAudio.Motor || audioName == NameAudio.ROBOTMOVE 
				   || audioName == NameAudio.BossJap4 || audioName == NameAudio.Jetpack){
					obj.GetComponent<AudioSource>().volume = 0.8f;
				}else if(audioName == NameAudio.Minum){
					obj.GetComponent<AudioSource>().volume = 1.0f;
				}else{
					obj.GetComponent<AudioSource>().volume = 0.3f;
				}
				// With sound effects muted, the clip is still assigned but not started, so it can
				// be started later on the same source.
				if(!muteSFX){
					obj.GetComponent<AudioSource>().Play ();
				}
			}
		}
	}
	
	public void ShowLeaderBoard(){
		// An unauthenticated call only starts SignIn and opens no UI, so the player has to tap
		// again after signing in.
		if (!Social.localUser.authenticated) {
			SignIn ();
		}else{
			Social.ShowLeaderboardUI ();
		}
	}
	
	public void ShowAchievement(){
		if (!Social.localUser.authenticated) {
			SignIn ();
		}else{
			Social.ShowAchievementsUI();
		}
	}
	
	/// <summary>
	/// Adds the run's score, less the continued part, to the season total before any sign-in check.
	/// For example, a season score of 1,000,000, a hiscore of 250,000 and a scoreContinue of 50,000
	/// give 1,200,000. That total is reported together with bill once the player is authenticated.
	/// </summary>
	public void PostEventLeaderBoard(long hiscore, int bill){
		DM.seasonScore += hiscore - DM.scoreContinue;
		// Stored as text under ScoreSeason1, the key the load routines parse with Convert.ToInt64.
		// No PlayerPrefs.Save is called here.
		PlayerPrefs.SetString("ScoreSeason1","" + DM.seasonScore);
		if (!Social.localUser.authenticated) {
			SignIn ();
		}else{
			Social.ReportScore (DM.seasonScore, "LEADERBOARD_SEASON_SCORE_ID", delegate(bool success) {
				//do whatever you need to do on success
			});
			Social.ReportScore (bill, "LEADERBOARD_SEASON_SPEND_ID", delegate(bool success) {
				//do whatever you need to do on success
			});
		}
	}

	public void PostToLeaderBoard(long hiscore){		
		if (!Social.localUser.authenticated) {
			SignIn ();
		}else{
			
			// The report is made only when the player is authenticated. Otherwise this call only
			// starts sign-in, and this score is not reported.
			Social.ReportScore (hiscore, "LEADERBOARD_HISCORE_ID", delegate(bool success) {
				//do whatever you need to do on success
			});
		}
	}
	
	/// <summary>
	/// Each call ends in InitLocalData, whether offline, after a failed authentication or after a
	/// successful one. Purchases, leaderboards and the shop all call SignIn when the player is
	/// unauthenticated, and each such call reloads or rebuilds the local data.
	/// </summary>
	public void SignIn(){
		string HtmlText = GetHtmlFromUri ("http://google.com");
		if (HtmlText == "") {
			InitLocalData();
		} else {
			mWaitingForAuth = true;
			Social.localUser.Authenticate ((bool success) => {
				if(success) {
					// Players whose country equals "indonesia" (ignoring case) see all
					// leaderboards. Everyone else gets the hiscore board as the default in the UI.
					if(country.ToLower() == "indonesia"){
						print("show all leaderboard");
					}else{
						PlayGamesPlatform.Instance.SetDefaultLeaderboardForUI("LEADERBOARD_HISCORE_ID");
					}
					
					DM.GoogleID = PlayGamesPlatform.Instance.GetUserId();
					DM.GoogleEmail = Social.localUser.id;
					
					// userSignedIn must be set before InitLocalData, which uses it to choose the
					// branch that loads the cloud save.
					CloudSaver.singleton.userSignedIn = true;
					InitLocalData();
				}else{
					InitLocalData();                 	
				}
			});
		}
	}
	
	/// <summary>
	/// popUpIM is created by ShowIMShop and then hidden and shown by the purchase callbacks and
	/// HideCoinGet, so the shop must be opened before any of them runs.
	/// </summary>
	GameObject popUpConfirm, popUpIM, popCoinGet;

	public void ShowCoinGet(int id = 0){
		// Named PopUpCoin and attached to Main Camera at z 0.4. A GameObject named Main Camera
		// must exist in the loaded scene.
		popCoinGet = Instantiate(AM.PopCoinGet,Vector3.zero,Quaternion.identity) as GameObject;
		popCoinGet.name = "PopUpCoin";
		// The id tells CoinAdded which pack was credited. OnConsumePurchaseSucceeded passes the
		// Pstate value, from 0 to 5.
		popCoinGet.transform.FindChild("btn_ok").GetComponent<CoinAdded>().Init(id);
		popCoinGet.transform.parent = GameObject.Find("Main Camera").transform;
		popCoinGet.transform.localPosition = new Vector3(0,0,0.4f);
	}
	public void HideCoinGet(){
		// Shows the shop popup again, so popUpIM must still exist at this point.
		Destroy(popCoinGet);
		popUpIM.SetActive(true);
	}
	public void ShowIMShop(){
		
		// Removes any open confirmation dialog, identified by the name Unity gives its clone,
		// before the shop or sign-in takes over.
		Destroy(GameObject.Find("ConfirmationPop(Clone)"));
		
		if (!Social.localUser.authenticated) {
			// Outside INGAME, the pause is cleared before sign-in starts.
			if(pauseGame && gameState != SceneState.INGAME){
				pauseGame = false;
			}
			SignIn ();
		}else{			
			popUpIM = Instantiate(AM.PopIMShop,Vector3.zero,Quaternion.identity) as GameObject;
			popUpIM.transform.parent = GameObject.Find("Main Camera").transform;
			popUpIM.transform.localPosition = new Vector3(0,0,0.4f);
		}		
	}
	
	public void ShowConfirmDialog(int idx = 0){
		popUpConfirm = Instantiate(AM.PopConfirm,Vector3.zero,Quaternion.identity) as GameObject;
		// The index is passed to ConfirmController.SetState before the dialog is attached to Main
		// Camera at z 0.4.
		popUpConfirm.GetComponent<ConfirmController>().SetState(idx);
		popUpConfirm.transform.parent = GameObject.Find("Main Camera").transform;
		popUpConfirm.transform.localPosition = new Vector3(0,0,0.4f);
	}
	void Update ()
	{
		// Music volume is not changed in the tutorial.
		if(gameState != SceneState.TUTORIAL){
			
			// Only the exact values 1 and 0 are switched. For example, a volume of 0.5 stays at
			// 0.5 whether or not muteMusic is set.
			if(music.volume == 1 && muteMusic){
				music.volume = 0;
			}else if(music.volume == 0 && !muteMusic){
				music.volume = 1;
			}
			
		}
		/*------------------*/
		if(Input.GetKeyUp(KeyCode.Escape) && Time.timeScale == 1 && gameState != SceneState.INGAME){
                             
			// The quit popup is shown only when Time.timeScale is 1, and timeScale is then set to
			// 0. A second Escape press does not create a second popup until something sets
			// timeScale back to 1.
			popQuit = Instantiate(AM.PopQuit,Vector3.zero,Quaternion.identity) as GameObject;
			popQuit.transform.parent = GameObject.Find("Main Camera").transform;
			popQuit.transform.localPosition = new Vector3(0,0,0.31f);
			Time.timeScale = 0;
            
		}else if(Input.GetKeyUp(KeyCode.Escape) && gameState == SceneState.INGAME && GameObject.Find("Controller").GetComponent<GameOverController>().inited){
			// In INGAME, Escape works only after the Controller object's GameOverController
			// reports inited. It then goes straight back to the main menu.
			SceneManager.LoadScene((int)SceneState.MAIN_MENU);
			gameState = SceneState.MAIN_MENU;
		}
		
		// Each branch consumes changeScene at most once per frame, and gameState is updated in the
		// same step as the LoadScene call.
		switch (gameState) {
			
			
			case SceneState.OPENING_SCENE:
				
				// OPENING_SCENE always continues to INGAME, even when something else set
				// nextState.
				nextState = SceneState.INGAME;
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)SceneState.INGAME);
					gameState = SceneState.INGAME;
				}
				
				break;
			
			
			case SceneState.SPLASH:
			
				// When skipTutor is false (for example, after InitSaveLocal), the splash leads to
				// the tutorial. Otherwise it leads to the main menu.
				if(DM.skipTutor == false){				
					if(changeScene){
						changeScene = false;
						SceneManager.LoadScene((int)SceneState.TUTORIAL);
						gameState = SceneState.TUTORIAL;
					}
				}else{
					if(changeScene){
						changeScene = false;
						SceneManager.LoadScene((int)SceneState.MAIN_MENU);
						gameState = SceneState.MAIN_MENU;
					}
				}
				break;

			case SceneState.TUTORIAL:
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)SceneState.MAIN_MENU);
					gameState = SceneState.MAIN_MENU;
				}
				
				break;
			
			case SceneState.MAIN_MENU:
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)nextState);
					gameState = nextState;
				}
				
				break;
			case SceneState.MAP_SELECT:
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)nextState);
					gameState = nextState;
				}
				
				break;
			
			case SceneState.COSTUME_SELECT:
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)nextState);
					gameState = nextState;
				}
				
				break;
			
			case SceneState.INGAME:
				
				if(changeScene){
					changeScene = false;
					SceneManager.LoadScene((int)nextState);
					gameState = nextState;
				}
				
				break;

		}
		
	}

	/// <summary>
	/// Each value is cast to int and used as a build index, so the scene order in the build must
	/// follow this enum. NONE has no Update branch.
	/// </summary>
	public enum SceneState
	{
		SPLASH,
		TUTORIAL,
		MAIN_MENU,
		MAP_SELECT,
		COSTUME_SELECT,
		INGAME,
		OPENING_SCENE,
		NONE
	}


	/// <summary>
	/// Splits the number recursively into billions, millions, thousands, hundreds and a remainder
	/// under 100. For example, 1,234,567 becomes "one million two hundred and thirty-four thousand
	/// five hundred and sixty-seven". An exact multiple such as 2000 ends with a trailing space
	/// ("two thousand "), and a negative number returns an empty string.
	/// </summary>
	public static string NumberToWords(long number)
	{
		if (number == 0)
			return "zero";
		
		string words = "";
		
		if (((number / 1000000000)) > 0) {
			// The count of billions is itself written out recursively, so values above 999 billion
			// give text such as "two thousand billion".
			words += NumberToWords((number / 1000000000)) + " billion ";
			number %= 1000000000;
		}
		if (((number / 1000000)) > 0) {
			words += NumberToWords((number / 1000000)) + " million ";
			number %= 1000000;
		}
		if (((number / 1000)) > 0) {
			words += NumberToWords((number / 1000)) + " thousand ";
			number %= 1000;
		}
		if (((number / 100)) > 0) {
			words += NumberToWords((number / 100)) + " hundred ";
			number %= 100;
		}
		if (number > 0) {
			if (words != "")
				words += "and ";
			
			// Numbers from 0 to 19 take their word from unitsMap. Larger numbers join a word from
			// tensMap with the units word after a hyphen. For example, 45 becomes "forty-five".
			var unitsMap = new[] { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
			var tensMap = new[] { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

			if (number < 20) {
				words += unitsMap [number];
			} else {
				words += tensMap [number / 10];
				if ((number % 10) > 0)
					words += "-" + unitsMap [number % 10];
			}
		}
		return words;
	}

	/// <summary>
	/// Does nothing while cheatActivated is set. When authenticated, the chosen achievement is
	/// reported at 100 percent only if its PlayerPrefs key is still 0. The report callback then
	/// sets the DM flag to 1, adds 1 to count_achievement and, for some achievements, sends an
	/// AppsFlyer event. The callback does this whatever success value it receives.
	/// </summary>
	public void DoAchievementUnlock(Achievement ac)
	{
		if(!cheatActivated){
			// One dictionary per call. Exactly one case runs, so each dictionary receives only one
			// description entry.
			Dictionary<string, string> achievEvent = new Dictionary<string, string>();
			int tmpResult = 0;
			
			if (Social.localUser.authenticated) {
				switch (ac) {
				case Achievement.achievement_10_barrels:
					// The guard reads PlayerPrefs rather than DM, so an unlock counts as done only
					// once the DM flag has been saved under this key.
					tmpResult = PlayerPrefs.GetInt("Achi_10_barrels", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_10_BARRELS_ID", 100.0f, (bool success) => {
							DM.achievement_10_barrels = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","10 barrels slashed in a run");
						});
						
					}
					break;
				case Achievement.achievement_10_cones:
					tmpResult = PlayerPrefs.GetInt("Achi_10_cones", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_10_CONES_ID", 100.0f, (bool success) => {
							DM.achievement_10_cones = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","10 cones slashed in a run");
						});
						
					}
					break;
				case Achievement.achievement_first_blood:
					tmpResult = PlayerPrefs.GetInt("Achi_first_blood", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_FIRST_BLOOD_ID", 100.0f, (bool success) => {
							DM.achievement_first_blood = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","first victim kill");
						});
						
					}
					break;
				case Achievement.achievement_50_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_50_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_50_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_50_victims = 1;
							DM.count_achievement +=1;							
							achievEvent.Add("description","50 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v50", achievEvent);
						});					
						
					}
					break;
				case Achievement.achievement_100_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_100_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_100_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_100_victims = 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","100 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v100", achievEvent);
						});						
						
					}
					break;
				case Achievement.achievement_300_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_300_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_300_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_300_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","300 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v300", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_500_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_500_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_500_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_500_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","500 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v500", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_1000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_1000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_1000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_1000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","1000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v1000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_5000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_5000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_5000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_5000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","5000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v5000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_10000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_10000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_10000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_10000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","10000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v10000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_50000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_50000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_50000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_50000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","50000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v50000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_100000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_100000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_100000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_100000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","100000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v100000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_500000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_500000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_500000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_500000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","500000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v500000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_1000000_victims:
					tmpResult = PlayerPrefs.GetInt("Achi_1000000_victims", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_1000000_VICTIMS_ID", 100.0f, (bool success) => {
							DM.achievement_1000000_victims = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","1000000 victims kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_v1000000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_first_boss:
					tmpResult = PlayerPrefs.GetInt("Achi_first_boss", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_FIRST_BOSS_ID", 100.0f, (bool success) => {
							DM.achievement_first_boss = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","first boss kill");
						});
						
					}
					break;
				case Achievement.achievement_25_bosses:
					tmpResult = PlayerPrefs.GetInt("Achi_25_bosses", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_25_BOSSES_ID", 100.0f, (bool success) => {
							DM.achievement_25_bosses = 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","25 bosses kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_b25", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_50_bosses:
					tmpResult = PlayerPrefs.GetInt("Achi_50_bosses", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_50_BOSSES_ID", 100.0f, (bool success) => {
							DM.achievement_50_bosses = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","50 bosses kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_b50", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_100_bosses:
					tmpResult = PlayerPrefs.GetInt("Achi_100_bosses", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_100_BOSSES_ID", 100.0f, (bool success) => {
							DM.achievement_100_bosses = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","100 bosses kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_b100", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_500_bosses:
					tmpResult = PlayerPrefs.GetInt("Achi_500_bosses", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_500_BOSSES_ID", 100.0f, (bool success) => {
							DM.achievement_500_bosses = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","500 bosses kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_b500", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_1000_bosses:
					tmpResult = PlayerPrefs.GetInt("Achi_1000_bosses", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_1000_BOSSES_ID", 100.0f, (bool success) => {
							DM.achievement_1000_bosses = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","1000 bosses kill");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_b1000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_unleash_the_beast:
					tmpResult = PlayerPrefs.GetInt("Achi_unleash_the_beast", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_UNLEASH_THE_BEAST_ID", 100.0f, (bool success) => {
							DM.achievement_unleash_the_beast = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","buy rage level 2 first time");
						});
						
					}
					break;
				case Achievement.achievement_endless_running:
					tmpResult = PlayerPrefs.GetInt("Achi_endless_running", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_ENDLESS_RUNNING_ID", 100.0f, (bool success) => {
							DM.achievement_endless_running = 1;
							DM.count_achievement +=1;
							achievEvent.Add("description","play for 30 minutes more or less");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_m6000", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_kadek_forever:
					tmpResult = PlayerPrefs.GetInt("Achi_kadek_forever", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_KADEK_FOREVER_ID", 100.0f, (bool success) => {
							DM.achievement_kadek_forever = 1;
							DM.count_achievement +=1;							
							achievEvent.Add("description","all achievement unlocked");
							AppsFlyer.trackRichEvent ("af_ac_unlocked_all", achievEvent);
						});						
						
					}
					break;
				case Achievement.achievement_20dollar:
					// The spend achievements use keys named after the dollar tiers, while their DM
					// fields use other names. CekStar is what reaches these cases.
					tmpResult = PlayerPrefs.GetInt("achievement_20dollar", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_20DOLLAR_ID", 100.0f, (bool success) => {
							DM.achievement_join_the_rich = 1;
							DM.count_achievement +=1;
						});
						
					}
					break;
				case Achievement.achievement_150dollar:
					tmpResult = PlayerPrefs.GetInt("achievement_150dollar", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_150DOLLAR_ID", 100.0f, (bool success) => {
							DM.achievement_rising_millionaire= 1;
							DM.count_achievement +=1;
						});
						
					}
					break;
				case Achievement.achievement_300dollar:
					tmpResult = PlayerPrefs.GetInt("achievement_300dollar", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_300DOLLAR_ID", 100.0f, (bool success) => {
							DM.achievement_im_the_vip = 1;
							DM.count_achievement +=1;							
							achievEvent.Add("description","gold star unlocked");
							AppsFlyer.trackRichEvent ("af_ac_gold", achievEvent);							
						});						
						
					}
					break;
				case Achievement.achievement_600dollar:
					tmpResult = PlayerPrefs.GetInt("achievement_600dollar", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_600DOLLAR_ID", 100.0f, (bool success) => {
							DM.achievement_don_billionaire = 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","platinum star unlocked");
							AppsFlyer.trackRichEvent ("af_ac_platinum", achievEvent);
						});						
						
					}
					break;
				case Achievement.achievement_10mil_score:
					tmpResult = PlayerPrefs.GetInt("achievement_10mil_score", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_10MIL_SCORE_ID", 100.0f, (bool success) => {
							DM.achievement_the_veteran= 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","10m total unlocked");
							AppsFlyer.trackRichEvent ("af_ac_10m_score", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_15mil_score:
					tmpResult = PlayerPrefs.GetInt("achievement_15mil_score", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_15MIL_SCORE_ID", 100.0f, (bool success) => {
							DM.achievement_infamous_psychopath = 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","15m total unlocked");
							AppsFlyer.trackRichEvent ("af_ac_15m_score", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_20mil_score:
					tmpResult = PlayerPrefs.GetInt("achievement_20mil_score", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_20MIL_SCORE_ID", 100.0f, (bool success) => {
							DM.achievement_too_bloody_too_serious= 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","20m total unlocked");
							AppsFlyer.trackRichEvent ("af_ac_20m_score", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_25mil_score:
					tmpResult = PlayerPrefs.GetInt("achievement_25mil_score", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_25MIL_SCORE_ID", 100.0f, (bool success) => {
							DM.achievement_the_bloody_legend= 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","25m total unlocked");
							AppsFlyer.trackRichEvent ("af_ac_25m_score", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_30mil_score:
					tmpResult = PlayerPrefs.GetInt("achievement_30mil_score", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_30MIL_SCORE_ID", 100.0f, (bool success) => {
							DM.achievement_the_mythical_killer= 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","30m total unlocked");
							AppsFlyer.trackRichEvent ("af_ac_30m_score", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_3k_meter:
					tmpResult = PlayerPrefs.GetInt("achievement_3k_meter", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_3K_METER_ID", 100.0f, (bool success) => {
							DM.achievement_runner_wannabe= 1;
							DM.count_achievement +=1;
						});
						
					}
					break;
				case Achievement.achievement_9k_meter:
					tmpResult = PlayerPrefs.GetInt("achievement_9k_meter", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_9K_METER_ID", 100.0f, (bool success) => {
							DM.achievement_really_endless_running= 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","9k meter unlocked");
							AppsFlyer.trackRichEvent ("af_ac_9k_running", achievEvent);
						});
						
					}
					break;
				case Achievement.achievement_12k_meter:
					tmpResult = PlayerPrefs.GetInt("achievement_12k_meter", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_12K_METER_ID", 100.0f, (bool success) => {
							DM.achievement_are_we_there_yet= 1;
							DM.count_achievement +=1;							
							achievEvent.Add("description","12k meter unlocked");
							AppsFlyer.trackRichEvent ("af_ac_12k_running", achievEvent);							
						});
						
					}
					break;
				case Achievement.achievement_15k_meter:
					tmpResult = PlayerPrefs.GetInt("achievement_15k_meter", 0);
					if (tmpResult == 0) {
						Social.ReportProgress ("ACHIEVEMENT_15K_METER_ID", 100.0f, (bool success) => {
							DM.achievement_no_finish_line = 1;
							DM.count_achievement +=1;
							
							achievEvent.Add("description","15k meter unlocked");
							AppsFlyer.trackRichEvent ("af_ac_15k_running", achievEvent);
						});
						
					}
					break;
				}
				
				
			}
			// Runs for every call that is not blocked by cheatActivated, including unauthenticated
			// calls and calls where nothing was reported.
			SaveDataAchievement ();
		}
	}
	/// <summary>
	/// Used as the connectivity probe by getTime, PurchaseCoin and SignIn, each of which only
	/// checks whether the result is empty.
	/// </summary>
	public string GetHtmlFromUri(string resource){
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		// The check runs on the main thread: a network that does not answer within 5 seconds counts
		// as no connection, so the game does not freeze for the default 100 seconds.
		req.Timeout = 5000;
		// Any exception (failed DNS lookup, timeout, or a WebException for an error status) is
		// caught below and returns an empty string.
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				// Only status codes from 200 to 298 count as success. Any other status that does
				// not throw also returns an empty string.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document feel free to 
						//adjust (probably stay under 300)
						char[] cs = new char[80];
						// Read may fill fewer than 80 characters, but all 80 slots are appended,
						// and unfilled slots stay '\0'. A successful response with a short body
						// therefore still gives a non-empty 80-character string.
						reader.Read(cs, 0, cs.Length);
						foreach(char ch in cs)
						{
							html +=ch;
						}
					}
				}
			}
		}
		catch
		{
			return "";
		}
		return html;
	}

}

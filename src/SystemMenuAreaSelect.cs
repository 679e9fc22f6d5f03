using UnityEngine;

/// <summary>
/// Map select. The instance on "ScriptMenuAreaSelect" runs the scene: coins and scores through SC,
/// the daily login popup, the daily mission and the setting popup. The same script sits on each map
/// button (named as in DM.mapStat.name), on Btn_Setting and on the ReqMap page, and acts on their
/// touches by GameObject name.
/// </summary>
public class SystemMenuAreaSelect : MonoBehaviour {
	public ShowNumberController SC;
	public GameObject MapButton, ReqMap, DailyKill;
	public Sprite[] sprVictim;

	private GameManager GM;
	private GameObject SettingPopUp, DailyLogin;
	private bool pick, setting;
	private int idx;
	// The looks LoadSystemsObject.LoadVictim never spawns: it swaps them for another look, or its
	// ranges stop short of them.
	private static readonly int[] victimNeverSpawned = { 1, 5, 16, 23, 28, 31, 41, 42, 49, 51, 52, 56, 63 };

	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		// A map button knows its map by its name.
		for (int i = 0; i < GM.DM.mapStat.name.Length; i++)
			if (gameObject.name == GM.DM.mapStat.name[i])
				idx = i;

		if (gameObject.name == "ScriptMenuAreaSelect") {
			// A locked map wears a lock; the unlock-all-maps cheat opens them all.
			for (int i = 0; i < GM.DM.mapStat.name.Length; i++)
				MapButton.transform.FindChild (GM.DM.mapStat.name[i] + "/Lock").gameObject.SetActive (GM.DM.mapStat.locked[i] && !GM.cheatMapActive);

			ShowLoginStat ();
			if (Social.localUser.authenticated)
				ShowDailyKillVictim ();
		}
	}

	void Update () {
		// Each action waits until the click sound has finished, or runs at once when effects are
		// muted.
		if (pick && GM.muteSFX || pick && !GetComponent<AudioSource> ().isPlaying) {
			pick = false;
			GM.DM.map = (DataManager.MapName)idx;
			GM.nextState = GameManager.SceneState.COSTUME_SELECT;
			GM.changeScene = true;
		}
		if (setting && GM.muteSFX || setting && !GetComponent<AudioSource> ().isPlaying) {
			setting = false;
			GameObject.Find ("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect> ().ShowSetting ();
		}
	}

	void OnMouseDown () {
		if (gameObject.name == "Btn_Setting" && !setting) {
			GetComponent<SpriteRenderer> ().sprite = GM.AM.MenuButton[7];
		} else if (gameObject.name == GM.DM.mapStat.name[idx]) {
			// Holding a map shows its best score.
			GameObject.Find ("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect> ().SC.ShowScoreMap (idx);
		}
	}

	void OnMouseUp () {
		if (gameObject.name == "Btn_Setting" && !setting) {
			GetComponent<SpriteRenderer> ().sprite = GM.AM.MenuButton[6];
			GM.playSFX (gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			setting = true;
		} else if (gameObject.name == "ReqMap") {
			gameObject.SetActive (false);
		} else if (gameObject.name == GM.DM.mapStat.name[idx] && !pick) {
			GM.playSFX (gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			if (!GM.DM.mapStat.locked[idx] || GM.cheatMapActive) {
				pick = true;
			} else {
				// A locked map opens the page of what the maps need: total score, or coins.
				SystemMenuAreaSelect SAS = GameObject.Find ("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect> ();
				SAS.ReqMap.SetActive (true);
				SAS.SC.ShowScoreReqMap ();
				SAS.SC.ShowScoreReqCoinMap ();
			}
		}
	}

	public void ShowSetting () {
		SettingPopUp = Instantiate (GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity) as GameObject;
		SettingPopUp.name = "Setting";
		SettingPopUp.GetComponent<SettingControl> ().Init ();

		MapButton.SetActive (false);
	}

	public void HideSetting () {
		Destroy (SettingPopUp);

		MapButton.SetActive (true);
	}

	/// <summary>
	/// Opens the daily login calendar when a bonus is due. LoginDate is the day the next bonus is due
	/// (a claim stores tomorrow) or "first" on a new save; a due day already past means a day was
	/// missed, and the calendar starts again from day 1.
	/// </summary>
	public void ShowLoginStat () {
		System.DateTime today = System.DateTime.ParseExact (GM.strArr[0], "dd/MM/yyyy", null);
		System.DateTime due = GM.DM.loginDate == "first" ? today : System.DateTime.ParseExact (GM.DM.loginDate, "dd/MM/yyyy", null);
		if (DailyLogin != null || due > today)
			return;

		DailyLogin = Instantiate (GM.AM.PopDailyLogin, Vector3.zero, Quaternion.identity) as GameObject;
		DailyLogin.name = "DailyLogin";
		DailyLogin.transform.parent = GameObject.Find ("Main Camera").transform;
		DailyLogin.transform.localPosition = new Vector3 (0, 0, 0.4f);
		DailyLogin.GetComponent<DailyLoginBonus> ().Init (GM.DM.loginDate, GM.DM.loginStreak);
		DailyLogin.GetComponent<DailyLoginBonus> ().refresh = due < today;

		// A new day brings a new daily mission: five different victims to kill five times each.
		for (int i = 0; i < GM.DM.idx_mission.Length; i++) {
			do
				GM.DM.idx_mission[i] = Random.Range (0, sprVictim.Length);
			while (System.Array.IndexOf (GM.DM.idx_mission, GM.DM.idx_mission[i]) < i || System.Array.IndexOf (victimNeverSpawned, GM.DM.idx_mission[i]) >= 0);
			GM.DM.count_mission[i] = 0;
		}
		GM.DM.mis_complete = false;
		GM.DKillSave ();
	}

	/// <summary>
	/// Shows the daily mission: the five victims to kill five times each, the kills so far and
	/// whether the mission is complete.
	/// </summary>
	public void ShowDailyKillVictim () {
		DailyKill.SetActive (true);
		for (int i = 0; i < GM.DM.idx_mission.Length; i++) {
			DailyKill.transform.FindChild ("Victim" + (i + 1)).GetComponent<SpriteRenderer> ().sprite = sprVictim[GM.DM.idx_mission[i]];
			DailyKill.transform.FindChild ("Count" + (i + 1)).GetComponent<SpriteRenderer> ().sprite = SC.spriteAllNumberWhite[Mathf.Min (GM.DM.count_mission[i], 5)];
		}
		DailyKill.transform.FindChild ("Complete").gameObject.SetActive (GM.DM.mis_complete);
	}
}

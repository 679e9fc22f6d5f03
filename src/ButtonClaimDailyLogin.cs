/*
 * Applies the daily login reward when the claim button is pressed. A release over the button sets
 * a flag, and the next Update acts on it: it saves the date and streak read from DailyLoginBonus,
 * adds that day's coins to the GameManager data, refreshes the coin display, saves coins and
 * destroys the DailyLogin object.
 */
using UnityEngine;

public class ButtonClaimDailyLogin : MonoBehaviour {

	public GameObject btnAnim;
	SpriteRenderer sr;
	private DailyLoginBonus DLB;

	public Sprite[] btnOnOff;
	public bool boolTouchButn,boolOpenClaim;
	public int claimDaily;

	void Start() {
		btnAnim = gameObject;
		sr = btnAnim.GetComponent<SpriteRenderer>();

		DLB = GameObject.Find ("DailyLogin").GetComponent<DailyLoginBonus> ();
	}

	void Update () {
		if (boolOpenClaim) {
			PlayerPrefs.SetString ("LoginDate", "" + DLB.dateTemporary);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.loginDate = DLB.dateTemporary;
			PlayerPrefs.SetInt ("LoginStreak", DLB.x);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.loginStreak = DLB.x;

			// DLB.x was already advanced past the revealed slot, so it holds the 1-based day. For
			// example, a streak of 3 passed to Init reveals slot 3, x becomes 4, and dayIndex 3
			// pays 5 coins. An index outside 0 to 13 adds nothing.
			int dayIndex = DLB.x - 1;

			if (dayIndex == 0) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.totalCoin += 2;
			} else if (dayIndex == 1) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.totalCoin += 3;
			} else if (dayIndex < 13) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.totalCoin += 5;
			} else if (dayIndex == 13) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.totalCoin += 30;
			} 

			GameObject.Find ("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect> ().SC.updateCoin (GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.totalCoin);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().SaveCoin ();

			boolOpenClaim = false;

			Destroy (GameObject.Find ("DailyLogin"));
		}
	}

	void OnMouseEnter() { 
		boolTouchButn = true;
	}

	void OnMouseExit() {
		boolTouchButn = false;
		sr.sprite = btnOnOff[0];
	}

	void OnMouseUp() {
		if (boolTouchButn) {
			sr.sprite = btnOnOff [0];
			boolOpenClaim = true;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().playSFX (gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
	}

	void OnMouseDown() {
		if (boolTouchButn) {
			sr.sprite = btnOnOff[1];
		}
	}
}

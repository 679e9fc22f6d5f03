/*
 * Drives four sprite buttons on the costume screen, each picked out by its GameObject's name.
 * OnMouseUp arms a per-button flag and plays a push sound. Update waits until that sound has
 * stopped, or sound effects are muted, before changing scene or opening a popup, so the click is
 * heard first.
 */
using UnityEngine;

public class CostumeButtonController : MonoBehaviour {

	private GameManager GM;
	/// <summary>
	/// Pressed and released sprites come in pairs: odd indices show the pressed state, even indices
	/// the released one (Btn_Setting uses 5 down, 4 up).
	/// </summary>
	public Sprite[] spr;

	private bool back;
	private bool setting;
	private bool play;
	private bool buy;
	// Use this for initialization
	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Because && binds tighter than ||, each test reads as this button, flag armed, and either
		// muted or its AudioSource silent; the flag is cleared first so the action runs once.
		if (gameObject.name == "Btn_Play" && play && GM.muteSFX || gameObject.name == "Btn_Play" && play && !gameObject.GetComponent<AudioSource> ().isPlaying){
			play = false;
			GM.nextState = GameManager.SceneState.OPENING_SCENE;
			GM.changeScene = true;
		}
		if (gameObject.name == "Btn_Back" && back && GM.muteSFX || gameObject.name == "Btn_Back" && back && !gameObject.GetComponent<AudioSource> ().isPlaying){
			back = false;
			GM.nextState = GameManager.SceneState.MAP_SELECT;
			GM.changeScene = true;
		}
		if (gameObject.name == "Btn_Setting" && setting && GM.muteSFX || gameObject.name == "Btn_Setting" && setting && !gameObject.GetComponent<AudioSource> ().isPlaying){
			setting = false;
			GameObject temp = Instantiate(GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity)as GameObject;
			temp.name = "Setting";
			temp.GetComponent<SettingControl>().Init();
		}
		if (gameObject.name == "Btn_Buy" && buy && GM.muteSFX || gameObject.name == "Btn_Buy" && buy && !gameObject.GetComponent<AudioSource> ().isPlaying){
			buy = false;
			// With cheatCostume set, dialog 0 opens even when totalCoin is below price[2].
			if(GM.DM.totalCoin >= GM.DM.costumeStatus.price[2] || GM.cheatCostume){
				GM.ShowConfirmDialog(0);
			}else{
				GM.ShowConfirmDialog(1);
			}
		}
	}
	void OnMouseDown(){
		// This tells CostumeController a button holds the pointer; OnMouseUp clears it.
		GameObject.Find ("Controller").GetComponent<CostumeController> ().onButton = true;
		// The flag checks ignore new presses while an action is still pending.
		if (gameObject.name == "Btn_Play" && !play){
			GetComponent<SpriteRenderer> ().sprite = spr [1];
		}else if (gameObject.name == "Btn_Back" && !back){
			GetComponent<SpriteRenderer> ().sprite = spr [3];
		}else if (gameObject.name == "Btn_Setting" && !setting){
			GetComponent<SpriteRenderer> ().sprite = spr [5];
		}else if (gameObject.name == "Btn_Buy" && !buy){
			GetComponent<SpriteRenderer> ().sprite = spr [7];
		}

	}
	void OnMouseUp(){
		GameObject.Find ("Controller").GetComponent<CostumeController> ().onButton = false;
		if (gameObject.name == "Btn_Play" && !play){
			GetComponent<SpriteRenderer> ().sprite = spr [0];
			play = true;
			GM.playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}else if (gameObject.name == "Btn_Back" && !back){
			GetComponent<SpriteRenderer> ().sprite = spr [2];
			back = true;
			GM.playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}else if (gameObject.name == "Btn_Setting" && !setting){
			GetComponent<SpriteRenderer> ().sprite = spr [4];
			setting = true;
			GM.playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}else if (gameObject.name == "Btn_Buy" && !buy){
			GM.playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			GetComponent<SpriteRenderer> ().sprite = spr [6];
			buy = true;
		}
	}
}

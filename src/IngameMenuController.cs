/*
 * Handles clicks on in-game menu sprites. The two rage buttons start a purchase, and the setting
 * button swaps its sprite and opens a settings popup. Every handler finds GameManager, KADEK and
 * Controller by name at call time, and nothing happens once the KadekController state is ENDSTAGE.
 * Mouse down sets buttonClick and mouse up clears it. Opening the popup sets pauseGame, and
 * HideSetting clears it.
 */
using UnityEngine;

public class IngameMenuController : MonoBehaviour {
	/// <summary>
	/// Holds the open popup. The null checks on it keep a second popup from being created.
	/// </summary>
	private GameObject SettingPopUp;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void BuyRage1(){
		GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gameManager.pauseGame == false && GameObject.Find("KADEK").GetComponent<KadekController>().stateKadek != KadekController.KadekState.DIE){
			gameManager.pauseGame = true;
			// With 50 coins and priceRage1 at 40, dialog 0 shows and buy_rage becomes 1. With 30
			// coins, dialog 1 shows and buy_rage is left as it was.
			if(gameManager.DM.totalCoin >= gameManager.DM.priceRage1 || gameManager.cheatRage){
				gameManager.ShowConfirmDialog(0);
				gameManager.buy_rage = 1;
			}else{
				gameManager.ShowConfirmDialog(1);
			}
		}else if(GameObject.Find("Controller").GetComponent<ObjectController>().testOnce){
			GameObject.Find("Controller").GetComponent<ObjectController>().ConfirmBuyRage(1);
		}
	}

	void BuyRage2(){
		GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gameManager.pauseGame == false && GameObject.Find("KADEK").GetComponent<KadekController>().stateKadek != KadekController.KadekState.DIE){
			gameManager.pauseGame = true;
			if(gameManager.DM.totalCoin >= gameManager.DM.priceRage2 || gameManager.cheatRage){
				gameManager.ShowConfirmDialog(0);
				gameManager.buy_rage = 2;
			}else{
				gameManager.ShowConfirmDialog(1);
			}
		}else if(GameObject.Find("Controller").GetComponent<ObjectController>().testOnce2){
			GameObject.Find("Controller").GetComponent<ObjectController>().ConfirmBuyRage(2);
		}
	}

	void OnMouseDown(){
		if(GameObject.Find("KADEK").GetComponent<KadekController>().stateKadek != KadekController.KadekState.ENDSTAGE){
			GameObject.Find("KADEK").GetComponent<KadekController>().buttonClick = true;
			if(gameObject.name == "Menu_Rage1"){
				BuyRage1();
			}

			if(gameObject.name == "Menu_Rage2"){
				BuyRage2();
			}
			
			if(gameObject.name == "Btn_Setting"){
				if(SettingPopUp == null){
					// Sprite 7 shows while the button is held, and sprite 6 is put back on
					// release.
					GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.MenuButton[7];
				}
			}
		}
	}

	void OnMouseUp(){
		if(GameObject.Find("KADEK").GetComponent<KadekController>().stateKadek != KadekController.KadekState.ENDSTAGE){
			GameObject.Find("KADEK").GetComponent<KadekController>().buttonClick = false;
			// Mouse down on a rage button sets pauseGame, so releasing that button plays no sound.
			if(GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame == false){
				GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			}
			if(gameObject.name == "Btn_Setting"){
				if(SettingPopUp == null){
					GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.MenuButton[6];
					GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = true;
					ShowSetting();
				}
			}
		}
	}

	public void ShowSetting(){
		SettingPopUp = Instantiate(GameObject.Find("GameManager").GetComponent<GameManager>().AM.PopUp_Setting, new Vector3(), Quaternion.identity) as GameObject;
		// Parenting to the camera with a local offset keeps the popup fixed in view.
		SettingPopUp.transform.parent = GameObject.Find("Main Camera").transform;
		SettingPopUp.transform.localPosition = new Vector3(-1.5f,1.5f,0.5f);
		SettingPopUp.name = "Setting";
		SettingPopUp.GetComponent<SettingControl>().Init();
	}

	public void HideSetting(){
		Destroy(SettingPopUp);
		GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = false;
	}
}

/*
 * Drives a confirmation popup whose buttons share this script, each copy telling its role apart by
 * its GameObject name (Btn_Buy, Btn_Back, Btn_Shop). SetState picks the background sprite and
 * shows either the buy or the shop button. A press swaps in a pressed sprite and plays a click,
 * and a release restores the sprite and acts.
 */
using UnityEngine;

public class ConfirmController : MonoBehaviour {

	public Sprite[] sprButton;

    public GameObject buy;
    public GameObject shop;
	public GameObject back;
    public GameObject BG;

    GameManager GM;

    int state;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetState(int id = 0)
	{
		// SetState can run on a freshly spawned popup before Start has run, so GM is fetched here
		// if it is still unset.
		if (GM == null)
		{
			GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		}

		state = id;

        BG.GetComponent<SpriteRenderer>().sprite = sprButton[state];

        // State 0 shows the buy button, and any other state shows the shop button instead. In
        // game, state 0 uses background sprite 8 rather than sprite 0.
        if (state == 0)
		{
			if (GM.gameState == GameManager.SceneState.INGAME)
			{
	           	BG.GetComponent<SpriteRenderer>().sprite = sprButton[8];
			}
            buy.SetActive(true);
            shop.SetActive(false);
		} else {
            buy.SetActive(false);
            shop.SetActive(true);
		}
	}

	void OnMouseDown()
	{
		if (this.name == "Btn_Buy")
		{
	   		buy.GetComponent<SpriteRenderer>().sprite = sprButton[3];
   	   		GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
 	    }
		if (this.name == "Btn_Back")
		{
	   		back.GetComponent<SpriteRenderer>().sprite = sprButton[5];
   	   		GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
 	    }
		if (this.name == "Btn_Shop")
		{
		    shop.GetComponent<SpriteRenderer>().sprite = sprButton[7];
	   	   	GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
 	    }
	}

	void OnMouseUp()
	{
		if (this.name == "Btn_Buy")
		{
	   		buy.GetComponent<SpriteRenderer>().sprite = sprButton[2];

				// The purchase goes to whichever controller the current scene has. In other scenes
				// the release only restores the sprite.
				if (GM.gameState == GameManager.SceneState.COSTUME_SELECT)
				{
					GameObject.Find("Controller").GetComponent<CostumeController>().PurchaseCostume();		
				}
				if (GM.gameState == GameManager.SceneState.INGAME)
				{
					GameObject.Find("Controller").GetComponent<ObjectController>().ConfirmBuyRage(GM.buy_rage);
				}
		}
		if (this.name == "Btn_Back")
		{
			if (GM.pauseGame) {GM.pauseGame = false;}
	   		back.GetComponent<SpriteRenderer>().sprite = sprButton[4];

	   		// Cancelling clears the pending rage amount and unpauses, then destroys the popup
	   		// found by its clone name.
	   		GM.buy_rage = 0;

	   		Destroy(GameObject.Find("ConfirmationPop(Clone)"));
 	    }
		if (this.name == "Btn_Shop")
		{
			shop.GetComponent<SpriteRenderer>().sprite = sprButton[6];
    		GM.ShowIMShop();
 	    }
	}
}

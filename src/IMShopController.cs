/*
 * Drives the shop popup's buttons. One script is shared by every button, and the branch that runs
 * is picked by the GameObject's name. Pressing swaps in the pressed sprite and plays the click
 * sound through the GameManager. Releasing restores the released sprite and then either closes the
 * shop or calls PurchaseCoin with that button's amount.
 */
using UnityEngine;

public class IMShopController : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Sprites come in pairs per button. Btn_Back uses 0 when released and 1 when pressed. Each
	/// coin button uses an even index when pressed and the next odd index when released, from
	/// Coin_30 at 2/3 up to Coin_3000 at 12/13, so at least 14 entries are needed.
	/// </summary>
	public Sprite[] sprButton;

	void OnMouseDown()
	{
		if(name=="Btn_Back")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[1];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="Coin_30")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[2];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="Coin_150")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[4];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="Coin_300")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[6];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="Coin_600")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[8];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="Coin_1500")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[10];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
	
		if(name=="Coin_3000") 
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[12];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
	}

	/// <summary>
	/// The purchase happens on release, not on press, and Unity calls OnMouseUp when the button is
	/// let go even if the pointer has left the collider.
	/// </summary>
	void OnMouseUp()
	{
		if(name=="Btn_Back")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[0];
			if(GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame)
			{
				GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = false;
			}
			// The shop is closed by destroying the object that carries Unity's "(Clone)" suffix,
			// so the shop must have been instantiated from a prefab named IM_Shop. pauseGame is
			// cleared first so that play resumes.
			Destroy(GameObject.Find("IM_Shop(Clone)"));
		}
		if(name=="Coin_30")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[3];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(30);
		}
		if(name=="Coin_150")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[5];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(150);
		}
		if(name=="Coin_300")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[7];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(300);
		}
		if(name=="Coin_600")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[9];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(600);
		}
		if(name=="Coin_1500")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[11];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(1500);
		}
		if(name=="Coin_3000")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[13];
			GameObject.Find("GameManager").GetComponent<GameManager>().PurchaseCoin(3000);
		}
	}
}

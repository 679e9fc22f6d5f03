/*
 * Shows a coin reward with a close button. Init sets the coin sprite and pops it in, and releasing
 * the button plays a click and arms closing.
 */
using UnityEngine;

public class CoinAdded : MonoBehaviour {

	public GameObject coin;

	public Sprite[] sprCoin;
	public Sprite[] sprBtn;

	GameManager GM;

	bool ok;

	/// <summary>
	/// GM is assigned only here, so Init must run before the button is released.
	/// </summary>
	public void Init(int idx = 0)
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		coin.GetComponent<SpriteRenderer>().sprite = sprCoin[idx];
		coin.GetComponent<PopObject>().Init(true, 1.0f, 3.0f, 0.5f);

		ok = false;
	}

	// Update is called once per frame
	void Update () {
		// Closing waits until the click sound has stopped, or happens at once when SFX are muted.
		// It then flags the purchase finished and hides the popup.
		if ((ok && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (ok && !GetComponent<AudioSource>().isPlaying))
		{
			GM.finished_purchase = true;

			GM.HideCoinGet();

			ok = false;
		}
	}

	void OnMouseDown()
	{
 	   this.GetComponent<SpriteRenderer>().sprite = sprBtn[1];
	}

	void OnMouseUp()
	{
		if (!ok)
		{
	   		GM.playSFX(this.gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
 	   		this.GetComponent<SpriteRenderer>().sprite = sprBtn[0];

 	   		ok = true;
 	   	}
	}
}

/*
 * Shows a brief shock effect. Start picks one of three sprites by the GameManager's costume and
 * starts the shock sound. Update then blinks the sprite every 0.1 s and destroys the object after
 * 0.8 s.
 */
using UnityEngine;

public class KadekShocked : MonoBehaviour {

	public Sprite[] spr;

	GameManager GM;
	float countTimer;
	float countElec;
	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		switch (GM.costume) {
			case CostumeController.CostumeAnim.Oyabun:
				GetComponent<SpriteRenderer> ().sprite = spr [1];
				break;

			case CostumeController.CostumeAnim.TheMan:
				GetComponent<SpriteRenderer> ().sprite = spr [0];
				break;

			default:
				// Any costume other than Oyabun or TheMan uses the third sprite, so spr needs at
				// least three entries.
				GetComponent<SpriteRenderer> ().sprite = spr [2];
				break;
		}

		GM.playSFX (gameObject, GameManager.NameAudio.SHOCK, true, 1);

		countTimer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		countTimer += Time.deltaTime;
		countElec += Time.deltaTime;

		// Alpha toggles between 0 and 1 every 0.1 s, which gives about eight toggles before the
		// 0.8 s end.
		if (countElec>=0.1f) {
			countElec = 0;

			if (gameObject.GetComponent<SpriteRenderer> ().color.a>0) {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);	
			} else {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}
		}

		if (countTimer>=0.8f) {
			countTimer = 0;
			gameObject.GetComponent<AudioSource> ().volume = 0;
			Destroy (gameObject);
		}
	}
}

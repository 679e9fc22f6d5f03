/*
 * Resolves a conflict between local and cloud saves with two buttons. LocalBtn calls
 * GM.LoadPPData(true) and then CloudSaver's SaveGame. The other button passes CloudSaver's
 * cloudData to GetDataCloud, saves, and then calls GM.SavePPData. Both buttons then unpause the
 * game, clear mWaitingForAuth and destroy the parent dialog.
 */
using UnityEngine;

public class SaveDataConflictButton : MonoBehaviour {

	GameManager GM;

	public Sprite[] spr;
	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		if (name == "LocalBtn")
		{
			GetComponent<SpriteRenderer>().sprite = spr[1];
		}
		else
		{
			// spr[3] and spr[2] are the other button's pressed and released sprites.
			GetComponent<SpriteRenderer>().sprite = spr[3];
		}

	}

	void OnMouseUp()
	{
		if (name == "LocalBtn")
		{
			GetComponent<SpriteRenderer>().sprite = spr[0];
			GM.LoadPPData(true);
			CloudSaver.singleton.SaveGame ();
			GM.pauseGame = false;

			GM.mWaitingForAuth = false;
			Destroy(gameObject.transform.parent.gameObject);

		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = spr[2];
			CloudSaver.singleton.GetDataCloud(CloudSaver.singleton.cloudData);
			CloudSaver.singleton.SaveGame ();
			GM.SavePPData();
			GM.pauseGame = false;

			GM.mWaitingForAuth = false;
			Destroy(gameObject.transform.parent.gameObject);
		}
	}

}

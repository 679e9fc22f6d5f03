/*
 * Drives the three costume-choice buttons of a popup; they share this script and are told apart by
 * the names Btn_Play1, Btn_Play2 and Btn_Play3. On release a button plays the click sound and sets
 * play. Update then waits until that sound ends, or SFX are muted, before acting. Acting means
 * choosing a costume for the current map, spawning a running character at the saved KADEK
 * position, hiding the popup and making KADEK fully transparent. The third button first charges
 * the costume price, or opens a confirm dialog when the coins fall short.
 */
using UnityEngine;

public class PopCostumeBtnController : MonoBehaviour {

	private GameManager GM;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		// The position is captured once at Start, so every spawned CloneKadek appears where KADEK
		// stood at that moment, even if KADEK moves later.
		tmpPosKadek = GameObject.Find("KADEK").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so this reads as (Btn_Play1 and play and muted) or (Btn_Play1
		// and play and sound no longer playing). Clearing play first makes the branch run only
		// once per release.
		if(gameObject.name == "Btn_Play1"&&play&&GM.muteSFX||gameObject.name == "Btn_Play1"&&play&&(!gameObject.GetComponent<AudioSource>().isPlaying))
		{
			play = false;
			ChooseKadek(1);
			gameObject.transform.parent.gameObject.SetActive(false);
			GameObject.Find("KADEK").GetComponent<SpriteRenderer>().color = new Color(1,1,1, 0.0f);

		}

		if(gameObject.name == "Btn_Play2"&&play&&GM.muteSFX||gameObject.name == "Btn_Play2"&&play&&(!gameObject.GetComponent<AudioSource>().isPlaying))
		{
			play = false;
			ChooseKadek(2);
			gameObject.transform.parent.gameObject.SetActive(false);
			GameObject.Find("KADEK").GetComponent<SpriteRenderer>().color = new Color(1,1,1, 0.0f);

		}
		if(gameObject.name == "Btn_Play3"&&play&&GM.muteSFX||gameObject.name == "Btn_Play3"&&play&&(!gameObject.GetComponent<AudioSource>().isPlaying))
		{
			play = false;
			// With cheatCostume true the purchase goes through whatever the balance, and price[2]
			// is still subtracted. For example, 500 coins and a price of 300 leave 200. Because
			// play was already cleared, after the dialog the button needs another press.
			if(GM.DM.totalCoin>=GM.DM.costumeStatus.price[2]||GM.cheatCostume==true)
			{
				GM.DM.totalCoin -= GM.DM.costumeStatus.price[2];
				// The coin update on ScoringController runs only when the Controller object
				// carries that component.
				if(GameObject.Find("Controller").GetComponent<ScoringController>()!=null)
				{
					GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(0);
				}
				ChooseKadek(3);
				gameObject.transform.parent.gameObject.SetActive(false);
				GameObject.Find("KADEK").GetComponent<SpriteRenderer>().color = new Color(1,1,1, 0.0f);
			}
			else
			{
				GM.ShowConfirmDialog(1);
			}
		}

	}

	/// <summary>
	/// Maps the current map and the button id to a costume: id 2 and id 3 pick the map's two
	/// special costumes, and any other id picks TheMan. It stores the result in GM.costume and then
	/// spawns the matching prefab. For INDONESIA, GM.costume is left unchanged, so the spawn
	/// follows whatever costume it already held.
	/// </summary>
	void ChooseKadek(int id = 0)
	{
		switch(GM.DM.map)
		{
		case DataManager.MapName.INDONESIA:
			print("nothing here");
			break;
		case DataManager.MapName.JAPAN:
			if(id==2)
			{
				GM.costume = CostumeController.CostumeAnim.Oyabun;
			}
			else if(id==3)
			{
				GM.costume = CostumeController.CostumeAnim.Brave;
			}
			else
			{
				GM.costume = CostumeController.CostumeAnim.TheMan;
			}
			break;
		case DataManager.MapName.BRAZIL:
			if(id==2)
			{
				GM.costume = CostumeController.CostumeAnim.Pathfinder;
			}
			else if(id==3)
			{
				GM.costume = CostumeController.CostumeAnim.Warrior;
			}
			else
			{
				GM.costume = CostumeController.CostumeAnim.TheMan;
			}
			break;
		case DataManager.MapName.AMERICA:
			if(id==2)
			{
				GM.costume = CostumeController.CostumeAnim.Trucker;
			}
			else if(id==3)
			{
				GM.costume = CostumeController.CostumeAnim.Treader;
			}
			else
			{
				GM.costume = CostumeController.CostumeAnim.TheMan;
			}
			break;
		case DataManager.MapName.ARAB:
			if(id==2)
			{
				GM.costume = CostumeController.CostumeAnim.Rider;
			}
			else if(id==3)
			{
				GM.costume = CostumeController.CostumeAnim.Shadow;
			}
			else
			{
				GM.costume = CostumeController.CostumeAnim.TheMan;
			}
			break;
		case DataManager.MapName.RUSSIA:
			if(id==2)
			{
				GM.costume = CostumeController.CostumeAnim.ColdDrifter;
			}
			else if(id==3)
			{
				GM.costume = CostumeController.CostumeAnim.Bergbreaker;
			}
			else
			{
				GM.costume = CostumeController.CostumeAnim.TheMan;
			}
			break;
		}

		// Prefab indexes in GM.AM.KADEK are TheMan 0, ColdDrifter 1, Oyabun 2, Pathfinder 3, Rider
		// 4, Trucker 5, Bergbreaker 6, Shadow 7, Treader 8, Brave 9 and Warrior 10. A costume
		// value not listed here spawns nothing. Each clone starts in the KadekRunFast state and is
		// renamed CloneKadek.
		switch(GM.costume)
		{
		case CostumeController.CostumeAnim.Bergbreaker:
			GameObject CloneKadek = Instantiate(GM.AM.KADEK[6],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Brave:
			CloneKadek = Instantiate(GM.AM.KADEK[9],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.ColdDrifter:
			CloneKadek = Instantiate(GM.AM.KADEK[1],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Oyabun:
			CloneKadek = Instantiate(GM.AM.KADEK[2],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Pathfinder:
			CloneKadek = Instantiate(GM.AM.KADEK[3],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Rider:
			CloneKadek = Instantiate(GM.AM.KADEK[4],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Shadow:
			CloneKadek = Instantiate(GM.AM.KADEK[7],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;

		case CostumeController.CostumeAnim.TheMan:
			CloneKadek = Instantiate(GM.AM.KADEK[0],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Treader:
			CloneKadek = Instantiate(GM.AM.KADEK[8],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Trucker:
			CloneKadek = Instantiate(GM.AM.KADEK[5],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		case CostumeController.CostumeAnim.Warrior:
			CloneKadek = Instantiate(GM.AM.KADEK[10],tmpPosKadek,Quaternion.identity) as GameObject;
			CloneKadek.GetComponent<Animator>().Play("KadekRunFast");
			CloneKadek.name = "CloneKadek";
			break;
		}
	}

	public Sprite[] spr;
	/// <summary>
	/// Set on release and cleared by Update once the costume is applied; while it is set, further
	/// presses and releases are ignored.
	/// </summary>
	bool play;
	Vector3 tmpPosKadek;
	
	/// <summary>
	/// spr[1] is the pressed sprite and spr[0] the released one, shared by all three buttons.
	/// </summary>
	void OnMouseDown()
	{
		if(gameObject.name == "Btn_Play1"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[1];
		}
		else if(gameObject.name == "Btn_Play2"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[1];	
		}
		else if(gameObject.name == "Btn_Play3"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[1];
		}
	}
	
	void OnMouseUp()
	{
		if(gameObject.name == "Btn_Play1"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[0];
			play = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		else if(gameObject.name == "Btn_Play2"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[0];
			play = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		else if(gameObject.name == "Btn_Play3"&&!play)
		{
			GetComponent<SpriteRenderer>().sprite = spr[0];
			play = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
	}
}

using UnityEngine;

/// <summary>
/// The costume select (scene 4). Shows the costumes offered for DM.map, the same three as
/// PopCostumeController: slot 0 TheMan, slot 1 the map's free costume, slot 2 the paid one
/// (DM.costumeStatus.price[2]); INDONESIA has no costumes of its own, so TheMan alone. The chosen
/// slot plays in colour, the others in black. A touch that does not start on a button chooses the
/// next slot. A free slot is worn at once (GM.costume) and Btn_Play shows; the paid slot shows
/// Btn_Buy until it is bought.
/// </summary>
public class CostumeController : MonoBehaviour {
	public enum CostumeAnim { TheMan, Bergbreaker, Brave, ColdDrifter, Oyabun, Pathfinder, Rider, Shadow, Treader, Trucker, Warrior, lyft }

	public bool onButton;
	public GameObject[] Tittle;
	public GameObject[] Costume;

	private GameManager GM;
	private ShowNumberController SC;
	private GameObject btnPlay, btnBuy;
	private CostumeAnim[] offer;
	private string[] anim;
	private int choice;
	private bool bought;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Draws the coins, and again after a coin purchase in the shop.
		SC = GetComponent<ShowNumberController>();
		btnPlay = GameObject.Find("Btn_Play");
		btnBuy = GameObject.Find("Btn_Buy");

		offer = new CostumeAnim[] { CostumeAnim.TheMan };
		int[] tittle = { 8 };
		anim = new string[] { "AnimTheMan" };
		switch(GM.DM.map)
		{
		case DataManager.MapName.JAPAN:
			offer = new CostumeAnim[] { CostumeAnim.TheMan, CostumeAnim.Oyabun, CostumeAnim.Brave };
			tittle = new int[] { 8, 3, 1 };
			anim = new string[] { "AnimTheMan", "AnimOyabum", "AnimBrave" };
			break;
		case DataManager.MapName.BRAZIL:
			offer = new CostumeAnim[] { CostumeAnim.TheMan, CostumeAnim.Pathfinder, CostumeAnim.Warrior };
			tittle = new int[] { 8, 4, 10 };
			anim = new string[] { "AnimTheMan", "AnimPathFinder", "AnimWarrior" };
			break;
		case DataManager.MapName.AMERICA:
			offer = new CostumeAnim[] { CostumeAnim.TheMan, CostumeAnim.Trucker, CostumeAnim.Treader };
			tittle = new int[] { 8, 9, 7 };
			anim = new string[] { "AnimTheMan", "AnimTrucker", "AnimSkyTreader" };
			break;
		case DataManager.MapName.ARAB:
			offer = new CostumeAnim[] { CostumeAnim.TheMan, CostumeAnim.Rider, CostumeAnim.Shadow };
			tittle = new int[] { 8, 5, 6 };
			anim = new string[] { "AnimTheMan", "AnimRider", "AnimShadow" };
			break;
		case DataManager.MapName.RUSSIA:
			offer = new CostumeAnim[] { CostumeAnim.TheMan, CostumeAnim.ColdDrifter, CostumeAnim.Bergbreaker };
			tittle = new int[] { 8, 2, 0 };
			anim = new string[] { "AnimTheMan", "AnimColdDrifter", "AnimBergereaker" };
			break;
		}

		for (int i = 0; i < Costume.Length; i++)
		{
			Tittle[i].SetActive(i < offer.Length);
			Costume[i].SetActive(i < offer.Length);
			if (i < offer.Length)
			{
				Tittle[i].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[tittle[i]];
			}
		}
		ShowCostume(0);
	}
	
	// Update is called once per frame
	void Update () {
		// A button's OnMouseDown comes before Update and sets onButton, so only a touch elsewhere
		// chooses the next costume; none while a popup is up (they hang under the camera, the
		// settings popup aside).
		if (Input.GetMouseButtonDown(0) && !onButton && GameObject.Find("Main Camera").transform.childCount == 0 && GameObject.Find("Setting") == null)
		{
			ShowCostume((choice + 1) % offer.Length);
		}
	}

	void ShowCostume(int id)
	{
		choice = id;
		for (int i = 0; i < offer.Length; i++)
		{
			Costume[i].GetComponent<Animator>().Play(i == choice ? anim[i] : anim[i] + "Black");
		}

		bool paid = choice == 2 && !bought;
		if (!paid)
		{
			GM.costume = offer[choice];
		}
		btnPlay.SetActive(!paid);
		btnBuy.SetActive(paid);
	}

	/// <summary>
	/// Btn_Setting opens the popup under this name; its Back closes it here.
	/// </summary>
	public void HideSetting () {
		Destroy(GameObject.Find("Setting"));
	}

	/// <summary>
	/// Btn_Buy of the confirm dialog: pays for the paid costume (free with the costume cheat, as
	/// ConfirmBuyRage is with the rage cheat), wears it, closes the dialog and unpauses.
	/// </summary>
	public void PurchaseCostume () {
		if (!GM.cheatCostume)
		{
			GM.DM.totalCoin -= GM.DM.costumeStatus.price[2];
		}
		// updateCoin saves the coins (GM.SaveCoin) and draws them.
		SC.updateCoin();
		bought = true;
		ShowCostume(2);

		GM.pauseGame = false;
		Destroy(GameObject.Find("ConfirmationPop(Clone)"));
	}
}

/*
 * Fills the costume popup for the current map and shows the player's coin total. Start caches the
 * GameManager and draws the coin counter. Then, for each map except INDONESIA, it sets the three
 * title sprites from GM.AM.tittleKadek and starts a preview animation on each of the three Costume
 * objects: TheMan first, followed by the map's two special costumes. The counter is built from
 * per-digit sprite renderers, which updateCoin switches on, fills with digit sprites and packs
 * left to right after saving coins through the GameManager.
 */
using UnityEngine;

public class PopCostumeController : MonoBehaviour {

	private GameManager GM;
	public GameObject[] Tittle;
	public GameObject[] Costume;

	// Use this for initialization
	void Start () 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		// updateCoin runs before the map switch, so the counter is drawn even on INDONESIA, where
		// nothing else is set.
		updateCoin();
		switch(GM.DM.map)
		{
		case DataManager.MapName.INDONESIA:
			print ("nothing to do here");
			break;
		case DataManager.MapName.JAPAN:
			// tittleKadek[8] is the first title on every map; only the other two indices change
			// per map.
			Tittle[0].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[8];
			Tittle[1].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[3];
			Tittle[2].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[1];
			ChangeAnimation(Costume[0].GetComponent<Animator>(),CostumeAnim.TheMan,1);
			ChangeAnimation(Costume[1].GetComponent<Animator>(),CostumeAnim.Oyabun,2);
			ChangeAnimation(Costume[2].GetComponent<Animator>(),CostumeAnim.Brave,3);
			break;
		case DataManager.MapName.BRAZIL:
			Tittle[0].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[8];
			Tittle[1].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[4];
			Tittle[2].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[10];
			ChangeAnimation(Costume[0].GetComponent<Animator>(),CostumeAnim.TheMan,1);
			ChangeAnimation(Costume[1].GetComponent<Animator>(),CostumeAnim.Pathfinder,2);
			ChangeAnimation(Costume[2].GetComponent<Animator>(),CostumeAnim.Warrior,3);
			// Only on BRAZIL is the third preview lifted, by 0.35 local units above its placed
			// position.
			Costume[2].transform.localPosition = new Vector3(Costume[2].transform.localPosition.x,Costume[2].transform.localPosition.y+0.35f,Costume[2].transform.localPosition.z);
			break;
		case DataManager.MapName.AMERICA:
			Tittle[0].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[8];
			Tittle[1].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[9];
			Tittle[2].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[7];
			ChangeAnimation(Costume[0].GetComponent<Animator>(),CostumeAnim.TheMan,1);
			ChangeAnimation(Costume[1].GetComponent<Animator>(),CostumeAnim.Trucker,2);
			ChangeAnimation(Costume[2].GetComponent<Animator>(),CostumeAnim.Treader,3);
			break;
		case DataManager.MapName.ARAB:
			Tittle[0].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[8];
			Tittle[1].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[5];
			Tittle[2].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[6];
			ChangeAnimation(Costume[0].GetComponent<Animator>(),CostumeAnim.TheMan,1);
			ChangeAnimation(Costume[1].GetComponent<Animator>(),CostumeAnim.Rider,2);
			ChangeAnimation(Costume[2].GetComponent<Animator>(),CostumeAnim.Shadow,3);
			break;
		case DataManager.MapName.RUSSIA:
			Tittle[0].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[8];
			Tittle[1].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[2];
			Tittle[2].GetComponent<SpriteRenderer>().sprite = GM.AM.tittleKadek[0];
			ChangeAnimation(Costume[0].GetComponent<Animator>(),CostumeAnim.TheMan,1);
			ChangeAnimation(Costume[1].GetComponent<Animator>(),CostumeAnim.ColdDrifter,2);
			ChangeAnimation(Costume[2].GetComponent<Animator>(),CostumeAnim.Bergbreaker,3);
			break;
		}
	}

	public void Init()
	{

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each costume has an even value, with a _Black variant at the next odd value; ChangeAnimation
	/// gives each of them its own animator state.
	/// </summary>
	public enum CostumeAnim
	{
		TheMan 			= 0,
		TheMan_Black 	= 1,
		Bergbreaker 	= 2,
		Bergbreaker_Black = 3,
		Brave 			= 4,
		Brave_Black 	= 5,
		ColdDrifter 	= 6,
		ColdDrifter_Black = 7,
		Oyabun 			= 8,
		Oyabun_Black 	= 9,
		Pathfinder 		= 10,
		Pathfinder_Black 	= 11,
		Rider	 		= 12,
		Rider_Black	 	= 13,
		Warrior	 		= 14,
		Warrior_Black 	= 15,
		Trucker	 		= 16,
		Trucker_Black 	= 17,
		Treader	 		= 18,
		Treader_Black 	= 19,
		Shadow	 		= 20,
		Shadow_Black 	= 21
	}

	/// <summary>
	/// Index 0 holds the ones digit and index 3 the thousands digit. spriteAllNumberCoin holds the
	/// digit sprites 0 to 9, looked up by the digit itself, so it needs at least 10 entries.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigitCoin;
	public Sprite[] spriteAllNumberCoin;
	

	/// <summary>
	/// Saves coins through the GameManager, then shows GM.DM.totalCoin capped at 9999, so four
	/// digits always suffice.
	/// </summary>
	public void updateCoin()
	{
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		GM.SaveCoin();
		int totalCoin = GM.DM.totalCoin;
		if(totalCoin>9999)
		{
			totalCoin = 9999;
		}
		
		
		// Example with 1234: ones 4, tens (34-4)/10 = 3, hundreds (234-30-4)/100 = 2, thousands
		// (1234-200-30-4)/1000 = 1. With 57, the hundreds and thousands digits are 0 and are
		// hidden, because the total is below 100.
		int remCoin = totalCoin%10;
		spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[remCoin];
		// The ones digit is only switched on here, when it is nonzero, and is never switched off,
		// so for a ones digit of 0 its visibility stays whatever it already was.
		if (remCoin > 0){
			spriteRendererAllDigitCoin[0].gameObject.SetActive(true);
		}
		
		int tenCoin = ((totalCoin % 100) - remCoin) / 10;
		spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[tenCoin];
		// A higher digit shows when it is nonzero or when the total has more digits, so inner
		// zeros such as the 0 in 105 still appear.
		if (tenCoin > 0 || totalCoin > 9){
			spriteRendererAllDigitCoin[1].gameObject.SetActive(true);
		}
		else{
			spriteRendererAllDigitCoin[1].gameObject.SetActive(false);
		}
		
		int hunCoin = ((totalCoin % 1000) - (tenCoin * 10) - remCoin) / 100;
		spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[hunCoin];
		if (hunCoin > 0 || totalCoin > 99){
			spriteRendererAllDigitCoin[2].gameObject.SetActive(true);
		}
		else{
			spriteRendererAllDigitCoin[2].gameObject.SetActive(false);
		}
		
		int thoCoin = ((totalCoin % 10000) - (hunCoin * 100) - (tenCoin * 10) - remCoin) / 1000;
		spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[thoCoin];
		if (thoCoin > 0 || totalCoin > 999){
			spriteRendererAllDigitCoin[3].gameObject.SetActive(true);
		}
		else{
			spriteRendererAllDigitCoin[3].gameObject.SetActive(false);
		}
		
		// Lays digits out from the thousands down. A digit whose higher neighbour is visible goes
		// to that neighbour's right, edge to edge minus 0.06 units of overlap. Otherwise it takes
		// the neighbour's x, so hidden leading digits collapse and the number starts at the
		// thousands slot's position.
		for(int digit = 2; digit >= 0; digit--)
		{
			if(spriteRendererAllDigitCoin[digit+1].gameObject.activeSelf==true)
			{
				spriteRendererAllDigitCoin[digit].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[digit+1].gameObject.transform.position.x+spriteRendererAllDigitCoin[digit+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2+spriteRendererAllDigitCoin[digit].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2-0.06f,
				                                                               spriteRendererAllDigitCoin[digit].gameObject.transform.position.y,
				                                                               spriteRendererAllDigitCoin[digit].gameObject.transform.position.z);
			}
			else
			{
				spriteRendererAllDigitCoin[digit].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[digit+1].gameObject.transform.position.x,
				                                                               spriteRendererAllDigitCoin[digit].gameObject.transform.position.y,
				                                                               spriteRendererAllDigitCoin[digit].gameObject.transform.position.z);
			}
		}
	}

	/// <summary>
	/// State names differ from the enum names in places, such as Treader playing AnimSkyTreader, so
	/// they must match the states in the Animator Controller rather than the enum.
	/// </summary>
	private void ChangeAnimation(Animator animator, CostumeAnim index, int id)
	{
		switch(index)
		{
		case CostumeAnim.Bergbreaker:
			animator.Play("AnimBergereaker");
			break;
		case CostumeAnim.Bergbreaker_Black:
			animator.Play("AnimBergereakerBlack");
			break;
		case CostumeAnim.Brave:
			animator.Play("AnimBrave");
			break;
		case CostumeAnim.Brave_Black:
			animator.Play("AnimBraveBlack");
			break;
		case CostumeAnim.ColdDrifter:
			animator.Play("AnimColdDrifter");
			break;
		case CostumeAnim.ColdDrifter_Black:
			animator.Play("AnimColdDrifterBlack");
			break;
		case CostumeAnim.Oyabun:
			animator.Play("AnimOyabum");
			break;
		case CostumeAnim.Oyabun_Black:
			animator.Play("AnimOyabumBlack");
			break;
		case CostumeAnim.Pathfinder:
			animator.Play("AnimPathFinder");
			break;
		case CostumeAnim.Pathfinder_Black:
			animator.Play("AnimPathFinderBlack");
			break;
		case CostumeAnim.Rider:
			animator.Play("AnimRider");
			break;
		case CostumeAnim.Rider_Black:
			animator.Play("AnimRiderBlack");
			break;
		case CostumeAnim.Shadow:
			animator.Play("AnimShadow");
			break;
		case CostumeAnim.Shadow_Black:
			animator.Play("AnimShadowBlack");
			break;
		case CostumeAnim.TheMan:
			animator.Play("AnimTheMan");
			break;
		case CostumeAnim.TheMan_Black:
			animator.Play("AnimTheManBlack");
			break;
		case CostumeAnim.Treader:
			animator.Play("AnimSkyTreader");
			break;
		case CostumeAnim.Treader_Black:
			animator.Play("AnimSkyTreaderBlack");
			break;
		case CostumeAnim.Trucker:
			animator.Play("AnimTrucker");
			break;
		case CostumeAnim.Trucker_Black:
			animator.Play("AnimTruckerBlack");
			break;
		case CostumeAnim.Warrior:
			animator.Play("AnimWarrior");
			break;
		case CostumeAnim.Warrior_Black:
			animator.Play("AnimWarriorBlack");
			break;
		}
	}
}

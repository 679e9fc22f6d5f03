/*
 * Drives one end-of-game menu button and, for the resume button, draws the score still needed as a
 * row of digit sprites. The object's name picks its behaviour: btn_next, btn_resume, or anything
 * else. OnMouseDown shows a pressed sprite. OnMouseUp plays a click, restores the normal sprite,
 * raises a flag on the KADEK object's KadekController and sets next, after which Update hides the
 * button. For btn_resume, Start calls Print once, which reads ScoringController and DataManager
 * state.
 */
using UnityEngine;

public class EndGameMenuController : MonoBehaviour {
	/// <summary>
	/// Holds normal/pressed pairs: 0 and 1 for btn_next, 2 and 3 for btn_resume, 4 and 5 for any
	/// other button, so at least six entries are needed.
	/// </summary>
	public Sprite[] sprBtn;
	/// <summary>
	/// Set on the first release and never cleared; it blocks further presses and lets Update
	/// deactivate the object.
	/// </summary>
	private bool next;
	
	/// <summary>
	/// Seven digit slots, from index 0 for the ones digit to index 6 for the millions digit;
	/// spriteAllNumber is indexed by digit value 0 to 9.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigit;
	public Sprite[] spriteAllNumber;
	
	void Start (){
		if(this.name == "btn_resume"){
			Print();
		}
	}
	
	void Update (){
		// Waiting for the AudioSource to stop lets the click sound finish before the object is
		// switched off; when effects are muted, nothing is waited for.
		if((next && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (next && !GetComponent<AudioSource>().isPlaying)){
			gameObject.SetActive(false);
		}
	}
	
	void OnMouseDown(){
		if(!next){
			if(this.name == "btn_next"){
				GetComponent<SpriteRenderer>().sprite = sprBtn[1];
			}else if(this.name == "btn_resume"){
				GetComponent<SpriteRenderer>().sprite = sprBtn[3];
			}else{
				GetComponent<SpriteRenderer>().sprite = sprBtn[5];
			}
		}
	}
	
	void OnMouseUp(){
		if(!next){
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject,GameManager.NameAudio.ButtonPush);
			next = true;
			if(this.name == "btn_next"){
				GetComponent<SpriteRenderer>().sprite = sprBtn[0];
				GameObject.Find("KADEK").GetComponent<KadekController>().nextMap = true;
			}else if(this.name == "btn_resume"){
				GetComponent<SpriteRenderer>().sprite = sprBtn[2];
				GameObject.Find("KADEK").GetComponent<KadekController>().resumeMap = true;
			}else{
				GetComponent<SpriteRenderer>().sprite = sprBtn[4];
				GameObject.Find("KADEK").GetComponent<KadekController>().costumeSelect = true;
			}
		}
	}
	
	void Print(){
		// Points still missing are targetScore minus newScoreGO, e.g. 5000 - 3200 = 1800; a score
		// above target would give a negative value, so it is clamped to 0.
		long scoreFix = GameObject.Find("Controller").GetComponent<ScoringController>().targetScore - GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
		if(scoreFix < 0){
			scoreFix = 0;
		}
		
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Each listed map checks its own entry of mapStat.locked, from INDONESIA at index 1 to
		// JAPAN at index 5, and shows 0 when that entry is false; a map not listed keeps the
		// computed value.
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			if(!GM.DM.mapStat.locked[1]){
				scoreFix = 0;
			}
			break;
		case DataManager.MapName.ARAB:
			if(!GM.DM.mapStat.locked[2]){
				scoreFix = 0;
			}
			break;
		case DataManager.MapName.AMERICA:
			if(!GM.DM.mapStat.locked[3]){
				scoreFix = 0;
			}
			break;
		case DataManager.MapName.BRAZIL:
			if(!GM.DM.mapStat.locked[4]){
				scoreFix = 0;
			}
			break;
		case DataManager.MapName.JAPAN:
			if(!GM.DM.mapStat.locked[5]){
				scoreFix = 0;
			}
			break;
		}
		
		// Digits are taken from lowest to highest; for 1234, numberDig1=4, numberDig2=3, numberDig3=2,
		// numberDig4=1. Subtracting the lower digits before dividing does not change the integer
		// quotient.
		long numberDig1 = scoreFix % 10;
		// A lone 0 stays hidden unless the digit object is already active in the scene; a 0
		// below higher digits shows.
		if(numberDig1 > 0 || scoreFix > 9){
			spriteRendererAllDigit[0].gameObject.SetActive(true);
		}
		spriteRendererAllDigit[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig1];
		
		long numberDig2 = ((scoreFix%100)-numberDig1)/10;
		if(numberDig2 > 0 || scoreFix > 9){
			spriteRendererAllDigit[1].gameObject.SetActive(true);
			// Right-aligns the row: starting from the newly shown digit, each lower digit is
			// placed at the x of the one above plus that digit's sprite width. Going downward
			// matters because each step reads the position just set; for 305, showing the hundreds
			// moves the tens to its right, then the ones to the right of the tens.
			for(int i = 1; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		// The sprite is set even when the slot stays hidden, so a slot that is already active
		// never keeps an old digit.
		spriteRendererAllDigit[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig2];
		
		long numberDig3 = ((scoreFix%1000)-numberDig2-numberDig1)/100;
		if(numberDig3 > 0 || scoreFix > 99){
			spriteRendererAllDigit[2].gameObject.SetActive(true);
			for(int i = 2; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig3];
		
		long numberDig4 = ((scoreFix%10000)-numberDig3-numberDig2-numberDig1)/1000;
		if(numberDig4 > 0 || scoreFix > 999){
			spriteRendererAllDigit[3].gameObject.SetActive(true);
			for(int i = 3; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig4];
		
		long numberDig5 = ((scoreFix%100000)-numberDig4-numberDig3-numberDig2-numberDig1)/10000;
		if(numberDig5 > 0 || scoreFix > 9999){
			spriteRendererAllDigit[4].gameObject.SetActive(true);
			for(int i = 4; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig5];
		
		long numberDig6 = ((scoreFix%1000000)-numberDig5-numberDig4-numberDig3-numberDig2-numberDig1)/100000;
		if(numberDig6 > 0 || scoreFix > 99999){
			spriteRendererAllDigit[5].gameObject.SetActive(true);
			for(int i = 5; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig6];
		
		// The millions digit is the highest shown; because of the % 10000000, a value of
		// 10,000,000 or more loses its higher digits.
		long numberDig7 = ((scoreFix%10000000)-numberDig6-numberDig5-numberDig4-numberDig3-numberDig2-numberDig1)/1000000;
		if(numberDig7 > 0 || scoreFix > 999999){
			spriteRendererAllDigit[6].gameObject.SetActive(true);
			for(int i = 6; i > 0; i--){
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x+spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x,spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[numberDig7];
	}
}

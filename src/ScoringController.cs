/*
 * Keeps a score display built from sprite digits and saves a best score for each map. During play,
 * addScore adds each gain to newScoreGO at once and queues it in pendingGains. updateScore then
 * counts the shown value up toward the total, and PrintScore redraws it every frame. Once
 * isGameOver is set, updateFinalScore commits the total and updateScoreGO counts the game-over
 * score up with SmoothDamp. If updateFinalHiScore finds a new record, it sets scoringGOdone, and
 * Update then counts the best score up the same way, sharing the speedCount velocity. The numeric
 * properties keep their values as UTF-32 bytes of decimal text, and the coin, price, combo and
 * run-count displays each have their own draw method.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once and Update every frame. Start needs a scene object named "GameManager",
/// and addScore reads an ObjectController on this same GameObject, so both must exist before
/// scoring begins.
/// </summary>
public class ScoringController : MonoBehaviour {
	/// <summary>
	/// ScorePlus hides hiScoreObj and shows newHiScoreObj as soon as the running total passes the
	/// stored best for the current map. Nothing in this class switches them back.
	/// </summary>
	public GameObject hiScoreObj, newHiScoreObj;
	/// <summary>
	/// First-in, first-out list of gains that have not yet been animated. ScorePlus appends to it,
	/// updateScore plays and removes the head entry, and updateFinalScore clears it. It is created
	/// in Start, so addScore must not be called before Start has run.
	/// </summary>
	private List<long> pendingGains;
	/// <summary>
	/// Progress of the head gain in pendingGains, from 0 to 1. updateScore sets it back to 0 when
	/// an entry is committed or when the list is empty, so each gain starts its count from the
	/// beginning.
	/// </summary>
	private float t = 0;
	private float time2;
	private float time3;
    /// <summary>
    /// Each renderer array keeps the ones digit at index 0 and the next higher place at each
    /// following index. PrintScore, PrintScoreGameOver and the other ten-place drawers index up to
    /// 9, so those arrays need ten elements.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigit;
    public SpriteRenderer[] spriteRendererAllDigitCoin;
    public SpriteRenderer[] spriteRendererAllDigitRage1;
    public SpriteRenderer[] spriteRendererAllDigitRage2;
    public SpriteRenderer[] spriteRendererAllDigitGameOverHi;
    public SpriteRenderer[] spriteRendererAllDigitGameOver;
    /// <summary>
    /// PrintDistance uses indices 0 to 9 for the run count's digits and also positions index 10
    /// just after them, so this array needs eleven elements.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigitDistance;
    public SpriteRenderer[] spriteRendererAllDigitHiGame;
    /// <summary>
    /// Six renderers for the combo count, ones first. ShowComboCount clamps amounts to 999999 so
    /// that every place has a renderer.
    /// </summary>
    public SpriteRenderer[] spriteRenderCombo;
	/// <summary>
	/// Sprites indexed by digit value, so element n must show the digit n for n from 0 to 9. The
	/// same holds for every spriteAllNumber array below.
	/// </summary>
	public Sprite[] spriteAllCombo;

	public Sprite[] spriteAllNumberGameOver;
	public Sprite[] spriteAllNumberGameOverHi;
    public Sprite[] spriteAllNumber;
    public Sprite[] spriteAllNumberCoin;
    public Sprite[] spriteAllNumberPrice;
	/// <summary>
	/// Scratch digit values that PrintScore and PrintScoreHighGame overwrite on every call. They
	/// carry nothing from one frame to the next, so the two methods can share them as long as each
	/// finishes before the other runs.
	/// </summary>
	private long d_one;
	private long d_two;
	private long d_three;
	private long d_four;
	private long d_five;
	private long d_six;
	private long d_seven;
	private long d_eight;
	private long d_nine;
	private long d_ten;

	/// <summary>
	/// Update reads this flag every frame to choose between the live count-up and the game-over
	/// count-ups.
	/// </summary>
	public bool isGameOver;
	/// <summary>
	/// Set by updateFinalHiScore when the run beats the stored best, and cleared by resetScoring.
	/// While it is true, Update runs the best-score count-up instead of the final-score count-up,
	/// and skipScoringGOHI checks it before marking that count-up finished.
	/// </summary>
	public bool scoringGOdone;
	/// <summary>
	/// ShowComboCount scales element 0 to 6 and every other element to 1 before each display.
	/// </summary>
	public GameObject[] ComboObj;
	/// <summary>
	/// Position of the current map's entry in GM.DM.mapStat.score, chosen by the switch in Start.
	/// updateFinalHiScore and skipScoringGOHI read and write the stored best through it.
	/// </summary>
	private int idxMap;
	private string mdPmbg;
	/// <summary>
	/// The GameManager component found by name in Start. Most methods go through it, though some
	/// look the object up again with GameObject.Find.
	/// </summary>
	private GameManager GM;
	/// <summary>
	/// Float accumulators that SmoothDamp moves toward the final score and the new best. Start sets
	/// both to 0, so both game-over count-ups begin at zero.
	/// </summary>
	private float smoothScore;
	private float smoothHiScore;
	/// <summary>
	/// Becomes true once the best-score count-up reaches newHiScoreGO, or when skipScoringGOHI ends
	/// a running record count-up. After that, Update stops calling updateScoreGOHI and
	/// PrintScoreGameOverHigh.
	/// </summary>
	private bool updateScGoHi;
	/// <summary>
	/// Set by updateScoreGO once the shown game-over score has reached newScoreGO.
	/// </summary>
	public bool updateScGo;
	/// <summary>
	/// Running sum of every gain after the multiplier is applied, kept in step by CharPlus. Start
	/// resets it to 0 unless GM.DM.newGamePlus is set, in which case the sum carries over into this
	/// run.
	/// </summary>
	public long pmbanding;
	/// <summary>
	/// CharPlus sets this to GameManager.NumberToWords of pmbanding after each gain, and lastChck
	/// keeps the value it had just before.
	/// </summary>
	public string chckScore;
	public string lastChck;

	/// <summary>
	/// Backing stores for the long properties below. Each holds the UTF-32 bytes of the value's
	/// decimal text. An empty array, as at start, reads back as 0.
	/// </summary>
	private byte[] scoreGOEncrypted = new byte[0];
	private byte[] hiscoreGOEncrypted = new byte[0];
	private byte[] newHiScoreGOEncrypted = new byte[0];
	
	private byte[] targetScoreEncrypted = new byte[0];
	
	private byte[] currentScoreEncrypted = new byte[0];

	private byte[] scoreToUpdateEncrypted = new byte[0];

	private byte[] newScoreGOEncrypted = new byte[0];

	/// <summary>
	/// The velocity that both SmoothDamp count-ups pass by ref, so they share and update it.
	/// updateFinalScore and updateFinalHiScore seed it with a score divided by GM.DM.scoreVictim
	/// before a count-up starts.
	/// </summary>
	private float speedCount = 10;
	
	/// <summary>
	/// The value shown by the game-over score digits. updateFinalScore sets it to 0, updateScoreGO
	/// raises it toward newScoreGO, and skipScoringGO jumps it straight to the target.
	/// </summary>
	public long scoreGO
	{
		get{
			if (scoreGOEncrypted.Length > 0)
			{				
				// UTF-32 uses four bytes per character, so the eight bytes written for 42 decode
				// back to the text "42".
				string result = System.Text.Encoding.UTF32.GetString(scoreGOEncrypted) ;
				long tempResult = 0;
				// If the text does not parse, TryParse leaves tempResult at 0, so the property
				// reads as 0 rather than throwing.
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			// Each write replaces the array. For example, 1205 becomes the text "1205" and then
			// sixteen bytes.
			scoreGOEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// The value drawn by PrintScoreGameOverHigh. Start loads the stored best for the map into it,
	/// updateScoreGOHI counts it up to a new record, and updateFinalHiScore or skipScoringGOHI set
	/// it outright.
	/// </summary>
	public long hiscoreGO
	{
		get{
			if (hiscoreGOEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(hiscoreGOEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			hiscoreGOEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// The record that the best-score count-up heads for. Only updateFinalHiScore assigns it, and
	/// only when the run beats the stored best, so it reads 0 otherwise.
	/// </summary>
	public long newHiScoreGO
	{
		get{
			if (newHiScoreGOEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(newHiScoreGOEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			newHiScoreGOEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// Start sets this from GM.DM.mapStat.scoreReq at the index one past the current map's own
	/// index. The RUSSIA case leaves it at 0.
	/// </summary>
	public long targetScore
	{
		get{
			if (targetScoreEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(targetScoreEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			targetScoreEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// The total of gains already fully played out. updateScore interpolates from it and adds each
	/// finished gain to it, and updateFinalScore sets it to newScoreGO.
	/// </summary>
	public long currentScore
	{
		get{
			if (currentScoreEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(currentScoreEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			currentScoreEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// The number PrintScore draws during play. While a gain is animating it holds the interpolated
	/// value, and once the gain is committed it equals currentScore.
	/// </summary>
	public long scoreToUpdate
	{
		get{
			if (scoreToUpdateEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(scoreToUpdateEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			scoreToUpdateEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	/// <summary>
	/// The true running total, gains still queued included. ScorePlus raises it at once, so it can
	/// run ahead of the shown value. It is the target of the final-score count-up and the value
	/// compared against the stored best.
	/// </summary>
	public long newScoreGO
	{
		get{
			if (newScoreGOEncrypted.Length > 0)
			{				
				string result = System.Text.Encoding.UTF32.GetString(newScoreGOEncrypted) ;
				long tempResult = 0;
				long.TryParse(result, out tempResult);
				return tempResult;
				
			}
			return 0;
		}
		set{
			newScoreGOEncrypted = System.Text.Encoding.UTF32.GetBytes( value.ToString() ) ;    
			
		}
		
	}
	// initial stuffs
    void Start(){
		// The list must exist before the first addScore call, since ScorePlus appends to it.
		pendingGains = new List<long>();
		// The loop stops before index 0, so every live-score digit except the ones digit is hidden
		// and that digit stays in its scene state.
		for(int i = spriteRendererAllDigit.Length-1; i > 0; i-- ){
            spriteRendererAllDigit[i].gameObject.SetActive(false);
        }
        // Every game-over digit starts hidden, and PrintScoreGameOver switches on only the places
        // it needs.
        for (int i = spriteRendererAllDigitGameOver.Length - 1; i >= 0; i--)
        {
			spriteRendererAllDigitGameOver[i].gameObject.SetActive(false);
		}
        for (int i = spriteRendererAllDigitGameOverHi.Length - 1; i >= 0; i--)
        {
            spriteRendererAllDigitGameOverHi[i].gameObject.SetActive(false);
        }
        // Starting at Length - 2 hides the run-count digits from index 9 down to 0. Index 10,
        // which PrintDistance places after the number, is left as it is.
        for (int i = spriteRendererAllDigitDistance.Length - 2; i >= 0; i--)
        {
			spriteRendererAllDigitDistance[i].gameObject.SetActive(false);
		}

        // GameObject.Find returns null when no object has that name, and the GetComponent call on
        // it would then throw. The scene therefore needs an object named "GameManager".
        GM = GameObject.Find ("GameManager").GetComponent<GameManager>();


        // When newGamePlus is false, the running sum and its text restart. When it is true, both
        // are kept and the flag is cleared, so only this one start carries them over.
        if(!GM.DM.newGamePlus){
        	pmbanding = 0;
			chckScore = "zero";
		}else{
			GM.DM.newGamePlus = false;
		}

		// hiscoreGO is zeroed before the switch, so a map value with no case leaves it at 0.
		hiscoreGO = 0;
		// mdPmbg is set once here from GM.Md5Sum applied to the text form of 0.
		mdPmbg = GM.Md5Sum("" + 0);

		targetScore = 0;
		// Each case reads the best from slot k, stores k in idxMap and takes the target from
		// scoreReq[k + 1]. For ARAB that is score[1], idxMap 1 and scoreReq[2]. RUSSIA sets no
		// target.
		switch (GM.DM.map)
		{
		case DataManager.MapName.INDONESIA:
			hiscoreGO = GM.DM.mapStat.score[0];
			idxMap = 0;
			targetScore = GM.DM.mapStat.scoreReq[1];
			break;
		case DataManager.MapName.ARAB:
			hiscoreGO = GM.DM.mapStat.score[1];
			idxMap = 1;
			targetScore = GM.DM.mapStat.scoreReq[2];
			break;
		case DataManager.MapName.AMERICA:
			hiscoreGO = GM.DM.mapStat.score[2];
			idxMap = 2;
			targetScore = GM.DM.mapStat.scoreReq[3];
			break;
		case DataManager.MapName.BRAZIL:
			hiscoreGO = GM.DM.mapStat.score[3];
			idxMap = 3;
			targetScore = GM.DM.mapStat.scoreReq[4];
			break;
		case DataManager.MapName.JAPAN:
			hiscoreGO = GM.DM.mapStat.score[4];
			idxMap = 4;
			targetScore = GM.DM.mapStat.scoreReq[5];
			break;
		case DataManager.MapName.RUSSIA:
			hiscoreGO = GM.DM.mapStat.score[5];
			idxMap = 5;
			break;
		}
		

		// Combo objects start fully transparent, so nothing shows until ShowComboCount runs.
		for (int i = 0; i < ComboObj.Length; i++){
			ComboObj[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}

		smoothScore = 0;
		smoothHiScore = 0;

		// PrintDistance also increments GM.DM.count_running, so every Start adds one to that count
		// before it is drawn. PrintScoreHighGame draws the stored best for the current map.
		PrintDistance();
		PrintScoreHighGame();
	}

	void OnDestroy (){
	}

	/// <summary>
	/// Draws a combo count with the six renderers in spriteRenderCombo, lays them out right to
	/// left, and starts a pop and fade on each visible digit. The pop strength depends on how large
	/// the count is.
	/// </summary>
	public void ShowComboCount(int amount){
		// Counts above six digits show as 999999. For example, 1234567 is drawn as 999999.
		if (amount > 999999) amount = 999999;
		// Each call first makes every combo object transparent and resets its scale, so the
		// previous display does not add to this one.
		for (int i = 0; i < ComboObj.Length; i++){
			ComboObj[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			if (i == 0)
				ComboObj[i].transform.localScale = new Vector3(6, 6, 1);
			else
				ComboObj[i].transform.localScale = new Vector3(1, 1, 1);
		}
		// Digits are peeled off one place at a time. Example with 347: numberDig1 = 7,
		// numberDig2 = (47 - 7) / 10 = 4, and numberDig3 = (347 - 4 - 7) / 100 = 3. Integer division
		// truncates the leftover lower-place amount, so each result is a single digit.
		long numberDig1 = amount % 10;
		// The ones digit and ComboObj[0] become opaque when the ones value is nonzero or the count
		// has two or more digits. Otherwise they keep the alpha they already had.
		if (numberDig1 > 0 || amount > 9){
			spriteRenderCombo[0].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
			ComboObj[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}
		spriteRenderCombo[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig1];
		long numberDig2 = (amount % 100 - numberDig1) / 10;
		// A higher place shows when it is nonzero or when the count is too large to fit in fewer
		// places, so inner zeros still appear. For 105, the tens value is 0, but 105 > 9, so the
		// tens place is shown.
		if (numberDig2 > 0 || amount > 9){
			spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}else{
			spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig2];
		long numberDig3 = (amount % 1000 - numberDig2 - numberDig1) / 100;
		if (numberDig3 > 0 || amount > 99){
			spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}else{
			spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig3];
		long numberDig4 = (amount % 10000 - numberDig3 - numberDig2 - numberDig1) / 1000;
		if (numberDig4 > 0 || amount > 999){
			spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}else{
			spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig4];
		long numberDig5 = (amount % 100000 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 10000;
		if (numberDig5 > 0 || amount > 9999){
			spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}else{
			spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig5];
		long numberDig6 = (amount % 1000000 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 100000;
		if (numberDig6 > 0 || amount > 99999){
			spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		}else{
			spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[numberDig6];


		// Each higher digit is placed to the left of the one below it by half of each width, less
		// 0.3 of overlap. With two sprites 1.0 wide, the tens digit centre ends up 0.7 to the left
		// of the ones digit. Hidden digits are moved as well.
		for (int i = 1; i <= 5; i++){
			spriteRenderCombo[i].gameObject.transform.position = new Vector3(spriteRenderCombo[i-1].gameObject.transform.position.x - spriteRenderCombo[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + 0.3f, spriteRenderCombo[i].gameObject.transform.position.y,spriteRenderCombo[i].gameObject.transform.position.z);
		}
		// The strength passed to PopObject grows with the count. 8 gives 0.2, 9 through 49 give
		// 0.5, 50 through 99 give 1, and 100 or more give 2. Because the first test is strictly
		// below 9, a count of 9 already falls in the 0.5 tier.
		float difScale = 1;
		if (amount < 9){
			difScale = 0.2f;
		}else if (amount < 50){
			difScale = 0.5f;
		}else if (amount < 100){
			difScale = 1;
		}else { 
			difScale = 2;
		}
		// ComboObj[0] is always made opaque and started fading, whatever the count.
		ComboObj[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		ComboObj[0].GetComponent<FadeSprite>().Init(0.5f, false, false);
		// Only renderers whose alpha is exactly 1 get the pop and fade, so the digits set
		// transparent above are skipped.
		for (int i = 0; i <= 5; i++){
			if (spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().color.a == 1){
				spriteRenderCombo[i].gameObject.GetComponent<PopObject>().Init(true, 1, 20, difScale);
				spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
				spriteRenderCombo[i].gameObject.GetComponent<FadeSprite>().Init(0.5f, false, false);
			}
		}
	}

	/// <summary>
	/// Subtracts amount from GM.DM.totalCoin, saves it, refreshes an open costume pop-up and
	/// redraws up to four coin digits. Called with the default 0, it only saves and redraws, which
	/// is how Update uses it after a purchase.
	/// </summary>
	public void updateCoin(int amount = 0){
        GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // A negative amount raises the total. SaveCoin runs before any drawing, so the stored
        // value changes even if a later step fails.
        gameManager.DM.totalCoin = gameManager.DM.totalCoin - amount;
        gameManager.SaveCoin();

        // The costume pop-up is refreshed only when an object with that name exists in the scene.
        if (GameObject.Find("PopUpCostume") != null)
		{
			GameObject.Find ("PopUpCostume").GetComponent<PopCostumeController>().updateCoin();
		}
		// Only the display is capped. The stored total is unchanged, so 12500 coins are drawn as
		// 9999.
		int shownCoin = gameManager.DM.totalCoin;
		if (shownCoin > 9999){
			shownCoin = 9999;
		}
		long numberDig1 = shownCoin % 10;
		spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig1];
		// The ones digit is switched on when nonzero and is never switched off here.
		if (numberDig1 > 0){
			spriteRendererAllDigitCoin[0].gameObject.SetActive(true);
		}
		long numberDig2 = (shownCoin % 100 - numberDig1) / 10;
		spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig2];
		if (numberDig2 > 0 || shownCoin > 9){
			spriteRendererAllDigitCoin[1].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[1].gameObject.SetActive(false);
		}
		long numberDig3 = (shownCoin % 1000 - numberDig2 - numberDig1) / 100;
		spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig3];
		if (numberDig3 > 0 || shownCoin > 99){
			spriteRendererAllDigitCoin[2].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[2].gameObject.SetActive(false);
		}
		long numberDig4 = (shownCoin % 10000 - numberDig3 - numberDig2 - numberDig1) / 1000;
		spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig4];
		if (numberDig4 > 0 || shownCoin > 999){
			spriteRendererAllDigitCoin[3].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[3].gameObject.SetActive(false);
		}
		// The coin digits are laid out from the thousands place down. Each lower digit sits to the
		// right of the next higher one, overlapping by 0.06, when that digit is active. Otherwise
		// it takes that digit's x, so hidden places collapse onto the left end. For 42, the
		// hundreds digit moves to the thousands x, then the tens digit to that same x, and the
		// ones digit sits to the right of the tens.
		for (int i = 2; i >= 0; i--){
			if (spriteRendererAllDigitCoin[i+1].gameObject.activeSelf){
				spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[i+1].gameObject.transform.position.x + spriteRendererAllDigitCoin[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitCoin[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - 0.06f, spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
			}else{
				spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[i+1].gameObject.transform.position.x, spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
			}
		}
	}
    /// <summary>
    /// Subtracts amount from GM.DM.priceRage1 and draws its lowest three places with the price
    /// sprites. The digit renderers keep their scene positions. For a value of 305: ones 5, tens (5
    /// - 5) / 10 = 0, hundreds (305 - 0 - 5) / 100 = 3.
    /// </summary>
    public void updatePriceRage1(int amount = 0){
        GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.DM.priceRage1 = gameManager.DM.priceRage1 - amount;
        long numberDig1 = gameManager.DM.priceRage1 % 10;
        // Each digit is switched on only when its value is nonzero. A zero place keeps whatever
        // active state it had before, while its sprite is still set to the zero image.
        if (numberDig1 > 0){
            spriteRendererAllDigitRage1[0].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage1[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig1];
        long numberDig2 = (gameManager.DM.priceRage1 % 100 - numberDig1) / 10;
        if (numberDig2 > 0){
            spriteRendererAllDigitRage1[1].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage1[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig2];
        long numberDig3 = (gameManager.DM.priceRage1 % 1000 - numberDig2 - numberDig1) / 100;
        if (numberDig3 > 0){
            spriteRendererAllDigitRage1[2].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage1[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig3];
    }
    /// <summary>
    /// Works like updatePriceRage1 but on GM.DM.priceRage2 and the spriteRendererAllDigitRage2
    /// renderers.
    /// </summary>
    public void updatePriceRage2(int amount = 0){
        GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.DM.priceRage2 = gameManager.DM.priceRage2 - amount;
        long numberDig1 = gameManager.DM.priceRage2 % 10;
        if (numberDig1 > 0){
            spriteRendererAllDigitRage2[0].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage2[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig1];
        long numberDig2 = (gameManager.DM.priceRage2 % 100 - numberDig1) / 10;
        if (numberDig2 > 0){
            spriteRendererAllDigitRage2[1].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage2[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig2];
        long numberDig3 = (gameManager.DM.priceRage2 % 1000 - numberDig2 - numberDig1) / 100;
        if (numberDig3 > 0){
            spriteRendererAllDigitRage2[2].gameObject.SetActive(true);
        }
        spriteRendererAllDigitRage2[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[numberDig3];
    }

	/// <summary>
	/// Animates the running score. pendingGains holds the point gains first in, first out; the head
	/// entry is counted up from currentScore to currentScore + entry as t goes from 0 to 1. After
	/// that the entry is committed to currentScore and removed, so several gains play out one after
	/// another.
	/// </summary>
	void updateScore(){
		if (pendingGains.Count > 0){
			if (t < 1){
				// Mathf.Lerp clamps t to the range 0 to 1 and works in float, and the cast then
				// truncates. With currentScore 100, a head gain of 50 and t = 0.4, the value shown
				// is 120.
				long animatedScore = (long) Mathf.Lerp(currentScore, pendingGains[0] + currentScore, t);
				// Each frame, t advances by the frame time scaled by pendingGains[0] /
				// GM.DM.scoreVictim, so the size of the head gain sets how fast it plays out.
				t += Time.deltaTime * (pendingGains[0] / GM.DM.scoreVictim);
				scoreToUpdate = animatedScore;
			}else{
				// This branch runs on the first frame after t reaches 1. Committing the exact sum
				// here makes the display end on the precise total rather than a truncated
				// interpolation.
				currentScore = pendingGains[0] + currentScore;
				scoreToUpdate = currentScore;
				pendingGains.RemoveAt(0);
				t = 0;
			}
		}else{
			// With nothing queued, t is held at 0, so the next gain starts from the beginning.
			t = 0;
		}
	}

	/// <summary>
	/// Settles the best score when the run ends. On a new record it stores the run's total for this
	/// map, saves locally and to the cloud, and arms the best-score count-up. Otherwise it shows
	/// the stored best at once. Both branches post the sum of all maps' bests to the leaderboard.
	/// </summary>
	public void updateFinalHiScore(){
		
		// save to memory
		long total_score = 0;
		// The comparison is strict, so a run that only ties the stored best takes the else branch
		// and no count-up follows.
		if (newScoreGO > GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[idxMap]){
			// update high score on local
			newHiScoreGO = newScoreGO;
			// The stored array is updated before the sum is taken and the save is called, so both
			// include the new record.
			GM.DM.mapStat.score[idxMap] = newHiScoreGO;
			total_score = 0;
			// Adds the best of every entry up to mapStat.name.Length. With bests of 100, 250 and
			// 0, total_score is 350, and that sum, not this map's score, goes to
			// changeLocalScoreData and the leaderboard.
			for (int i = 0; i < GM.DM.mapStat.name.Length; i++){
				total_score += GM.DM.mapStat.score[i];
			}
			GM.changeLocalScoreData(total_score);
            CloudSaver.singleton.SaveGame();
            // Setting this switches Update to updateScoreGOHI from the next frame. That count-up
            // begins from smoothHiScore, which Start set to 0.
            scoringGOdone = true;
			// Seeds the velocity that updateScoreGOHI passes to SmoothDamp.
			speedCount = newScoreGO / GM.DM.scoreVictim;
			// update hi score on scoreboard
			GameObject.Find("GameManager").GetComponent<GameManager>().PostToLeaderBoard(total_score);
		}else{
			// With no record, hiscoreGO is set to the stored best and drawn straight away, with no
			// count-up.
			hiscoreGO = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[idxMap];
			total_score = 0;
			for (int i = 0; i < GM.DM.mapStat.name.Length; i++){
				total_score += GM.DM.mapStat.score[i];
			}
			GameObject.Find("GameManager").GetComponent<GameManager>().PostToLeaderBoard(total_score);
			PrintScoreGameOverHigh();
		}
	}

	/// <summary>
	/// Prepares the final-score count-up. Clearing the queue stops any live animation, and
	/// currentScore takes the full total, so the live value and newScoreGO agree. scoreGO restarts
	/// at 0 for the count-up.
	/// </summary>
	public void updateFinalScore(){
		string finalScore = GameManager.NumberToWords(newScoreGO);
		scoreGO = 0;
		currentScore = newScoreGO ;
		pendingGains.Clear();
		// Gives updateScoreGO's SmoothDamp a starting velocity derived from the final score.
		speedCount = newScoreGO / GM.DM.scoreVictim;
	}

	/// <summary>
	/// SmoothDamp moves smoothScore toward newScoreGO over about 0.2 seconds and updates speedCount
	/// as it goes. Rounding up lets the shown integer reach the target even though the float only
	/// approaches it. For example, a smoothScore of 999.2 shows as 1000 when the target is 1000,
	/// and the flag is then set.
	/// </summary>
	public void updateScoreGO(){
		smoothScore = Mathf.SmoothDamp (smoothScore, newScoreGO, ref speedCount, 0.2f);
		

		scoreGO = (long) Mathf.Ceil(smoothScore);		

		if (scoreGO >= newScoreGO){
			updateScGo = true;
		}
	}
	/// <summary>
	/// Ends the final-score count-up at once. Note that the shown value is set here, while
	/// smoothScore is left unchanged.
	/// </summary>
	public void skipScoringGO(){
		scoreGO = newScoreGO;
		PrintScoreGameOver();
	}
	/// <summary>
	/// Clears scoringGOdone, so while isGameOver stays true Update goes back to running the
	/// final-score count-up.
	/// </summary>
	public void resetScoring(){
		scoringGOdone = false;
	}
	
	/// <summary>
	/// The best-score counterpart of updateScoreGO: it moves smoothHiScore toward newHiScoreGO and
	/// rounds up into hiscoreGO. Once the target is reached, updateScGoHi stops Update from calling
	/// this again.
	/// </summary>
	public void updateScoreGOHI(){
		smoothHiScore = Mathf.SmoothDamp(smoothHiScore, newHiScoreGO, ref speedCount, 0.2f);
		hiscoreGO = (long) Mathf.Ceil(smoothHiScore);
		if (hiscoreGO >= newHiScoreGO){
			updateScGoHi = true;
		}
	}
	/// <summary>
	/// Compares against the stored best, which updateFinalHiScore may already have replaced. After
	/// a new record the two are equal, and the else branch then shows the same value. A running
	/// best-score count-up ends here, and the value is drawn.
	/// </summary>
	public void skipScoringGOHI(){
		if (newScoreGO > GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[idxMap]){
			hiscoreGO = newHiScoreGO;
		}else{
			hiscoreGO = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[idxMap];
		}
		// updateScGoHi is set only when updateFinalHiScore has started a record count-up. That
		// stops Update from overwriting the skipped value on the next frame.
		if (scoringGOdone){
			updateScGoHi = true;
		}
		PrintScoreGameOverHigh();
	}
	// update stuffs
	void Update(){
		// During play, each frame advances the live animation and redraws it. After game over, the
		// final-score count-up runs until scoringGOdone is set, then the best-score count-up runs
		// until updateScGoHi is set.
		if (!isGameOver){
			updateScore();
			PrintScore();
		}else{
			if (!scoringGOdone){
				updateScoreGO();
				PrintScoreGameOver();
			}else{
				if (!updateScGoHi){
					updateScoreGOHI();
					PrintScoreGameOverHigh();
				}
			}
		}
		// The purchase flag is polled every frame. Redrawing the coins with 0 and then clearing
		// the flag makes the refresh happen once per purchase.
		if (GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase){
			updateCoin(0);
			GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase = false;
		}
	}

	// score stuffs
	public void addScore(long point){
		// A positive scoreMultiplier scales the gain: a point of 10 with a multiplier of 3 adds
		// 30. A multiplier of 0 or below leaves the point unchanged.
		long totalScore = point;
		if (gameObject.GetComponent<ObjectController>().scoreMultiplier > 0){
			totalScore = totalScore * gameObject.GetComponent<ObjectController>().scoreMultiplier;
		}

		// Both helpers receive the same scaled total, so newScoreGO and pmbanding grow by equal
		// amounts.
		ScorePlus(totalScore);
		CharPlus(totalScore);
	}

	void ScorePlus(long scoreMulti){
		// The total rises at once, and the shown value catches up through pendingGains.
		newScoreGO += scoreMulti;
		// The check uses (int)GM.DM.map as the index, not idxMap. Once the total passes that
		// stored best, the best-score label swaps to the new-record label and the best-score
		// digits are hidden, and this repeats on every later gain.
		if (newScoreGO > GM.DM.mapStat.score[(int)GM.DM.map]){
			hiScoreObj.SetActive(false);
			newHiScoreObj.SetActive(true);
			for (int i = 0; i < spriteRendererAllDigitHiGame.Length; i++)
            {
                spriteRendererAllDigitHiGame[i].gameObject.SetActive(false);
            }
		}
		// Appending last means each gain is animated in the order it arrived.
		pendingGains.Add(scoreMulti);
	}

	void CharPlus(long scoreTambah){
		// lastChck keeps the previous text before chckScore is rebuilt from the new sum.
		// NumberToWords is applied to pmbanding + scoreTambah, which is the same value pmbanding
		// holds after the next line.
		lastChck = chckScore;
		chckScore = GameManager.NumberToWords(pmbanding + scoreTambah);
		pmbanding += scoreTambah;
	}
	
	/// <summary>
	/// Redraws the game-over score from scoreGO on every call, up to ten places. Each call resets
	/// every digit to one local point and hides it, then switches on the places needed and spreads
	/// them out from that point.
	/// </summary>
	private void PrintScoreGameOver(){
		for (int i = 0; i < spriteRendererAllDigitGameOver.Length; i++)
        {
            // After this reset, every digit shares the same world position, x0. The layout below
            // measures from it, so a newly switched-on place is still at x0.
            spriteRendererAllDigitGameOver[i].gameObject.transform.localPosition = new Vector3(-1.80f,0,0.3f);
            spriteRendererAllDigitGameOver[i].gameObject.SetActive(false);
        }
		long numberDig1 = scoreGO % 10;
		// The ones digit is always shown, so a score of 0 draws a single 0.
		spriteRendererAllDigitGameOver[0].gameObject.SetActive(true);
		spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig1];
		long numberDig2 = (scoreGO % 100 - numberDig1) / 10;
		// Two places: the tens digit moves left by half its width and the ones digit sits against
		// its right side. With both 1.0 wide, the tens centre is at x0 - 0.5 and the ones centre
		// at x0 + 0.5, so the pair is centred on x0.
		if (numberDig2 > 0 || scoreGO > 9){
			spriteRendererAllDigitGameOver[1].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[1].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[1].gameObject.transform.position.y, spriteRendererAllDigitGameOver[1].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[0].gameObject.transform.position.y, spriteRendererAllDigitGameOver[0].gameObject.transform.position.z);
		}
		spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig2];
		long numberDig3 = (scoreGO % 1000 - numberDig2 - numberDig1) / 100;
		// Three places: the tens digit returns to x0 and the hundreds and ones digits sit on
		// either side, so the middle digit is centred. Odd counts centre a digit and even counts
		// centre a gap, and each further block follows this alternating pattern.
		if (numberDig3 > 0 || scoreGO > 99){
			spriteRendererAllDigitGameOver[2].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[1].gameObject.transform.position = spriteRendererAllDigitGameOver[2].gameObject.transform.position;
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[2].gameObject.transform.position.y, spriteRendererAllDigitGameOver[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[0].gameObject.transform.position.y, spriteRendererAllDigitGameOver[0].gameObject.transform.position.z);
		}
		spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig3];
		long numberDig4 = (scoreGO % 10000 - numberDig3 - numberDig2 - numberDig1) / 1000;
		// Four places: digit 2 moves to x0 less half of digit 3's width, digit 3 goes to its left,
		// and digits 1 and 0 are chained rightward. With equal widths, the gap between digits 2
		// and 1 falls on x0.
		if (numberDig4 > 0 || scoreGO > 999){
			spriteRendererAllDigitGameOver[3].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[3].gameObject.transform.position.x - spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[2].gameObject.transform.position.y, spriteRendererAllDigitGameOver[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[2].gameObject.transform.position.x - spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[3].gameObject.transform.position.y, spriteRendererAllDigitGameOver[3].gameObject.transform.position.z);
			for (int i = 1; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig4];
		long numberDig5 = (scoreGO % 100000 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 10000;
		// Five places: digit 2 returns to x0, digits 3 and 4 are chained leftward from it, and
		// digits 1 and 0 rightward, so digit 2 is the centred one.
		if (numberDig5 > 0 || scoreGO > 9999){
			spriteRendererAllDigitGameOver[4].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = spriteRendererAllDigitGameOver[4].gameObject.transform.position;
			for (int i = 3; i <= 4; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2- spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 1; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig5];
		long numberDig6 = (scoreGO % 1000000 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 100000;
		// From six places up, the same pattern moves the anchor one index higher every two places:
		// an even count shifts the anchor digit left by half a width, and an odd count puts it
		// back on x0.
		if (numberDig6 > 0 || scoreGO > 99999){
			spriteRendererAllDigitGameOver[5].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[5].gameObject.transform.position.x - spriteRendererAllDigitGameOver[5].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[3].gameObject.transform.position.y, spriteRendererAllDigitGameOver[3].gameObject.transform.position.z);
			for (int i = 4; i <= 5; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig6];
		long numberDig7 = (scoreGO % 10000000 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 1000000;
		if (numberDig7 > 0 || scoreGO > 999999){
			spriteRendererAllDigitGameOver[6].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = spriteRendererAllDigitGameOver[6].gameObject.transform.position;
			for (int i = 4; i <= 6; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig7];
		long numberDig8 = (scoreGO % 100000000 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 10000000;
		if (numberDig8 > 0 || scoreGO > 9999999){
			spriteRendererAllDigitGameOver[7].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[4].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[7].gameObject.transform.position.x - spriteRendererAllDigitGameOver[7].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[4].gameObject.transform.position.y, spriteRendererAllDigitGameOver[4].gameObject.transform.position.z);
			for (int i = 5; i <= 7; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig8];
		long numberDig9 = (scoreGO % 1000000000 - numberDig8 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 100000000;
		if (numberDig9 > 0 || scoreGO > 99999999){
			spriteRendererAllDigitGameOver[8].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[4].gameObject.transform.position = spriteRendererAllDigitGameOver[8].gameObject.transform.position;
			for (int i = 5; i <= 8; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig9];
		long numberDig10 = (scoreGO % 10000000000 - numberDig9 - numberDig8 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 1000000000;
		if (numberDig10 > 0 || scoreGO > 999999999){
			spriteRendererAllDigitGameOver[9].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[5].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[9].gameObject.transform.position.x - spriteRendererAllDigitGameOver[9].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[5].gameObject.transform.position.y, spriteRendererAllDigitGameOver[5].gameObject.transform.position.z);
			for (int i = 6; i <= 9; i++){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 4; i >= 0; i--){
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[numberDig10];
	}

	/// <summary>
	/// Draws scoreToUpdate with the live-score digits, up to ten places. Digits are switched on as
	/// places appear and never switched off here. The highest shown place keeps its scene position
	/// and the lower digits are chained to its right.
	/// </summary>
	public void PrintScore(){
        // The ones digit is switched on only when its value is nonzero. Start leaves it active, so
        // it still shows 0.
        d_one = scoreToUpdate % 10;
        if (d_one > 0){
			spriteRendererAllDigit[0].gameObject.SetActive(true);
		}
        spriteRendererAllDigit[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_one];
        d_two = (scoreToUpdate % 100 - d_one) / 10;
        // When a new top place appears, the loop walks down from it and puts each lower digit one
        // full width of its left neighbour to the right. With width 1.0 and three places, digit 1
        // sits at digit 2's x + 1 and digit 0 at digit 2's x + 2.
        if (d_two > 0 || scoreToUpdate > 9){
            spriteRendererAllDigit[1].gameObject.SetActive(true);
            for (int i = 1; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_two];

        d_three = (scoreToUpdate % 1000 - d_two - d_one) / 100;
        if (d_three > 0 || scoreToUpdate > 99){
            spriteRendererAllDigit[2].gameObject.SetActive(true);
            for (int i = 2; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_three];

        d_four = (scoreToUpdate % 10000 - d_three - d_two - d_one) / 1000;
        if (d_four > 0 || scoreToUpdate > 999){
            spriteRendererAllDigit[3].gameObject.SetActive(true);
            for (int i = 3; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_four];
        
        d_five =  (scoreToUpdate % 100000 - d_four - d_three - d_two - d_one) / 10000;
		if (d_five > 0 || scoreToUpdate > 9999){
			spriteRendererAllDigit[4].gameObject.SetActive(true);
            for (int i = 4; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigit[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_five];
	    
	    d_six =  (scoreToUpdate % 1000000 - d_five - d_four - d_three - d_two - d_one) / 100000;
		if (d_six  > 0 || scoreToUpdate > 99999) {
			spriteRendererAllDigit[5].gameObject.SetActive(true);
            for (int i = 5; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigit[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_six];
        
        d_seven =  (scoreToUpdate % 10000000 - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000;
		if (d_seven  > 0 || scoreToUpdate > 999999) {
			spriteRendererAllDigit[6].gameObject.SetActive(true);
            for (int i = 6; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigit[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_seven];
        
        d_eight =  (scoreToUpdate % 100000000 - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 10000000;
        if (d_eight  > 0 || scoreToUpdate > 9999999) {
            spriteRendererAllDigit[7].gameObject.SetActive(true);
            for (int i = 7; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_eight];
        
        d_nine =  (scoreToUpdate % 1000000000 - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 100000000;
        if (d_nine > 0 || scoreToUpdate > 99999999) {
            spriteRendererAllDigit[8].gameObject.SetActive(true);
            for (int i = 8; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_nine];
        
        // 10000000000 is past the range of int, so the literal is a long, and the tenth place is
        // (scoreToUpdate % 10^10 minus the lower digits) / 10^9.
        d_ten =  (scoreToUpdate % 10000000000 - d_nine - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000000;
        if (d_ten > 0 || scoreToUpdate > 999999999) {
            spriteRendererAllDigit[9].gameObject.SetActive(true);
            for (int i = 9; i > 0; i--){
                spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y,spriteRendererAllDigit[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigit[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_ten];
	}

	/// <summary>
	/// Works like PrintScoreGameOver, with the same reset-to-one-point and centring layout, but
	/// draws hiscoreGO with the best-score digits and sprites, anchored at their own local point.
	/// </summary>
	private void PrintScoreGameOverHigh(){
		for (int i = 0; i < spriteRendererAllDigitGameOverHi.Length; i++)
        {
            spriteRendererAllDigitGameOverHi[i].gameObject.transform.localPosition = new Vector3(-0.74f, 2.82f,0.3f);
            spriteRendererAllDigitGameOverHi[i].gameObject.SetActive(false);
        }
		// The ones digit always shows, so a stored best of 0 is drawn as a single 0.
		long numberDig1 = hiscoreGO % 10;
		spriteRendererAllDigitGameOverHi[0].gameObject.SetActive(true);
		spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig1];
		long numberDig2 = (hiscoreGO % 100 - numberDig1) / 10;
		if (numberDig2 > 0 || hiscoreGO > 9){
			spriteRendererAllDigitGameOverHi[1].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[1].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.z);
		}
		spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig2];
		long numberDig3 = (hiscoreGO % 1000 - numberDig2 - numberDig1) / 100;
		if (numberDig3 > 0 || hiscoreGO > 99){
			spriteRendererAllDigitGameOverHi[2].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[1].gameObject.transform.position = spriteRendererAllDigitGameOverHi[2].gameObject.transform.position;
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.z);
		}
		spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig3];
		long numberDig4 = (hiscoreGO % 10000 - numberDig3 - numberDig2 - numberDig1) / 1000;
		if (numberDig4 > 0 || hiscoreGO > 999){
			spriteRendererAllDigitGameOverHi[3].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.z);
			for (int i = 1; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig4];
		long numberDig5 = (hiscoreGO % 100000 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 10000;
		if (numberDig5 > 0 || hiscoreGO > 9999){
			spriteRendererAllDigitGameOverHi[4].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = spriteRendererAllDigitGameOverHi[4].gameObject.transform.position;
			for (int i = 3; i <= 4; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2- spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 1; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig5];
		long numberDig6 = (hiscoreGO % 1000000 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 100000;
		if (numberDig6 > 0 || hiscoreGO > 99999){
			spriteRendererAllDigitGameOverHi[5].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[5].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.z);
			for (int i = 4; i <= 5; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig6];
		long numberDig7 = (hiscoreGO % 10000000 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 1000000;
		if (numberDig7 > 0 || hiscoreGO > 999999){
			spriteRendererAllDigitGameOverHi[6].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = spriteRendererAllDigitGameOverHi[6].gameObject.transform.position;
			for (int i = 4; i <= 6; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig7];
		long numberDig8 = (hiscoreGO % 100000000 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 10000000;
		if (numberDig8 > 0 || hiscoreGO > 9999999){
			spriteRendererAllDigitGameOverHi[7].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[4].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[7].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[7].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[4].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[4].gameObject.transform.position.z);
			for (int i = 5; i <= 7; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig8];
		long numberDig9 = (hiscoreGO % 1000000000 - numberDig8 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 100000000;
		if (numberDig9 > 0 || hiscoreGO > 99999999){
			spriteRendererAllDigitGameOverHi[8].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[4].gameObject.transform.position = spriteRendererAllDigitGameOverHi[8].gameObject.transform.position;
			for (int i = 5; i <= 8; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig9];
		long numberDig10 = (hiscoreGO % 10000000000 - numberDig9 - numberDig8 - numberDig7 - numberDig6 - numberDig5 - numberDig4 - numberDig3 - numberDig2 - numberDig1) / 1000000000;
		if (numberDig10 > 0 || hiscoreGO > 999999999){
			spriteRendererAllDigitGameOverHi[9].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[5].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[9].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[9].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.z);
			for (int i = 6; i <= 9; i++){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 4; i >= 0; i--){
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i+1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[numberDig10];
	}

	/// <summary>
	/// Increments GM.DM.count_running and draws the new value with the run-count digits, up to ten
	/// places. The layout is the same as in PrintScore. Since Start calls this, each start of the
	/// scene adds one before drawing.
	/// </summary>
	public void PrintDistance(){
		GM.DM.count_running++;
		long d1_one = GM.DM.count_running % 10;
		// Like PrintScore, the ones digit is switched on only when its value is nonzero. Start
		// leaves index 0 unhidden.
		if (d1_one > 0){
			spriteRendererAllDigitDistance[0].gameObject.SetActive(true);
		}
		spriteRendererAllDigitDistance[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_one];
		long d1_two = (GM.DM.count_running % 100 - d1_one) / 10;
		if (d1_two > 0 || GM.DM.count_running > 9){
			spriteRendererAllDigitDistance[1].gameObject.SetActive(true);
			for (int i = 1; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_two];

        long d1_three = (GM.DM.count_running % 1000 - d1_two - d1_one) / 100;
		if (d1_three > 0 || GM.DM.count_running > 99){
			spriteRendererAllDigitDistance[2].gameObject.SetActive(true);
			for (int i = 2; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_three];

        long d1_four = (GM.DM.count_running % 10000 - d1_three - d1_two - d1_one) / 1000;
		if (d1_four > 0 || GM.DM.count_running > 999){
			spriteRendererAllDigitDistance[3].gameObject.SetActive(true);
			for (int i = 3; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_four];

        long d1_five =  (GM.DM.count_running % 100000 - d1_four - d1_three - d1_two - d1_one) / 10000;
		if (d1_five > 0 || GM.DM.count_running > 9999){
			spriteRendererAllDigitDistance[4].gameObject.SetActive(true);
			for (int i = 4; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_five];

        long d1_six =  (GM.DM.count_running % 1000000 - d1_five - d1_four - d1_three - d1_two - d1_one) / 100000;
		if (d1_six  > 0 || GM.DM.count_running > 99999) {
			spriteRendererAllDigitDistance[5].gameObject.SetActive(true);
			for (int i = 5; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_six];
        
        long d1_seven =  (GM.DM.count_running % 10000000 - d1_six - d1_five - d1_four - d1_three - d1_two - d1_one) / 1000000;
		if (d1_seven  > 0 || GM.DM.count_running > 999999) {
			spriteRendererAllDigitDistance[6].gameObject.SetActive(true);
			for (int i = 6; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_seven];
        
        long d1_eight =  (GM.DM.count_running % 100000000 - d1_seven - d1_six - d1_five - d1_four - d1_three - d1_two - d1_one) / 10000000;
		if (d1_eight  > 0 || GM.DM.count_running > 9999999) {
			spriteRendererAllDigitDistance[7].gameObject.SetActive(true);
			for (int i = 7; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_eight];
        
        long d1_nine =  (GM.DM.count_running % 1000000000 - d1_eight - d1_seven - d1_six - d1_five - d1_four - d1_three - d1_two - d1_one) / 100000000;
		if (d1_nine > 0 || GM.DM.count_running > 99999999) {
			spriteRendererAllDigitDistance[8].gameObject.SetActive(true);
			for (int i = 8; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_nine];
        
        long d1_ten =  (GM.DM.count_running % 10000000000 - d1_nine - d1_eight - d1_seven - d1_six - d1_five - d1_four - d1_three - d1_two - d1_one) / 1000000000;
		if (d1_ten > 0 || GM.DM.count_running > 999999999) {
			spriteRendererAllDigitDistance[9].gameObject.SetActive(true);
			for (int i = 9; i > 0; i--){
				spriteRendererAllDigitDistance[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[i].gameObject.transform.position.x + spriteRendererAllDigitDistance[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[i].gameObject.transform.position.y,spriteRendererAllDigitDistance[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitDistance[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d1_ten];
		// The extra element at index 10 is placed one of its own widths to the right of the ones
		// digit, so it follows the number however many places are shown.
		spriteRendererAllDigitDistance[10].gameObject.transform.position = new Vector3(spriteRendererAllDigitDistance[0].gameObject.transform.position.x + spriteRendererAllDigitDistance[10].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitDistance[10].gameObject.transform.position.y,spriteRendererAllDigitDistance[10].gameObject.transform.position.z);
	}
	/// <summary>
	/// Draws the stored best for the current map, indexed by (int)GM.DM.map, with the in-game
	/// best-score digits and the best-score sprites. Every digit is hidden first, then the places
	/// needed are switched on and laid out as in PrintScore.
	/// </summary>
	public void PrintScoreHighGame(){
		for (int i = 0; i < spriteRendererAllDigitHiGame.Length; i++)
        {
            spriteRendererAllDigitHiGame[i].gameObject.SetActive(false);
        }
		// The stored best is read here, so a record set by updateFinalHiScore shows up the next
		// time this runs. Start calls it once, when the scene begins.
		long bestScore = GM.DM.mapStat.score[(int)GM.DM.map];
        d_one = bestScore % 10;
        // A remainder of 0 or more passes this test, so the ones digit shows even for a best of 0.
        if (d_one >= 0){
			spriteRendererAllDigitHiGame[0].gameObject.SetActive(true);
		}
        spriteRendererAllDigitHiGame[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_one];
        d_two = (bestScore % 100 - d_one) / 10;
        // The tens and higher places show when nonzero or when the best is too large for fewer
        // places. For 1005, the tens and hundreds places show zeros.
        if (d_two > 0 || bestScore > 9){
            spriteRendererAllDigitHiGame[1].gameObject.SetActive(true);
            for (int i = 1; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_two];

        d_three = (bestScore % 1000 - d_two - d_one) / 100;
        if (d_three > 0 || bestScore > 99){
            spriteRendererAllDigitHiGame[2].gameObject.SetActive(true);
            for (int i = 2; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_three];

        d_four = (bestScore % 10000 - d_three - d_two - d_one) / 1000;
        if (d_four > 0 || bestScore > 999){
            spriteRendererAllDigitHiGame[3].gameObject.SetActive(true);
            for (int i = 3; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_four];
        
        d_five =  (bestScore % 100000 - d_four - d_three - d_two - d_one) / 10000;
		if (d_five > 0 || bestScore > 9999){
			spriteRendererAllDigitHiGame[4].gameObject.SetActive(true);
            for (int i = 4; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigitHiGame[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_five];
	    
	    d_six =  (bestScore % 1000000 - d_five - d_four - d_three - d_two - d_one) / 100000;
		if (d_six  > 0 || bestScore > 99999) {
			spriteRendererAllDigitHiGame[5].gameObject.SetActive(true);
            for (int i = 5; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigitHiGame[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_six];
        
        d_seven =  (bestScore % 10000000 - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000;
		if (d_seven  > 0 || bestScore > 999999) {
			spriteRendererAllDigitHiGame[6].gameObject.SetActive(true);
            for (int i = 6; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
		}
        spriteRendererAllDigitHiGame[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_seven];

        d_eight =  (bestScore % 100000000 - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 10000000;
        if (d_eight  > 0 || bestScore > 9999999) {
            spriteRendererAllDigitHiGame[7].gameObject.SetActive(true);
            for (int i = 7; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_eight];
        
        d_nine =  (bestScore % 1000000000 - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 100000000;
        if (d_nine > 0 || bestScore > 99999999) {
            spriteRendererAllDigitHiGame[8].gameObject.SetActive(true);
            for (int i = 8; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_nine];
        
        // As in PrintScore, the literal is a long, so the tenth place is computed without int
        // overflow.
        d_ten =  (bestScore % 10000000000 - d_nine - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000000;
        if (d_ten > 0 || bestScore > 999999999) {
            spriteRendererAllDigitHiGame[9].gameObject.SetActive(true);
            for (int i = 9; i > 0; i--){
                spriteRendererAllDigitHiGame[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigitHiGame[i].gameObject.transform.position.x + spriteRendererAllDigitHiGame[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigitHiGame[i].gameObject.transform.position.y,spriteRendererAllDigitHiGame[i].gameObject.transform.position.z);
            }
        }
        spriteRendererAllDigitHiGame[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[d_ten];
	}

    
}

/*
 * Draws numbers as rows of digit sprites: the total score summed from six map scores, the coin
 * total, one chosen map's score, and per-map score and coin requirements for five map sections,
 * all read through GameManager's DM member. Most displays follow the same steps: split the value
 * into base-10 digits with modulo arithmetic, pick each digit's sprite from a ten-entry sprite
 * array, show places only up to the highest one the value reaches, and lay the slots side by side
 * using each sprite's bounds width. The total score and the single-map score are held in
 * properties whose backing byte arrays store the decimal text as UTF-32 and parse it back on every
 * read. Start builds and draws the total and the coins. Update watches GameManager's
 * finished_purchase flag, redraws the coins once and clears the flag. The public Show methods draw
 * only when something calls them.
 */
using UnityEngine;

// Controller that handles displaying of score, coin, and required score/coin.

public class ShowNumberController : MonoBehaviour {
    /// <summary>
    /// Four slots for the coin total drawn by updateCoin; index 0 holds the ones digit and index 3
    /// the thousands digit, so the array needs at least four entries.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigitCoin;
    /// <summary>
    /// Ten slots for the summed total score drawn by PrintScore, ones digit at index 0; slot 0 is
    /// the fixed right-hand anchor and higher places are laid out to its left.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigit;
    /// <summary>
    /// Ten slots used by ShowScoreMap for one map's score, in the same ones-first order and
    /// right-anchored layout as the total score.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigitMap;
    /// <summary>
    /// Ten-slot rows for ShowScoreReqMap, one array per section: this one and the next four draw
    /// scoreReq[1] through scoreReq[5] in the order declared.
    /// </summary>
    public SpriteRenderer[] spriteRendererBurai; // score
    public SpriteRenderer[] spriteRendererFree;
    public SpriteRenderer[] spriteRendererParaiso;
    public SpriteRenderer[] spriteRendererZipang;
    public SpriteRenderer[] spriteRendererBrusko;
    /// <summary>
    /// Four-slot rows for ShowScoreReqCoinMap, matched to sections 1 to 5 in the order declared
    /// here; each shows a coin amount built from coinReq.
    /// </summary>
    public SpriteRenderer[] spriteRendererBuraiC; // coin
    public SpriteRenderer[] spriteRendererFreeC;
    public SpriteRenderer[] spriteRendererParaisoC;
    public SpriteRenderer[] spriteRendererZipangC;
    public SpriteRenderer[] spriteRendererBruskoC;
    /// <summary>
    /// Digit sprites indexed by digit value, so entry 3 is drawn for a 3; it needs at least ten
    /// entries because every digit from 0 to 9 is used directly as an index. Every display except
    /// ShowScoreMap takes its sprites from here.
    /// </summary>
    public Sprite[] spriteAllNumberCoin;
    /// <summary>
    /// Digit sprites for ShowScoreMap only, indexed the same way by digit value 0 to 9.
    /// </summary>
    public Sprite[] spriteAllNumberWhite;
    /// <summary>
    /// Backing store for scoreToUpdate: the number's decimal text as UTF-32 bytes, four bytes per
    /// character. It starts empty, which the getter reads as 0, so the sum in Start begins from
    /// zero.
    /// </summary>
    private byte[] scoreToUpdateEncrypted = new byte[0];
    
    // Score to be displayed.
    public long scoreToUpdate {
        get
        {
            // An empty array means no value has been assigned yet, so the property reads as 0.
            if (scoreToUpdateEncrypted.Length > 0)
            {
                // Decoding turns the bytes back into the decimal text the setter wrote, e.g. the
                // twelve bytes written for 507 become the string "507".
                string s = System.Text.Encoding.UTF32.GetString(scoreToUpdateEncrypted);
                long n = 0;
                // If the text does not parse, TryParse sets n to 0, so an unreadable buffer reads
                // as 0 instead of throwing.
                long.TryParse(s, out n);

                return n;
            }
            else
                return 0;
        }
        set
        {
            // Each assignment replaces the whole array with a fresh encoding; a compound update
            // such as += decodes, adds and re-encodes in one step.
            scoreToUpdateEncrypted = System.Text.Encoding.UTF32.GetBytes(value.ToString());
        }
    }

    /// <summary>
    /// Runs once when the object starts: builds the total score, draws the coins, then draws the
    /// score. scoreToUpdate must hold the full sum before PrintScore reads it.
    /// </summary>
    private void Start() {
        // Increment total score by sum of every map's score for display.
        for (int i = 0; i < 6; i++)
            scoreToUpdate += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[i];
        // With no argument, amount is 0, so the stored coin total is kept; the call still runs
        // SaveCoin and redraws the four coin slots.
        updateCoin();
        // Draws the total built above into spriteRendererAllDigit.
        PrintScore();
    }

    /// <summary>
    /// Polls every frame; the GameObject.Find lookup runs each frame, and three more times on the
    /// frame a purchase is handled.
    /// </summary>
    private void Update() {
        // When user finishes a purchase, update coin count.
        if (GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase) {
            // Hands the current totalCoin back to updateCoin; when it is positive the amount
            // branch writes the same value back, then the coins are saved and redrawn. A total of
            // 0 skips that branch but is still saved and drawn.
            updateCoin(GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin);
            // Clearing the flag after the redraw makes the refresh happen once per purchase rather
            // than on every frame the flag stays true.
            GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase = false;
        }
    }

    // For bonus page to display.
    // Show the total coin required for user to unlock bonus map.
    public void ShowScoreReqCoinMap() {
        // Draws five four-digit coin amounts. Section 1 shows coinReq[1] alone; section k, for k
        // from 2 to 5, shows coinReq[k] plus coinReq[i] for every earlier map i from 1 to k−1
        // whose locked flag is set. Each section repeats the same steps: hide all four slots, show
        // the ones slot, set each digit's sprite, show a place only when the amount reaches it,
        // then chain the visible slots left to right.
        long score = 0;
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[1];

        //Print coin score for section 1 - burai
        long lastDigit = score % 10;
        // Hiding all four slots first clears digits left over from an earlier, longer amount; the
        // checks below switch back on only the places the current amount needs.
        for (int i = 0; i < 4; i++)
            spriteRendererBuraiC[i].gameObject.SetActive(false);
        // Slot 0 is always shown, so an amount of 0 still displays a single 0.
        spriteRendererBuraiC[0].gameObject.SetActive(true);
        spriteRendererBuraiC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        // Tens digit: drop everything above the tens with % 100, remove the ones, then divide by
        // 10. Example: 345 gives (45 − 5) / 10 = 4.
        long digit1 = (score % 100 - lastDigit) / 10;
        // A place is shown once the amount reaches it, so leading zeros stay hidden but inner
        // zeros show: 105 lights slots 0 to 2 and draws 1, 0, 5, while 5 lights only slot 0.
        if (digit1 > 0 || score > 9)
            spriteRendererBuraiC[1].gameObject.SetActive(true);
        // The sprite is set even when the slot stays hidden, so every slot carries the digit for
        // its place.
        spriteRendererBuraiC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        // Subtracting digit1 rather than 10 × digit1 still yields the hundreds digit, because the
        // leftover stays below 100 and integer division drops it. Example: 345 % 1000 = 345, minus
        // 4 and 5 gives 336, and 336 / 100 = 3.
        long digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        // The hundreds slot lights for any amount above 99, even when its own digit is 0, as in
        // 1050.
        if (digit2 > 0 || score > 99)
            spriteRendererBuraiC[2].gameObject.SetActive(true);
        spriteRendererBuraiC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        // Thousands digit, the highest place this row has. The same leftover argument holds: 2345
        // % 10000 − 3 − 4 − 5 = 2333, and 2333 / 1000 = 2. An amount of 12345 is drawn as 2345,
        // since no slot exists for the ten-thousands.
        long digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererBuraiC[3].gameObject.SetActive(true);
        spriteRendererBuraiC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Lays the row out from the highest place towards the ones, so slot i is placed only after
        // slot i+1 has its final position. A slot is moved only when the slot above it is visible;
        // the highest visible slot keeps its scene position and the lower slots are chained to its
        // right.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererBuraiC[i + 1].gameObject.activeSelf) {
                // New x is slot i+1's centre plus half of each sprite's width, which puts the two
                // sprites edge to edge. Example: slot 2 at x = 1.0 with width 0.4 and slot 1 with
                // width 0.3 puts slot 1 at 1.0 + 0.2 + 0.15 = 1.35; y and z stay as they were.
                spriteRendererBuraiC[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererBuraiC[i + 1].gameObject.transform.position.x +
                                                                spriteRendererBuraiC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererBuraiC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererBuraiC[i].gameObject.transform.position.y,
                                                                spriteRendererBuraiC[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 1

        // Find required coin to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[2];
        // Adds map 1's requirement while map 1 is still locked, so section 2 shows the coins for
        // map 2 plus any for the locked map before it. Example: coinReq[1] = 100, coinReq[2] = 250
        // and map 1 locked give 350; with map 1 unlocked the result is 250.
        for (int i = 1; i < 2; i++)
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i])
                score += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
        //Print coin score for section 2 - free
        lastDigit = score % 10;
        // Same steps as section 1, now on the free row: hide all four slots so a shorter sum does
        // not leave old digits visible.
        for (int i = 0; i < 4; i++)
            spriteRendererFreeC[i].gameObject.SetActive(false);
        // The ones slot of this row is always visible, so a sum of 0 reads 0.
        spriteRendererFreeC[0].gameObject.SetActive(true);
        spriteRendererFreeC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        // Tens digit of the sum, e.g. 350 gives (50 − 0) / 10 = 5.
        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererFreeC[1].gameObject.SetActive(true);
        spriteRendererFreeC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        // Hundreds digit: 350 % 1000 − 5 − 0 = 345, and 345 / 100 = 3.
        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererFreeC[2].gameObject.SetActive(true);
        spriteRendererFreeC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        // Thousands digit; a sum of 999 leaves this slot hidden, while 1000 shows it with sprite
        // 1.
        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererFreeC[3].gameObject.SetActive(true);
        spriteRendererFreeC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Chains the visible places of the free row rightward from its highest visible slot, as in
        // section 1.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererFreeC[i + 1].gameObject.activeSelf) {
                spriteRendererFreeC[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererFreeC[i + 1].gameObject.transform.position.x +
                                                                spriteRendererFreeC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererFreeC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererFreeC[i].gameObject.transform.position.y,
                                                                spriteRendererFreeC[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 2

        //Find required coin to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[3];
        // Adds coinReq[1] and coinReq[2] for whichever of maps 1 and 2 are still locked. Example:
        // coinReq of 100, 200 and 300 for maps 1 to 3 with only map 2 locked gives 300 + 200 =
        // 500.
        for (int i = 1; i < 3; i++)
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i])
                score += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
        //Print coin score for section 3 - paraiso
        lastDigit = score % 10;
        // Resets the paraiso row before drawing the new sum.
        for (int i = 0; i < 4; i++)
            spriteRendererParaisoC[i].gameObject.SetActive(false);
        spriteRendererParaisoC[0].gameObject.SetActive(true);
        spriteRendererParaisoC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        // Example: 500 gives tens (0 − 0) / 10 = 0, which is shown because the sum is above 9.
        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererParaisoC[1].gameObject.SetActive(true);
        spriteRendererParaisoC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        // For 500 the hundreds slot gets (500 − 0 − 0) / 100 = 5.
        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererParaisoC[2].gameObject.SetActive(true);
        spriteRendererParaisoC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        // The thousands slot lights only when the sum exceeds 999.
        if (digit3 > 0 || score > 999)
            spriteRendererParaisoC[3].gameObject.SetActive(true);
        spriteRendererParaisoC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Same left-to-right chaining for the paraiso slots.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererParaisoC[i + 1].gameObject.activeSelf) {
                spriteRendererParaisoC[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererParaisoC[i + 1].gameObject.transform.position.x +
                                                                spriteRendererParaisoC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererParaisoC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererParaisoC[i].gameObject.transform.position.y,
                                                                spriteRendererParaisoC[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 3

        //Find required coin to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[4];
        // Adds coinReq[1] to coinReq[3] for each of maps 1 to 3 that is still locked; unlocked
        // maps add nothing.
        for (int i = 1; i < 4; i++)
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i])
                score += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
        //Print coin score for section 4 - zipang
        lastDigit = score % 10;
        // Resets the zipang row; only places the new sum reaches are switched back on.
        for (int i = 0; i < 4; i++)
            spriteRendererZipangC[i].gameObject.SetActive(false);
        spriteRendererZipangC[0].gameObject.SetActive(true);
        spriteRendererZipangC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererZipangC[1].gameObject.SetActive(true);
        spriteRendererZipangC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererZipangC[2].gameObject.SetActive(true);
        spriteRendererZipangC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        // Thousands digit of the zipang sum, taken with the same leftover rule as the places below
        // it.
        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererZipangC[3].gameObject.SetActive(true);
        spriteRendererZipangC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Chains the visible zipang slots rightward from the highest visible one.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererZipangC[i + 1].gameObject.activeSelf) {
                spriteRendererZipangC[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererZipangC[i + 1].gameObject.transform.position.x +
                                                                spriteRendererZipangC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererZipangC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererZipangC[i].gameObject.transform.position.y,
                                                                spriteRendererZipangC[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 4

        //Find required coin to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[5];
        // Adds coinReq[1] to coinReq[4] for every earlier map that is still locked. Example: all
        // four locked at 100, 200, 300 and 400 with coinReq[5] = 500 gives 1500, drawn as 1, 5, 0,
        // 0.
        for (int i = 1; i < 5; i++)
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i])
                score += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
        //Print coin score for section 5 - brusko
        lastDigit = score % 10;
        // Resets the brusko row; its ones slot is switched back on next.
        for (int i = 0; i < 4; i++)
            spriteRendererBruskoC[i].gameObject.SetActive(false);
        spriteRendererBruskoC[0].gameObject.SetActive(true);
        spriteRendererBruskoC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererBruskoC[1].gameObject.SetActive(true);
        spriteRendererBruskoC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererBruskoC[2].gameObject.SetActive(true);
        spriteRendererBruskoC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        // For 1500: (1500 − 0 − 0 − 0) / 1000 = 1, and the slot lights because 1500 is above 999.
        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererBruskoC[3].gameObject.SetActive(true);
        spriteRendererBruskoC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Final layout pass of the method, for the brusko row.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererBruskoC[i + 1].gameObject.activeSelf) {
                spriteRendererBruskoC[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererBruskoC[i + 1].gameObject.transform.position.x +
                                                                spriteRendererBruskoC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererBruskoC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererBruskoC[i].gameObject.transform.position.y,
                                                                spriteRendererBruskoC[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 5
    }

    // For bonus page
    // Show score required for user to get to the next map.
    public void ShowScoreReqMap() {
        // Draws five ten-digit score requirements, scoreReq[1] to scoreReq[5], with the same digit
        // steps as the coin rows but ten places. Unlike the coin rows, no other map's value is
        // added, whatever its locked flag.
        long score = 0;
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[1];
        
        //Print score for section 1 - burai
        long lastDigit = score % 10;
        // Hides all ten slots of the burai row first; the checks below relight only the places
        // this requirement reaches.
        for (int i = 0; i < 10; i++)
            spriteRendererBurai[i].gameObject.SetActive(false);
        spriteRendererBurai[0].gameObject.SetActive(true);
        // The score rows also take their digits from the spriteAllNumberCoin set.
        spriteRendererBurai[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        long digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererBurai[1].gameObject.SetActive(true);
        spriteRendererBurai[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        long digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererBurai[2].gameObject.SetActive(true);
        spriteRendererBurai[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        long digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererBurai[3].gameObject.SetActive(true);
        spriteRendererBurai[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        // Each further place extends the pattern: take the value modulo the next power of ten,
        // subtract the lower digits, then divide. The leftover from subtracting plain digit values
        // stays below the divisor, so the quotient is the wanted digit. Example: 54321 % 100000 −
        // 2 − 3 − 4 − 1 = 54311, and 54311 / 10000 = 5.
        long digit4 = (score % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || score > 9999)
            spriteRendererBurai[4].gameObject.SetActive(true);
        spriteRendererBurai[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];

        long digit5 = (score % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || score > 99999)
            spriteRendererBurai[5].gameObject.SetActive(true);
        spriteRendererBurai[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];

        // Millions place. Example: for 1234567 the lower digits 7, 6, 5, 4, 3 and 2 sum to 27, and
        // (1234567 − 27) / 1000000 = 1.
        long digit6 = (score % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || score > 999999)
            spriteRendererBurai[6].gameObject.SetActive(true);
        spriteRendererBurai[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];

        long digit7 = (score % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || score > 9999999)
            spriteRendererBurai[7].gameObject.SetActive(true);
        spriteRendererBurai[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];

        long digit8 = (score % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || score > 99999999)
            spriteRendererBurai[8].gameObject.SetActive(true);
        spriteRendererBurai[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        // The literal 10000000000 is beyond the int range, so C# types it as long and the modulo
        // stays in 64-bit arithmetic. With slots 0 to 9 this row draws values up to 9999999999;
        // higher places have no slot.
        long digit9 = (score % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || score > 999999999)
            spriteRendererBurai[9].gameObject.SetActive(true);
        spriteRendererBurai[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];

        // Layout pass for ten slots, from slot 8 down to 0, placing each to the right of the
        // visible slot above it.
        for (int i = 8; i >= 0; i--) {
            if (spriteRendererBurai[i + 1].gameObject.activeSelf) {
                spriteRendererBurai[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererBurai[i + 1].gameObject.transform.position.x +
                                                                spriteRendererBurai[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererBurai[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererBurai[i].gameObject.transform.position.y,
                                                                spriteRendererBurai[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 1

        //Find required score to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[2];

        //Print score for section 2 - free
        lastDigit = score % 10;
        // Section 2 reads scoreReq[2] directly; its ten slots are hidden before redrawing.
        for (int i = 0; i < 10; i++)
            spriteRendererFree[i].gameObject.SetActive(false);
        spriteRendererFree[0].gameObject.SetActive(true);
        spriteRendererFree[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        // Example 2500: tens (0 − 0) / 10 = 0, shown because 2500 is above 9.
        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererFree[1].gameObject.SetActive(true);
        spriteRendererFree[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        // For 2500: (500 − 0 − 0) / 100 = 5.
        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererFree[2].gameObject.SetActive(true);
        spriteRendererFree[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        // For 2500: (2500 − 5 − 0 − 0) / 1000 = 2; places from digit4 up stay hidden because 2500
        // is not above 9999.
        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererFree[3].gameObject.SetActive(true);
        spriteRendererFree[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        digit4 = (score % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || score > 9999)
            spriteRendererFree[4].gameObject.SetActive(true);
        spriteRendererFree[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];

        digit5 = (score % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || score > 99999)
            spriteRendererFree[5].gameObject.SetActive(true);
        spriteRendererFree[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];

        digit6 = (score % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || score > 999999)
            spriteRendererFree[6].gameObject.SetActive(true);
        spriteRendererFree[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];

        digit7 = (score % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || score > 9999999)
            spriteRendererFree[7].gameObject.SetActive(true);
        spriteRendererFree[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];

        digit8 = (score % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || score > 99999999)
            spriteRendererFree[8].gameObject.SetActive(true);
        spriteRendererFree[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        digit9 = (score % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || score > 999999999)
            spriteRendererFree[9].gameObject.SetActive(true);
        spriteRendererFree[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];

        // Layout pass for the free row.
        for (int i = 8; i >= 0; i--) {
            if (spriteRendererFree[i + 1].gameObject.activeSelf) {
                spriteRendererFree[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererFree[i + 1].gameObject.transform.position.x +
                                                                spriteRendererFree[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererFree[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererFree[i].gameObject.transform.position.y,
                                                                spriteRendererFree[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 2

        //Find required score to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[3];

        //Print score for section 3 - paraiso
        lastDigit = score % 10;
        // Section 3 draws scoreReq[3] on the paraiso row.
        for (int i = 0; i < 10; i++)
            spriteRendererParaiso[i].gameObject.SetActive(false);
        spriteRendererParaiso[0].gameObject.SetActive(true);
        spriteRendererParaiso[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererParaiso[1].gameObject.SetActive(true);
        spriteRendererParaiso[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererParaiso[2].gameObject.SetActive(true);
        spriteRendererParaiso[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererParaiso[3].gameObject.SetActive(true);
        spriteRendererParaiso[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        digit4 = (score % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || score > 9999)
            spriteRendererParaiso[4].gameObject.SetActive(true);
        spriteRendererParaiso[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];

        // Hundred-thousands place; its slot is shown once the requirement exceeds 99999.
        digit5 = (score % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || score > 99999)
            spriteRendererParaiso[5].gameObject.SetActive(true);
        spriteRendererParaiso[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];

        digit6 = (score % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || score > 999999)
            spriteRendererParaiso[6].gameObject.SetActive(true);
        spriteRendererParaiso[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];

        digit7 = (score % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || score > 9999999)
            spriteRendererParaiso[7].gameObject.SetActive(true);
        spriteRendererParaiso[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];

        digit8 = (score % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || score > 99999999)
            spriteRendererParaiso[8].gameObject.SetActive(true);
        spriteRendererParaiso[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        digit9 = (score % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || score > 999999999)
            spriteRendererParaiso[9].gameObject.SetActive(true);
        spriteRendererParaiso[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];

        // Paraiso layout, chaining from the highest visible slot.
        for (int i = 8; i >= 0; i--) {
            if (spriteRendererParaiso[i + 1].gameObject.activeSelf) {
                spriteRendererParaiso[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererParaiso[i + 1].gameObject.transform.position.x +
                                                                spriteRendererParaiso[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererParaiso[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererParaiso[i].gameObject.transform.position.y,
                                                                spriteRendererParaiso[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 3

        //Find required score to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[4];

        //Print score for section 4 - zipang
        lastDigit = score % 10;
        // Section 4 draws scoreReq[4] on the zipang row.
        for (int i = 0; i < 10; i++)
            spriteRendererZipang[i].gameObject.SetActive(false);
        spriteRendererZipang[0].gameObject.SetActive(true);
        spriteRendererZipang[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererZipang[1].gameObject.SetActive(true);
        spriteRendererZipang[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererZipang[2].gameObject.SetActive(true);
        spriteRendererZipang[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererZipang[3].gameObject.SetActive(true);
        spriteRendererZipang[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        digit4 = (score % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || score > 9999)
            spriteRendererZipang[4].gameObject.SetActive(true);
        spriteRendererZipang[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];

        digit5 = (score % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || score > 99999)
            spriteRendererZipang[5].gameObject.SetActive(true);
        spriteRendererZipang[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];

        digit6 = (score % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || score > 999999)
            spriteRendererZipang[6].gameObject.SetActive(true);
        spriteRendererZipang[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];

        digit7 = (score % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || score > 9999999)
            spriteRendererZipang[7].gameObject.SetActive(true);
        spriteRendererZipang[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];

        digit8 = (score % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || score > 99999999)
            spriteRendererZipang[8].gameObject.SetActive(true);
        spriteRendererZipang[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        digit9 = (score % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || score > 999999999)
            spriteRendererZipang[9].gameObject.SetActive(true);
        spriteRendererZipang[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];

        // Zipang layout, same chaining rule.
        for (int i = 8; i >= 0; i--) {
            if (spriteRendererZipang[i + 1].gameObject.activeSelf) {
                spriteRendererZipang[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererZipang[i + 1].gameObject.transform.position.x +
                                                                spriteRendererZipang[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererZipang[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererZipang[i].gameObject.transform.position.y,
                                                                spriteRendererZipang[i].gameObject.transform.position.z);
            }
        }
        //End of Print score for section 4
        //Find required score to be printed for next map
        score = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[5];

        //Print score for section 5 - brusko
        lastDigit = score % 10;
        // Section 5 draws scoreReq[5] on the brusko row, which has its own ten slots like the
        // others.
        for (int i = 0; i < 10; i++)
            spriteRendererBrusko[i].gameObject.SetActive(false);
        spriteRendererBrusko[0].gameObject.SetActive(true);
        spriteRendererBrusko[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        digit1 = (score % 100 - lastDigit) / 10;
        if (digit1 > 0 || score > 9)
            spriteRendererBrusko[1].gameObject.SetActive(true);
        spriteRendererBrusko[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        digit2 = (score % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || score > 99)
            spriteRendererBrusko[2].gameObject.SetActive(true);
        spriteRendererBrusko[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        digit3 = (score % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || score > 999)
            spriteRendererBrusko[3].gameObject.SetActive(true);
        spriteRendererBrusko[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];

        digit4 = (score % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || score > 9999)
            spriteRendererBrusko[4].gameObject.SetActive(true);
        spriteRendererBrusko[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];

        digit5 = (score % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || score > 99999)
            spriteRendererBrusko[5].gameObject.SetActive(true);
        spriteRendererBrusko[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];

        digit6 = (score % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || score > 999999)
            spriteRendererBrusko[6].gameObject.SetActive(true);
        spriteRendererBrusko[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];

        digit7 = (score % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || score > 9999999)
            spriteRendererBrusko[7].gameObject.SetActive(true);
        spriteRendererBrusko[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];

        digit8 = (score % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || score > 99999999)
            spriteRendererBrusko[8].gameObject.SetActive(true);
        spriteRendererBrusko[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        // Tenth place of the brusko row, the last one drawn.
        digit9 = (score % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || score > 999999999)
            spriteRendererBrusko[9].gameObject.SetActive(true);
        spriteRendererBrusko[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];
        
        // Last layout pass of the method.
        for (int i = 8; i >= 0; i--) {
            if (spriteRendererBrusko[i + 1].gameObject.activeSelf) {
                spriteRendererBrusko[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererBrusko[i + 1].gameObject.transform.position.x +
                                                                spriteRendererBrusko[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererBrusko[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererBrusko[i].gameObject.transform.position.y,
                                                                spriteRendererBrusko[i].gameObject.transform.position.z);
            }
        } 
        //End of Print score for section 5
    }

    /// <summary>
    /// Backing store for scoreMap, using the same UTF-32 decimal-text scheme as scoreToUpdate;
    /// empty reads as 0.
    /// </summary>
    private byte[] scoreMapEncrypted = new byte[0];
    
    // Map score.
    private long scoreMap
    {
        get
        {
            // Empty means nothing has been assigned yet.
            if (scoreMapEncrypted.Length > 0)
            {
                string s = System.Text.Encoding.UTF32.GetString(scoreMapEncrypted);
                long n = 0;
                // Unparsable text leaves n at 0.
                long.TryParse(s, out n);

                return n;
            }
            else
                return 0;
        }
        set
        {
            // Stores the value's decimal text, e.g. 42 becomes the UTF-32 encoding of "42", eight
            // bytes.
            scoreMapEncrypted = System.Text.Encoding.UTF32.GetBytes(value.ToString());
        }
    }

    // Show that map's score in the menu when user long press on the map.
    public void ShowScoreMap(int idx = 0) {
        scoreMap = 0;
        // idx picks which entry of mapStat.score to show and defaults to 0; it must be a valid
        // index into that array.
        scoreMap = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[idx];
        long lastDigit = scoreMap % 10;
        // Hides all ten slots, then relights the ones place and every place the score reaches.
        for (int i = 0; i < 10; i++)
            spriteRendererAllDigitMap[i].gameObject.SetActive(false);
        spriteRendererAllDigitMap[0].gameObject.SetActive(true);
        // This display draws from spriteAllNumberWhite rather than the coin sprite set.
        spriteRendererAllDigitMap[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[lastDigit];

        // Digit extraction as in the other displays; e.g. a map score of 860 gives ones 0, tens 6,
        // hundreds 8 and lights slots 0 to 2.
        long digit1 = (scoreMap % 100 - lastDigit) / 10;
        if (digit1 > 0 || scoreMap > 9)
            spriteRendererAllDigitMap[1].gameObject.SetActive(true);
        spriteRendererAllDigitMap[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit1];

        long digit2 = (scoreMap % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || scoreMap > 99)
            spriteRendererAllDigitMap[2].gameObject.SetActive(true);
        spriteRendererAllDigitMap[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit2];

        long digit3 = (scoreMap % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || scoreMap > 999)
            spriteRendererAllDigitMap[3].gameObject.SetActive(true);
        spriteRendererAllDigitMap[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit3];

        long digit4 = (scoreMap % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || scoreMap > 9999)
            spriteRendererAllDigitMap[4].gameObject.SetActive(true);
        spriteRendererAllDigitMap[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit4];

        long digit5 = (scoreMap % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || scoreMap > 99999)
            spriteRendererAllDigitMap[5].gameObject.SetActive(true);
        spriteRendererAllDigitMap[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit5];

        long digit6 = (scoreMap % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || scoreMap > 999999)
            spriteRendererAllDigitMap[6].gameObject.SetActive(true);
        spriteRendererAllDigitMap[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit6];

        long digit7 = (scoreMap % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || scoreMap > 9999999)
            spriteRendererAllDigitMap[7].gameObject.SetActive(true);
        spriteRendererAllDigitMap[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit7];

        long digit8 = (scoreMap % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || scoreMap > 99999999)
            spriteRendererAllDigitMap[8].gameObject.SetActive(true);
        spriteRendererAllDigitMap[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit8];

        long digit9 = (scoreMap % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || scoreMap > 999999999)
            spriteRendererAllDigitMap[9].gameObject.SetActive(true);
        spriteRendererAllDigitMap[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[digit9];

        // Lays out right to left from slot 0, the fixed anchor: slot i is placed to the left of
        // slot i−1, edge to edge by half widths. Every slot is moved, visible or not, so hidden
        // slots still keep a position in the row.
        for (int i = 1; i <= 9; i++) {
            // Example: slot 0 at x = 2.0 with width 0.4 and slot 1 with width 0.4 puts slot 1 at
            // 2.0 − 0.2 − 0.2 = 1.6.
            spriteRendererAllDigitMap[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererAllDigitMap[i - 1].gameObject.transform.position.x - 
                                                                spriteRendererAllDigitMap[i - 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 -
                                                                spriteRendererAllDigitMap[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererAllDigitMap[i].gameObject.transform.position.y,
                                                                spriteRendererAllDigitMap[i].gameObject.transform.position.z);
        }
        //End of Print
    }

    // Print user's total score to its intended position.
    private void PrintScore() {
        // Draws scoreToUpdate with the same ten-place steps; each use of the property decodes its
        // byte buffer again. Slot 0 stays at its scene position and higher digits grow to its
        // left.
        long lastDigit = scoreToUpdate % 10;
        // Hides every slot so a shorter total does not keep old leading digits.
        for (int i = 0; i < 10; i++)
            spriteRendererAllDigit[i].gameObject.SetActive(false);
        spriteRendererAllDigit[0].gameObject.SetActive(true);
        spriteRendererAllDigit[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];

        long digit1 = (scoreToUpdate % 100 - lastDigit) / 10;
        if (digit1 > 0 || scoreToUpdate > 9)
            spriteRendererAllDigit[1].gameObject.SetActive(true);
        spriteRendererAllDigit[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];

        long digit2 = (scoreToUpdate % 1000 - digit1 - lastDigit) / 100;
        if (digit2 > 0 || scoreToUpdate > 99)
            spriteRendererAllDigit[2].gameObject.SetActive(true);
        spriteRendererAllDigit[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];

        long digit3 = (scoreToUpdate % 10000 - digit2 - digit1 - lastDigit) / 1000;
        if (digit3 > 0 || scoreToUpdate > 999)
            spriteRendererAllDigit[3].gameObject.SetActive(true);
        spriteRendererAllDigit[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];
        
        // Ten-thousands place. Example: for 40321 the lower digits 1, 2, 3 and 0 sum to 6, and
        // (40321 − 6) / 10000 = 4.
        long digit4 = (scoreToUpdate % 100000 - digit3 - digit2 - digit1 - lastDigit) / 10000;
        if (digit4 > 0 || scoreToUpdate > 9999)
            spriteRendererAllDigit[4].gameObject.SetActive(true);
        spriteRendererAllDigit[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit4];
        
        long digit5 = (scoreToUpdate % 1000000 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000;
        if (digit5 > 0 || scoreToUpdate > 99999)
            spriteRendererAllDigit[5].gameObject.SetActive(true);
        spriteRendererAllDigit[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit5];
        
        long digit6 = (scoreToUpdate % 10000000 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000;
        if (digit6 > 0 || scoreToUpdate > 999999)
            spriteRendererAllDigit[6].gameObject.SetActive(true);
        spriteRendererAllDigit[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit6];
        
        long digit7 = (scoreToUpdate % 100000000 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 10000000;
        if (digit7 > 0 || scoreToUpdate > 9999999)
            spriteRendererAllDigit[7].gameObject.SetActive(true);
        spriteRendererAllDigit[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit7];
        
        long digit8 = (scoreToUpdate % 1000000000 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 100000000;
        if (digit8 > 0 || scoreToUpdate > 99999999)
            spriteRendererAllDigit[8].gameObject.SetActive(true);
        spriteRendererAllDigit[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit8];

        // Highest place drawn; a total above 9999999999 shows only its lowest ten digits.
        long digit9 = (scoreToUpdate % 10000000000 - digit8 - digit7 - digit6 - digit5 - digit4 - digit3 - digit2 - digit1 - lastDigit) / 1000000000;
        if (digit9 > 0 || scoreToUpdate > 999999999)
            spriteRendererAllDigit[9].gameObject.SetActive(true);
        spriteRendererAllDigit[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit9];
        
        //Set the position of the digits
        for (int i = 1; i <= 9; i++) {
            // Slot i sits to the left of slot i−1 by half of each sprite's width, keeping the
            // total right-aligned on slot 0.
            spriteRendererAllDigit[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererAllDigit[i - 1].gameObject.transform.position.x - 
                                                                spriteRendererAllDigit[i - 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 -
                                                                spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                spriteRendererAllDigit[i].gameObject.transform.position.y,
                                                                spriteRendererAllDigit[i].gameObject.transform.position.z);
        }
        //End of setting position of digits
    }

    // Handles the printing of coin.
    public void updateCoin(int amount = 0) {

        // Looked up once here and reused for the whole method.
        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        
        // Only a positive amount replaces the stored coin total; 0, the default, and negative
        // values keep the current total.
        if (amount > 0)
            GM.DM.totalCoin = amount;
        // GM.SaveCoin is called on every call, whether or not the total changed.
        GM.SaveCoin();

        int number = GM.DM.totalCoin;
        // Capped at 9999 because only four slots exist, so 12345 is drawn as 9999. The cap applies
        // only to what is drawn; GM.DM.totalCoin keeps its value.
        if (number > 9999)
            number = 9999;
        int lastDigit = number % 10;
        // Unlike the other displays, there is no hide-all pass here, so the slots' visibility is
        // set one by one below.
        spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[lastDigit];
        if (lastDigit > 0)
            spriteRendererAllDigitCoin[0].gameObject.SetActive(true);

        int digit1 = (number % 100 - lastDigit) / 10;
        spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit1];
        // The else branches hide places the number no longer reaches, e.g. going from 120 coins to
        // 80 hides the hundreds slot.
        if (digit1 > 0 || number > 9)
            spriteRendererAllDigitCoin[1].gameObject.SetActive(true);
        else
            spriteRendererAllDigitCoin[1].gameObject.SetActive(false);

        // For 80 coins: (80 − 8 − 0) / 100 = 0, and the slot is hidden because 80 is not above 99.
        int digit2 = (number % 1000 - digit1 - lastDigit) / 100;
        spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit2];
        if (digit2 > 0 || number > 99)
            spriteRendererAllDigitCoin[2].gameObject.SetActive(true);
        else
            spriteRendererAllDigitCoin[2].gameObject.SetActive(false);

        // Thousands place of the capped number, e.g. 9999 gives (9999 − 9 − 9 − 9) / 1000 = 9.
        int digit3 = (number % 10000 - digit2 - digit1 - lastDigit) / 1000;
        spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[digit3];
        if (digit3 > 0 || number > 999)
            spriteRendererAllDigitCoin[3].gameObject.SetActive(true);
        else
            spriteRendererAllDigitCoin[3].gameObject.SetActive(false);


        // Set the position of the digits.
        for (int i = 2; i >= 0; i--) {
            // Walks from slot 2 down to 0, so each slot is placed after the slot above it. Example
            // for 42 coins: slot 3 is hidden, so slot 2 moves onto slot 3's x; slot 2 is hidden,
            // so slot 1 moves onto that same x; slot 0 is then placed right of slot 1, and the
            // digits start where slot 3 sits.
            if (spriteRendererAllDigitCoin[i + 1].gameObject.activeSelf) {
                // Edge-to-edge placement as in the other rows, less 0.06 world units, so
                // neighbouring coin digits overlap slightly.
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererAllDigitCoin[i + 1].gameObject.transform.position.x +
                                                                spriteRendererAllDigitCoin[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 +
                                                                spriteRendererAllDigitCoin[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 - 0.06f,
                                                                spriteRendererAllDigitCoin[i].gameObject.transform.position.y,
                                                                spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
            } else {
                // When the place above is hidden, this slot takes that slot's x, so hidden places
                // take up no width in the row.
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(
                                                                spriteRendererAllDigitCoin[i + 1].gameObject.transform.position.x,
                                                                spriteRendererAllDigitCoin[i].gameObject.transform.position.y,
                                                                spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
            }
        }
        // End of setting position of digits.
    }
}

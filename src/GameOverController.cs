/*
 * Shows the game-over screen as a per-frame state machine on idxState. The sequence is a bouncing
 * title drop, the score tally, a hi-score panel with share and next buttons, then popped-in
 * continue, play, main-menu and optional video buttons. Build must run first: it caches the
 * GameManager and ScoringController that the other methods use, adds PopObject to the popping
 * buttons and hides everything. Init prepares one game over and sets inited, which lets Update
 * leave state 0. GOMenuController's Next button sets state 5, and HideGO tears the screen down and
 * resets scoring.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {
    /// <summary>
    /// Set by Init and cleared by HideGO. Update's default state waits for it before starting the
    /// title animation.
    /// </summary>
    public bool inited;
    public GameObject
        BG,
        Tittle,
        btnPlay,
        btnMainMenu,
        btnLeaderboard,
        btnReincarnate,
        btnSubmit,
        btnNext,
        btnFB,
        btnTwitter,
        scoreGO,
        hiScoreGO,
        coin,
        btnVideo
        ;
    public GameObject
        txtScore,
        txtHiScore,
        priceReincar
        ;
    GameManager GM;
    ScoringController SC;
    /// <summary>
    /// Step read by Update: 0 waits, 1–3 move the title, 4 starts the score tally, 8 and 9 handle
    /// the hi-score panel. Then 5 swaps in the action buttons, 6 pops them in and 7 holds them at
    /// final scale. Only GOMenuController sets 5.
    /// </summary>
    public int idxState;
    GameObject mainCamera;
    /// <summary>
    /// Cleared by Init and set back to true by HideGO.
    /// </summary>
    public bool reinkar;
    /// <summary>
    /// Digit renderers ordered ones, tens, hundreds, thousands. ShowContinuePrice fills them from
    /// spriteAllNumberCoin, indexed by the digit value 0–9.
    /// </summary>
    public SpriteRenderer[] spriteRendererAllDigitCoin;
    public Sprite[] spriteAllNumberCoin;
    /// <summary>
    /// Cached from the AppLovin incentivised-interstitial check in Init; it decides whether the
    /// video button is shown, popped and reset.
    /// </summary>
    private bool videoReady;

    // Use this for initialization
    public void Build () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        SC = GameObject.Find("Controller").GetComponent<ScoringController>();

        BG.SetActive(false);
        Tittle.SetActive(false);

        btnPlay.SetActive(false);
        btnPlay.AddComponent<PopObject>();
        btnLeaderboard.SetActive(false);
        btnLeaderboard.AddComponent<PopObject>();
        btnVideo.SetActive(false);
        btnVideo.AddComponent<PopObject>();
        btnReincarnate.SetActive(false);
        btnReincarnate.AddComponent<PopObject>();
        btnMainMenu.SetActive(false);
        btnMainMenu.AddComponent<PopObject>();

        btnSubmit.SetActive(false);
        btnFB.SetActive(false);
        btnTwitter.SetActive(false);
        btnNext.SetActive(false);

        txtScore.SetActive(false);
        txtHiScore.SetActive(false);
        priceReincar.SetActive(false);

        videoReady = false;
    }
	
	/// <summary>
	/// Reverses Init: the coin goes back to z 0.9, every element is hidden, pauseGame is cleared,
	/// and the ScoringController's game-over flags are reset before resetScoring. idxState is left
	/// alone; Init sets it back to 0.
	/// </summary>
	public void HideGO()
    {
        coin.transform.localPosition = new Vector3(coin.transform.localPosition.x, coin.transform.localPosition.y, 0.9f);
        BG.SetActive(false);
        Tittle.SetActive(false);

        btnPlay.SetActive(false);
        btnLeaderboard.SetActive(false);
        btnVideo.SetActive(false);
        btnReincarnate.SetActive(false);
        btnMainMenu.SetActive(false);

        btnSubmit.SetActive(false);
        btnFB.SetActive(false);
        btnTwitter.SetActive(false);
        btnNext.SetActive(false);

        txtScore.SetActive(false);
        txtHiScore.SetActive(false);
        priceReincar.SetActive(false);
        reinkar = true;
        GM.pauseGame = false;
        inited = false;
        SC.isGameOver = false;
        SC.scoringGOdone = false;
        SC.resetScoring();
    }

    public void Init()
    {
        // Ad availability is checked once per game over, so an ad that becomes ready later does
        // not add the video button to this screen.
        if (AppLovin.IsIncentInterstitialReady())
        {
            videoReady = true;
        }
        else
        {
            print("no ads video available");
            videoReady = false;
        }

        // Only one achievement is unlocked per call. A count_achievement of 36 or more wins;
        // otherwise the highest running threshold reached applies. E.g. count_running 10000
        // unlocks only the 9k one, not 6k or 3k.
        if (GM.DM.count_achievement >= 36)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_kadek_forever);
        }
        else if (GM.DM.count_running >= 15000)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_15k_meter);
        }
        else if (GM.DM.count_running >= 12000)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_12k_meter);
        }
        else if (GM.DM.count_running >= 9000)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_9k_meter);
        }
        else if (GM.DM.count_running >= 6000)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_endless_running);
        }
        else if (GM.DM.count_running >= 3000)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_3k_meter);
        }

        // Brings the coin forward to z 0.3 while the screen is up; HideGO restores 0.9.
        coin.transform.localPosition = new Vector3(coin.transform.localPosition.x, coin.transform.localPosition.y, 0.3f);
        ShowContinuePrice();
        // Picks the background per map; Brazil has two, chosen by the ObjectController's transit
        // flag. A map not listed keeps whatever sprite BG already had.
        switch (GM.DM.map)
        {
            case DataManager.MapName.INDONESIA:
                BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[0];
                break;
            case DataManager.MapName.JAPAN:
                BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[5];
                break;
            case DataManager.MapName.BRAZIL:
                if (GameObject.Find("Controller").GetComponent<ObjectController>().transit)
                {
                    BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[2];
                }
                else
                {
                    BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[1];
                }
                break;
            case DataManager.MapName.AMERICA:
                BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[3];
                break;
            case DataManager.MapName.ARAB:
                BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[4];
                break;
            case DataManager.MapName.RUSSIA:
                BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[6];
                break;
        }
        BG.SetActive(true);
        Tittle.SetActive(true);
        // The title starts high at local y 7.98, and Update's states 1–3 drop it into place.
        Tittle.transform.localPosition = new Vector3(0, 7.98f, 0.5f);
        inited = true;
        idxState = 0;
        
        reinkar = false;
        GM.music.loop = false;
        GM.playMusic(GameManager.NameMusic.GameOver);

        // The leaderboard event is posted only when GM.country, lowercased, equals "indonesia".
        if (GM.country.ToLower() == "indonesia")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().PostEventLeaderBoard(SC.newScoreGO, GM.DM.bill); 
        }

        // Saving follows the event post: cloud save, then achievement data, then local map data.
        CloudSaver.singleton.SaveGame();

        GM.SaveDataAchievement();
        GM.SaveLocalDataMap();
    }

    // Update is called once per frame
    void Update () {
        // pauseGame is reasserted every frame while BG is visible; HideGO hides BG and clears it.
        if( BG.activeSelf == true )
        {
            GM.pauseGame = true;
        }
        switch (idxState)
        {
            // State 0, and any value without a case, idles until Init sets inited.
            default:
                if (inited)
                {
                    idxState = 1;
                }
                break;
            // States 1–3 move the title in world space at frame-rate-independent speeds. It goes
            // down at 8.5 units/s to y ≤ 3.3, up at 10 to y ≥ 3.8, then down to y ≤ 3.56, where it
            // is snapped to exactly 3.56.
            case 1:
                Tittle.transform.Translate(Vector3.down * 8.5f * Time.deltaTime);
                if (Tittle.transform.position.y <= 3.3f)
                {
                    idxState = 2;
                }
                break;
            case 2:
                Tittle.transform.Translate(Vector3.up * 10f * Time.deltaTime);
                if (Tittle.transform.position.y >= 3.8f)
                {
                    idxState = 3;
                }
                break;
            case 3:
                Tittle.transform.Translate(Vector3.down * 10f * Time.deltaTime);
                if (Tittle.transform.position.y <= 3.56f)
                {
                    idxState = 4;
                    Tittle.transform.position = new Vector3(Tittle.transform.position.x, 3.56f, Tittle.transform.position.z);
                }
                break;
            case 4:
                // isGameOver stays set until HideGO, so updateFinalScore is started once per game
                // over.
                if (!SC.isGameOver)
                {
                    SC.isGameOver = true;
                    SC.updateFinalScore();
                    txtScore.SetActive(true);
                    idxState = 8;
                }
                break;
            case 8:
                // Advances on a mouse release or when ScoringController raises updateScGo.
                // skipScoringGO runs first, then the hi-score panel and its tally appear with the
                // FB, Twitter and Next buttons.
                if (Input.GetMouseButtonUp(0) || SC.updateScGo)
                {
                    SC.skipScoringGO();
                    hiScoreGO.SetActive(true);
                    scoreGO.SetActive(true);
                    txtHiScore.SetActive(true);
                    SC.updateFinalHiScore();
                    btnFB.SetActive(true);
                    btnTwitter.SetActive(true);
                    btnNext.SetActive(true);
                    idxState = 9;
                }
                break;
            case 9:
                // State 9 lasts until the Next button sets state 5; each release meanwhile calls
                // skipScoringGOHI.
                if (Input.GetMouseButtonUp(0))
                {
                    SC.skipScoringGOHI();
                }
                break;
            // Runs for a single frame. All four buttons are activated, but only Reincarnate's
            // renderer is on, and it starts popping at once. The rest stay invisible until state 6
            // starts their pops.
            case 5:
                hiScoreGO.SetActive(false);
                scoreGO.SetActive(false);
                txtScore.SetActive(false);
                txtHiScore.SetActive(false);
                btnSubmit.SetActive(false);
                btnFB.SetActive(false);
                btnTwitter.SetActive(false);
                btnNext.SetActive(false);

                btnPlay.SetActive(true);
                btnReincarnate.SetActive(true);
                btnMainMenu.SetActive(true);
                if (videoReady)
                {
                    btnVideo.SetActive(true);
                }
                
                btnReincarnate.GetComponent<PopObject>().Init(true, 6f, 25, 0.05f);
                btnReincarnate.GetComponent<SpriteRenderer>().enabled = true;
                btnPlay.GetComponent<SpriteRenderer>().enabled = false;
                btnMainMenu.GetComponent<SpriteRenderer>().enabled = false;
                if (videoReady)
                {
                    btnVideo.GetComponent<SpriteRenderer>().enabled = false;
                }
                

                idxState = 6;
                break;
            case 6:
                // The buttons pop in a chain keyed on scale. Play starts once Reincarnate reaches
                // scale 4, Main Menu once Play reaches 4, and Video once Main Menu reaches 2 if an
                // ad was ready. The inited checks stop each Init from repeating on later frames.
                if (btnReincarnate.transform.localScale.x >= 4 && !btnPlay.GetComponent<PopObject>().inited)
                {
                    btnPlay.GetComponent<PopObject>().Init(true, 6f, 25, 0.05f);
                    btnPlay.GetComponent<SpriteRenderer>().enabled = true;
                }
                if (btnPlay.transform.localScale.x >= 4 && btnPlay.GetComponent<PopObject>().inited && !btnMainMenu.GetComponent<PopObject>().inited)
                {
                    btnMainMenu.GetComponent<PopObject>().Init(true, 5f, 25, 0.05f);
                    btnMainMenu.GetComponent<SpriteRenderer>().enabled = true;
                }
                if (btnMainMenu.transform.localScale.x >= 2 && btnMainMenu.GetComponent<PopObject>().inited && !btnLeaderboard.GetComponent<PopObject>().inited && videoReady && !btnVideo.GetComponent<PopObject>().inited)
                {
                    btnVideo.GetComponent<PopObject>().Init(true, 5f, 25, 0.05f);
                    btnVideo.GetComponent<SpriteRenderer>().enabled = true;
                }
                
                // A release skips every pop to its end, shows all renderers and the continue
                // price, and jumps to state 7.
                if( Input.GetMouseButtonUp(0) )
                {
                    btnPlay.GetComponent<PopObject>().SkipPop();
                    btnReincarnate.GetComponent<PopObject>().SkipPop();
                    btnMainMenu.GetComponent<PopObject>().SkipPop();
                    if (videoReady)
                    {
                        btnVideo.GetComponent<PopObject>().SkipPop();
                    }
                    
                    idxState = 7;
                    btnPlay.GetComponent<SpriteRenderer>().enabled = true;
                    btnReincarnate.GetComponent<SpriteRenderer>().enabled = true;
                    btnMainMenu.GetComponent<SpriteRenderer>().enabled = true;
                    btnVideo.GetComponent<SpriteRenderer>().enabled = true;
                    
                    priceReincar.SetActive(true);
                }

                // Without a tap, the sequence ends once Main Menu reaches scale 4.5, which also
                // reveals the continue price.
                if (btnMainMenu.transform.localScale.x >= 4.5 && btnMainMenu.GetComponent<PopObject>().inited)
                {
                    priceReincar.SetActive(true);
                    idxState = 7;
                }
                break;
            case 7:
                // Runs every frame from here on. It clears the PopObject inited flags and holds
                // the final scales: 6 for Play and Reincarnate, 5 for Main Menu and Video.
                btnPlay.GetComponent<PopObject>().inited = false;
                btnReincarnate.GetComponent<PopObject>().inited = false;
                if (videoReady)
                {
                    btnVideo.GetComponent<PopObject>().inited = false;
                }
                
                btnMainMenu.GetComponent<PopObject>().inited = false;
                btnPlay.transform.localScale = new Vector3(6f, 6f, 1);
                btnReincarnate.transform.localScale = new Vector3(6f, 6f, 1);
                if (videoReady)
                {
                    btnVideo.transform.localScale = new Vector3(5f, 5f, 1);
                }
                
                btnMainMenu.transform.localScale = new Vector3(5f, 5f, 1);
                break;
        }
    }

    /// <summary>
    /// Called from GOMenuController's video button. The button is deactivated before the ad is
    /// shown, and only state 5 activates it again.
    /// </summary>
    public void ShowVideo()
    {
        btnVideo.SetActive(false);
        AppLovin.ShowRewardedInterstitial();
    }

    /// <summary>
    /// Draws tmp_price_continue with the coin digit sprites, first capping the stored price at 9999
    /// so it fits four digits. It looks up the GameManager again rather than using the cached GM.
    /// </summary>
    void ShowContinuePrice()
    {
        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (GM.DM.tmp_price_continue > 9999)
        {
            GM.DM.tmp_price_continue = 9999;
        }
        int price = GM.DM.tmp_price_continue;
        // Each digit removes the lower digits and divides down. For 1234: ones 4, tens (34 − 4)/10
        // = 3, hundreds (234 − 3 − 4)/100 = 2, thousands (1234 − 2 − 3 − 4)/1000 = 1.
        int numberDig1 = price % 10;
        spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig1];
        // The ones digit is switched on when nonzero; at zero, its active state is left as it
        // already was.
        if (numberDig1 > 0)
        {
            spriteRendererAllDigitCoin[0].gameObject.SetActive(true);
        }

        int numberDig2 = ((price % 100) - numberDig1) / 10;

        spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig2];
        // Tens to thousands show when their digit is nonzero or the price is long enough to need
        // them, so inner zeros stay visible. E.g. 205 shows 2, 0, 5 and hides the thousands digit.
        if (numberDig2 > 0 || price > 9)
        {
            spriteRendererAllDigitCoin[1].gameObject.SetActive(true);
        }
        else
        {
            spriteRendererAllDigitCoin[1].gameObject.SetActive(false);

        }

        int numberDig3 = ((price % 1000) - numberDig2 - numberDig1) / 100;
        spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig3];
        if (numberDig3 > 0 || price > 99)
        {
            spriteRendererAllDigitCoin[2].gameObject.SetActive(true);
        }
        else
        {
            spriteRendererAllDigitCoin[2].gameObject.SetActive(false);

        }

        int numberDig4 = ((price % 10000) - numberDig3 - numberDig2 - numberDig1) / 1000;
        spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[numberDig4];

        if (numberDig4 > 0 || price > 999)
        {
            spriteRendererAllDigitCoin[3].gameObject.SetActive(true);
        }
        else
        {
            spriteRendererAllDigitCoin[3].gameObject.SetActive(false);

        }

        // Lays digits out right to left from the ones digit, which keeps its own position. Each
        // visible digit sits left of the previous one by half of both widths plus a 0.06 gap. A
        // hidden digit moves onto the previous digit's x, so the next visible one still measures
        // from the right place.
        for (int i = 1; i <= 3; i++)
        {
            if (spriteRendererAllDigitCoin[i].gameObject.activeSelf)
            {
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[i - 1].gameObject.transform.position.x -
               (spriteRendererAllDigitCoin[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x) / 2 -
               (spriteRendererAllDigitCoin[i - 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x) / 2 - .06f,
                   spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);

            }
            else
            {
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[i - 1].gameObject.transform.position.x,
                        spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
            }
        }
    }
}

/*
 * Runs the game-over screen's buttons, with one shared component that picks each button's
 * behaviour from its GameObject name. OnMouseDown gives press feedback. OnMouseUp restores the
 * look, raises that button's pending flag and plays the push sound with this object passed in.
 * Update then performs the action, but only once sound effects are muted or this object's
 * AudioSource has stopped, so the click is heard before anything changes. Shared state lives in
 * the GameManager's DM data and scene-change fields, and in components on the Controller object.
 */
using UnityEngine;

public class GOMenuController : MonoBehaviour {
    /// <summary>
    /// Pending-action flags, one per button name. Each is raised in OnMouseUp and cleared in Update
    /// just before its action runs. While raised, it also makes OnMouseDown and OnMouseUp ignore
    /// further presses of that button.
    /// </summary>
    bool rekill, reincarnate, leaderboard, mainmenu, submit, fb, twitter, next, video;
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        // Each branch needs its flag, the matching object name, and either muted SFX or a silent
        // AudioSource. With sound on, the action waits as many frames as the push sound plays. An
        // object only raises the flag matching its own name, so at most one branch applies to it.
        if( (rekill && gameObject.name == "ButtonRekill" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (rekill && gameObject.name == "ButtonRekill" && !GetComponent<AudioSource>().isPlaying) )
        {
            // Cleared first so this branch runs a single time per press, even though Update keeps
            // being called afterwards.
            rekill = false;
            // Starts a fresh run. The continue price returns to its initial value, newGamePlus and
            // scoreContinue are reset and the victim, police and boss lists are emptied. The
            // INGAME scene is then requested through nextState plus changeScene.
            GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.INGAME;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue = GameObject.Find("GameManager").GetComponent<GameManager>().DM.init_price_continue;
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.newGamePlus = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.scoreContinue = 0;
        }
        else if ((leaderboard && gameObject.name == "ButtonLeaderBoard" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (leaderboard && gameObject.name == "ButtonLeaderBoard" && !GetComponent<AudioSource>().isPlaying))
        {
            leaderboard = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().ShowLeaderBoard();
        }
        else if ((mainmenu && gameObject.name == "ButtonBackMainMenu" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (mainmenu && gameObject.name == "ButtonBackMainMenu" && !GetComponent<AudioSource>().isPlaying))
        {
            mainmenu = false;
            // Same reset as the rekill branch except that newGamePlus is left as it is, and the
            // requested scene is MAIN_MENU.
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue = GameObject.Find("GameManager").GetComponent<GameManager>().DM.init_price_continue;
            GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.MAIN_MENU;
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.scoreContinue = 0;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
        }
        else if ((reincarnate && gameObject.name == "ButtonReincarnate" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (reincarnate && gameObject.name == "ButtonReincarnate" && !GetComponent<AudioSource>().isPlaying))
        {
            // A continue is bought only when totalCoin covers the current price; an equal amount
            // is enough, e.g. 250 coins against a price of 250.
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin >= GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue)
            {
                // The current price is handed to ScoringController.updateCoin before it is raised
                // for the next continue.
                GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue);
                // Each continue costs 2.5 times the last, rounded up: 100 becomes 250, then 625,
                // then 1563 (from 1562.5). ShowContinuePrice later caps the stored value at 9999.
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue = Mathf.CeilToInt(GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_price_continue * 2.5f);
                // Copies the game-over score into both tmp_score and scoreContinue, plus the boss
                // level, boss-loaded flag, street index and night flag, into DM. It also sets
                // newGamePlus before INGAME is requested.
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_score = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.scoreContinue = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmpBossLevel = GameObject.Find("Controller").GetComponent<BossController>().bossLevel;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.inBoss = GameObject.Find("Controller").GetComponent<BossController>().bossLoaded;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.idxSt = GameObject.Find("Controller").GetComponent<ObjectController>().BG.indexStreet;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.night = GameObject.Find("Controller").GetComponent<ObjectController>().BG.night;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.newGamePlus = true;
                GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.INGAME;
                GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
                reincarnate = false;
            }
            else
            {
                // Not enough coins: the GameManager shows confirm dialog 1, and the flag is
                // cleared so the button can be pressed again.
                GameObject.Find("GameManager").GetComponent<GameManager>().ShowConfirmDialog(1);
                reincarnate = false;
            }
        }
        else if ((submit && gameObject.name == "ButtonSubmit" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (submit && gameObject.name == "ButtonSubmit" && !GetComponent<AudioSource>().isPlaying))
        {
            submit = false;
            // The posted total is the sum of the PlayerPrefs strings ScoreMap0, ScoreMap1 and so
            // on, for as many entries as mapStat.score has, with a missing key counting as "0".
            // E.g. "1200" and "800" over two maps post 2000. A stored value that is not an integer
            // makes Convert.ToInt64 throw.
            long totScore = 0;
            for (int i = 0; i < GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score.Length; i++)
            {
                totScore += System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap"+i, "0"));
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().PostToLeaderBoard(totScore);
            // The submit button hides itself after posting, so it cannot be pressed again while
            // hidden.
            gameObject.SetActive(false);
        }
        else if ((fb && gameObject.name == "ButtonFB" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (fb && gameObject.name == "ButtonFB" && !GetComponent<AudioSource>().isPlaying))
        {
            fb = false;
            // The share buttons only forward to SocialMedia on the Controller object, once per
            // release.
            GameObject.Find("Controller").GetComponent<SocialMedia>().FacebookShare();
        }
        else if ((twitter && gameObject.name == "ButtonTwitter" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (twitter && gameObject.name == "ButtonTwitter" && !GetComponent<AudioSource>().isPlaying))
        {
            twitter = false;
            GameObject.Find("Controller").GetComponent<SocialMedia>().Sharetweet();
        }
        else if ((next && gameObject.name == "ButtonNext" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (next && gameObject.name == "ButtonNext" && !GetComponent<AudioSource>().isPlaying))
        {
            next = false;
            // Moves GameOverController into state 5, which swaps the score panel for the continue,
            // play and main-menu buttons.
            GameObject.Find("Controller").GetComponent<GameOverController>().idxState = 5;
        }
        else if ((video && gameObject.name == "ButtonVideo" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (video && gameObject.name == "ButtonVideo" && !GetComponent<AudioSource>().isPlaying))
        {
            video = false;
            // ShowVideo hides the video button and starts the AppLovin rewarded interstitial.
            GameObject.Find("Controller").GetComponent<GameOverController>().ShowVideo();
        }
        
    }

    /// <summary>
    /// Feedback only; the action itself is started by OnMouseUp. A button whose flag is already
    /// pending is ignored.
    /// </summary>
    void OnMouseDown()
    {
        if (gameObject.name == "ButtonRekill" && !rekill)
        {
            // GOButton sprites come in pairs, pressed here and released in OnMouseUp: 5/4 rekill,
            // 6/7 leaderboard, 1/0 main menu, 3/2 reincarnate, 9/8 submit, 11/10 next, 13/12
            // video.
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[5];
        }
        else if (gameObject.name == "ButtonLeaderBoard" && !leaderboard)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[6];
        }
        else if (gameObject.name == "ButtonBackMainMenu" && !mainmenu)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[1];
        }
        else if (gameObject.name == "ButtonReincarnate" && !reincarnate)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[3];
        }
        else if (gameObject.name == "ButtonSubmit" && !submit)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[9];
        }
        else if (gameObject.name == "ButtonNext" && !next)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[11];
        }
        else if (gameObject.name == "ButtonFB" && !fb)
        {
            // FB and Twitter have no sprite swap; they shrink to scale 5.5 here and return to 6 on
            // release.
            gameObject.transform.localScale = new Vector3(5.5f, 5.5f, 1);
        }
        else if (gameObject.name == "ButtonTwitter" && !twitter)
        {
            gameObject.transform.localScale = new Vector3(5.5f, 5.5f, 1);
        }
        else if (gameObject.name == "ButtonVideo" && !video)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[13];
        }
    }

    /// <summary>
    /// Release commits the press. It restores the normal sprite or scale, raises the flag Update
    /// acts on, and calls playSFX with ButtonPush, after which Update watches this object's
    /// AudioSource.
    /// </summary>
    void OnMouseUp()
    {
        if (gameObject.name == "ButtonRekill" && !rekill)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[4];
            rekill = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonLeaderBoard" && !leaderboard)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[7];
            leaderboard = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonBackMainMenu" && !mainmenu)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[0];
            mainmenu = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonReincarnate" && !reincarnate)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[2];
            reincarnate = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonSubmit" && !submit)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[8];
            submit = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonNext" && !next)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[10];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
            next = true;
        }
        else if (gameObject.name == "ButtonFB" && !fb)
        {
            gameObject.transform.localScale = new Vector3(6f, 6f, 1);
            fb = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonTwitter" && !twitter)
        {
            gameObject.transform.localScale = new Vector3(6f, 6f, 1);
            twitter = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (gameObject.name == "ButtonVideo" && !video)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[12];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
            video = true;
        }
    }
}

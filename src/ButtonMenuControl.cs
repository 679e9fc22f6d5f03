/*
 * Handles the main-menu buttons with one script shared by every button, branching on the object's
 * name. A press swaps in the pressed sprite and a release restores the normal one. Achievement and
 * Leaderboard act at once on release. Play, Setting and Tutorial only raise a flag on release, and
 * Update acts on that flag once the button's sound is done, then clears it.
 */
using UnityEngine;

public class ButtonMenuControl : MonoBehaviour {

    private GameManager GM;
    private bool play, setting, tutor;

    private void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private void Update()
	{
        // Play also holds while CloudSaver.singleton.loadData is true. The flag stays set
        // meanwhile, so the scene change fires on the first frame after loadData clears.
        if (gameObject.name == "Btn_Play" && !CloudSaver.singleton.loadData)
        {
		    // This reads as (play && muted) || (play && sound finished). With SFX muted the action
		    // fires on the next frame; otherwise it waits until this object's AudioSource stops
		    // playing.
		    if (play && GM.muteSFX || play && !GetComponent<AudioSource>().isPlaying)
		    {
				GM.nextState = GameManager.SceneState.MAP_SELECT;
				GM.changeScene = true;
			    play = false;
		    }
        }

        if (gameObject.name == "Btn_Setting")
        {
            if (setting && GM.muteSFX || setting && !GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("MainMenuController").GetComponent<MainMenuControl>().ShowSetting();
                setting = false;
            }
        }

        if (gameObject.name == "Btn_Tutorial")
        {
            if (tutor && GM.muteSFX || tutor && !GetComponent<AudioSource>().isPlaying)
            {
                GM.nextState = GameManager.SceneState.TUTORIAL;
                GM.changeScene = true;
                tutor = false;
            }
        }
    }

    private void OnMouseDown()
    {
        // The !play guard ignores new presses while a Play is pending. Update replaces the INGAME
        // state set here with MAP_SELECT before raising changeScene.
        if (gameObject.name == "Btn_Play" && !play)
        {
            // MenuButton sprites come in pairs per button, even index released and odd pressed:
            // Play 0/1, Achievement 2/3, Leaderboard 4/5, Setting 6/7, Tutorial 8/9.
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[1];
            GM.nextState = GameManager.SceneState.INGAME;
        }

        else if (gameObject.name == "Btn_Achievement")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[3];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }

        else if (gameObject.name == "Btn_Leaderboard")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[5];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }

        else if (gameObject.name == "Btn_Setting" && !setting)
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[7];
        }

        else if (gameObject.name == "Btn_Tutorial" && !tutor)
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[9];
        }
    }

    private void OnMouseUp()
    {
        if (gameObject.name == "Btn_Play" && !play)
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[0];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);

            play = true;
        }

        else if (gameObject.name == "Btn_Achievement")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[2];

            GM.ShowAchievement();
        }

        else if (gameObject.name == "Btn_Leaderboard")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[4];

            GM.ShowLeaderBoard();
        }

        else if (gameObject.name == "Btn_Setting" && !setting)
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[6];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);

            setting = true;
        }

        else if (gameObject.name == "Btn_Tutorial" && !tutor)
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[8];
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);

            tutor = true;
        }
    }
}

/*
 * Drives the buttons of the settings pop-up with one script shared by all of them, branching on
 * the object's name. The five toggle buttons each keep a local copy of their GameManager flag. On
 * release they flip it, write it back at once and show a matching sprite. Back, Quit and Resume
 * instead set a flag on release, and Update acts on it after the push sound. Update saves the
 * settings through GM.SaveLocalSetting, then either closes the pop-up or leaves the game.
 */
using UnityEngine;

public class ButtonSettingControl : MonoBehaviour {

	private GameManager GM;
	private bool muteSFX, muteMusic, muteVibrate, muteBlood, muteFlash, back, resume, quit;

	void Start () 
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();

		// The local flags are read from GameManager only here. After that, each release flips the
		// local copy and copies it to GM.
		muteSFX = GM.muteSFX;
		muteMusic = GM.muteMusic;		
		muteVibrate = GM.muteVibration;
        muteBlood = GM.muteBlood;
        muteFlash = GM.muteFlash;

        // SettingButton layout for toggles: 0 enabled released, 1 enabled pressed, 2 muted
        // released, 3 muted pressed. Back uses 4/5, Quit 6/7 and Resume 8/9, released first.
        if (gameObject.name == "Button_SFX")
		{
			if (!muteSFX)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}
		}
		
		else if (gameObject.name == "Button_Music")
		{
			if (!muteMusic)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}
		}
		
		else if (gameObject.name == "Button_Vibrate")
		{
			if (!muteVibrate)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}
		}

        else if (gameObject.name == "Button_Blood")
        {
            if (!muteBlood)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
            }
        }

        else if (gameObject.name == "Button_Flash")
        {
            if (!muteFlash)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
            }
        }
    }
	
	
	void Update () {
		// This is parsed as (back && muted) || (named Button_Back && back && sound finished). The
		// flag is only ever set on the Button_Back object, so both halves apply to that button
		// alone. Clearing the flag first makes the body run once per press.
		if (back && GM.muteSFX || gameObject.name == "Button_Back" && back && !gameObject.GetComponent<AudioSource>().isPlaying)
		{
			back = false;

			GM.SaveLocalSetting();

			// Which controller hides the pop-up depends on the scene: main menu, costume select or
			// map select. In any other state the settings are saved and nothing is hidden.
			if (GM.gameState == GameManager.SceneState.MAIN_MENU)
			{
				GameObject.Find ("MainMenuController").GetComponent<MainMenuControl>().HideSetting();
			}

			else if (GM.gameState == GameManager.SceneState.COSTUME_SELECT)
			{
				GameObject.Find ("Controller").GetComponent<CostumeController>().HideSetting();
			}

			else if (GM.gameState == GameManager.SceneState.MAP_SELECT)
			{
				GameObject.Find ("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect>().HideSetting();
			}
			
		}

		if (quit && GM.muteSFX || gameObject.name == "Button_Quit" && quit && !gameObject.GetComponent<AudioSource>().isPlaying)
		{	
			quit = false;

			GM.SaveLocalSetting();

			GameObject.Find ("GameManager").GetComponent<GameManager>().pauseGame = false;
				
			GameObject.Find ("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.MAIN_MENU;
			GameObject.Find ("GameManager").GetComponent<GameManager>().changeScene = true;
		}

		if (resume && GM.muteSFX || gameObject.name == "Button_Resume" && resume && !gameObject.GetComponent<AudioSource>().isPlaying)
		{
			resume = false;

			GM.SaveLocalSetting();
			// Resume needs the camera to have a Btn_Setting child carrying IngameMenuController;
			// GameObject.Find with a slash path looks it up through the hierarchy.
			GameObject.Find ("Main Camera/Btn_Setting").GetComponent<IngameMenuController>().HideSetting();
		}
	}
	
	void OnMouseDown()
	{
		// A press shows the pressed variant of the current state, an odd index: 1 while enabled, 3
		// while muted. The value itself changes only on release.
		if (gameObject.name == "Button_SFX")
		{
			if (!muteSFX)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
			}
		}

        else if (gameObject.name == "Button_Blood")
        {
            if (!muteBlood)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
            }
        }

        else if (gameObject.name == "Button_Flash")
        {
            if (!muteFlash)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
            }
        }

        else if (gameObject.name == "Button_Music")
		{
			if (!muteMusic)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
			}
		}

		else if (gameObject.name == "Button_Vibrate")
		{
			if (!muteVibrate)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
			}
		}
		
		else if (gameObject.name == "Button_Back" && !back)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[5];
		}
		
		else if (gameObject.name == "Button_Quit" && !quit)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[7];
		}
		
		else if (gameObject.name == "Button_Resume" && !resume)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[9];
		}
	}
	
	void OnMouseUp()
	{
		if (gameObject.name == "Button_SFX")
		{
			// The order is flip, copy to GameManager, then pick the sprite from the new value. For
			// example, muteSFX false becomes true, GM.muteSFX is set, and sprite 2 shows.
			muteSFX = !muteSFX;

			GM.muteSFX = muteSFX;

			// The push sound plays only when SFX is switched back on, after GM.muteSFX is already
			// false. When muting, no sound is requested.
			if (!muteSFX)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
				GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}
		}

        else if (gameObject.name == "Button_Blood")
        {
            muteBlood = !muteBlood;

            GM.muteBlood = muteBlood;

            if (!muteBlood)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
            }

            // Unlike SFX, the other toggles play the push sound after every release, whichever way
            // they switch.
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }

        else if (gameObject.name == "Button_Flash")
        {
            muteFlash = !muteFlash;

            GM.muteFlash = muteFlash;

            if (!muteFlash)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            }

            else
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
            }

            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }

        else if (gameObject.name == "Button_Music")
		{
			muteMusic = !muteMusic;

			GM.muteMusic = muteMusic;

			if (!muteMusic)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}

			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		
		else if (gameObject.name == "Button_Vibrate")
		{
			muteVibrate = !muteVibrate;

			GM.muteVibration = muteVibrate;

			if (!muteVibrate)
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
			}
			
			else
			{
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
			}

			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		
		else if (gameObject.name == "Button_Back" && !back)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[4];

			// Setting back here and acting in Update lets the push sound finish first. The !back
			// guard ignores further presses until Update clears the flag.
			back = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		
		else if (gameObject.name == "Button_Quit" && !quit)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[6];

			quit = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		
		else if (gameObject.name == "Button_Resume" && !resume)
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[8];

			resume = true;
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
	}
}

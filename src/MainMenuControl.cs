/*
 * Runs the main-menu intro and the settings pop-up. Init, called from Start, resets GameManager
 * state, spawns a fading background and an invisible title, hides the menu buttons and starts the
 * title music. Update waits for the background to fade in before fading in the title, and a tap
 * skips either fade. Once the title is mostly visible, Update shows the tap prompt; the next tap
 * swaps the title for the menu buttons and stops Update's work. ShowSetting and HideSetting swap
 * the menu buttons with an instantiated settings pop-up.
 */
using UnityEngine;

public class MainMenuControl : MonoBehaviour {

	private GameObject BG, Tittle;
	private GameManager GM;
	private GameObject MenuButton;
	public GameObject TapMenu;
	private GameObject SettingPopUp;
	public GameObject[] Disclaimer;

	private bool inited, showButton;
	
	void Start () {
		Init();
	}

	void Update()
	{
		if (inited && !GM.pauseGame)
		{
			// 0.85 alpha is the threshold for both fades. A title at or above it shows the tap
			// prompt; a background at or above it starts the title fade.
			if (Tittle.GetComponent<FadeSprite>().GetAlpha() >= 0.85f)
			{
				if (!TapMenu.activeSelf)
				{
					showButton = true;
					TapMenu.SetActive(showButton);
				}

				else if (Input.GetMouseButtonUp(0) && TapMenu.activeSelf)
				{
					MenuButton.SetActive(true);

					inited = false;

					TapMenu.SetActive(false);
					Tittle.SetActive(false);
				}
			}
			
			else if (BG.GetComponent<FadeSprite>().GetAlpha() >= 0.85f && !Tittle.GetComponent<FadeSprite>().inited)
			{
				Tittle.GetComponent<FadeSprite>().Init(1.1f, true, false);
			}
			
			else if (Input.GetMouseButtonUp(0) && !TapMenu.activeSelf)
			{
				BG.GetComponent<FadeSprite>().SkipFade();

				if (!Tittle.GetComponent<FadeSprite>().inited)
				{
					// If the title fade has not started yet, a tap makes the title fully opaque
					// directly. The next frame then takes the alpha ≥ 0.85 branch and shows the
					// tap prompt.
					Tittle.GetComponent<SpriteRenderer>().color = new Color (Tittle.GetComponent<SpriteRenderer>().color.r, 
					                                                         Tittle.GetComponent<SpriteRenderer>().color.g, 
					                                                         Tittle.GetComponent<SpriteRenderer>().color.b, 
					                                                         1f);
				}

				else
				{
					Tittle.GetComponent<FadeSprite>().SkipFade();
				}
			}
		}
	}

	public void ShowSetting()
	{
		SettingPopUp = Instantiate(GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity) as GameObject;
		SettingPopUp.name = "Setting";
		
		SettingPopUp.GetComponent<SettingControl>().Init();

		MenuButton.SetActive(false);
	}
	
	public void HideSetting()
	{
		Destroy(SettingPopUp);

		MenuButton.SetActive(true);
	}

	public void Init()
	{
		GameObject gameMang;
		gameMang = GameObject.Find ("GameManager");

		TapMenu.SetActive(false);

		GM = gameMang.GetComponent<GameManager>();

		if (Social.localUser.authenticated)
			GM.QueryInventory();

		GM.pauseGame = false;
		
		GM.DM.tmp_price_continue = GM.DM.init_price_continue;
		
		BG = Instantiate(GM.AM.bg_MainMenu, new Vector3(), Quaternion.identity) as GameObject;
		BG.name = "Background";
		
		BG.AddComponent<FadeSprite>();
		BG.GetComponent<FadeSprite>().Init(1,true,false);

		// The object is found before it is deactivated, because GameObject.Find does not return
		// inactive objects. ShowSetting and HideSetting toggle this stored reference.
		MenuButton = GameObject.Find ("MenuButton");
		MenuButton.SetActive(false);

		SystemLanguage system = GetApplicationSystemLanguage();
		
		if (GM.country.ToLower()=="indonesia")
		{
			Tittle = Instantiate(GM.AM.tittle_KadekIndo, GM.AM.tittle_KadekIndo.transform.position, Quaternion.identity) as GameObject;
		}
		
		else
		{
			Tittle = Instantiate(GM.AM.tittle_Kadek, GM.AM.tittle_Kadek.transform.position, Quaternion.identity) as GameObject;
		}
		
		// Centres the tap prompt horizontally on the title while keeping its own y; the
		// two-argument Vector3 sets z to 0.
		TapMenu.transform.position = new Vector3 (Tittle.transform.position.x, TapMenu.transform.position.y);
			
		for (int i = 0; i < 2; i++)
		{
			// Parenting the first two disclaimers under TapMenu makes them appear and disappear
			// with it.
			Disclaimer[i].transform.parent = TapMenu.transform;
		}

		Tittle.AddComponent<FadeSprite>();
		Tittle.GetComponent<SpriteRenderer>().color = new Color (Tittle.GetComponent<SpriteRenderer>().color.r, 
		                                                         Tittle.GetComponent<SpriteRenderer>().color.g, 
		                                                         Tittle.GetComponent<SpriteRenderer>().color.b, 
		                                                         0f);

		inited = true;
		showButton = false;

        GameManager.NameMusic music = GM.getMusicName();

        if (!GM.music.loop)
        {
            GM.music.loop = true;
        }

        GM.music.volume = 1.0f;

        // This is skipped when a CutScene track is current, so that track keeps playing, now
        // looped and at full volume.
        if (music != GameManager.NameMusic.CutScene)
        {
            GM.playMusic(GameManager.NameMusic.MainTittle);
        }
    }
	
	SystemLanguage GetApplicationSystemLanguage()
	{
		// This calls Android Java classes, which throw off Android. There, as for an unrecognised
		// language name, the language becomes Unknown instead of throwing.
		SystemLanguage lang;
		
		try
		{
			AndroidJavaClass localeObj = new AndroidJavaClass("java/util/Locale");
			AndroidJavaObject defaultLocal = localeObj.CallStatic<AndroidJavaObject>("getDefault");
			// Asking for the display name in the US locale yields an English name such as
			// "English", which Enum.Parse matches case-sensitively against SystemLanguage member
			// names.
			AndroidJavaObject USLocal = localeObj.GetStatic<AndroidJavaObject>("US");
			string languageDefStr = defaultLocal.Call<string>("getDisplayLanguage", USLocal);      

			lang = (SystemLanguage) System.Enum.Parse(typeof(SystemLanguage), languageDefStr);           
		}
		
		catch
		{
			lang = SystemLanguage.Unknown;
		}
		
		return lang;
	}
}

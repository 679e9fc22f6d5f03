/*
 * Picks which settings pop-up buttons show: Quit and Resume in the INGAME state, only Back in any
 * other state. MainMenuControl.ShowSetting calls Init right after instantiating the pop-up.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour {

	private GameManager GM;
	public GameObject ScreenOverlay, Btn_Back, Btn_Quit, Btn_Resume;

	public void Init () 
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();

		if (GM.gameState == GameManager.SceneState.INGAME)
		{
			Btn_Back.SetActive(false);
			Btn_Quit.SetActive(true);
			Btn_Resume.SetActive(true);
		}

		else
		{
			Btn_Back.SetActive(true);
			Btn_Quit.SetActive(false);
			Btn_Resume.SetActive(false);
		}
	}
	
	void Update () 
	{
		
	}
}

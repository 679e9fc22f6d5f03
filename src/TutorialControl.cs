using UnityEngine;

/// <summary>
/// Steps the tutorial: each tap moves state on to the next page. The crowd reads state (2 rushes,
/// 6 freezes). After the last page the tutorial is stored as done and the main menu loads.
/// </summary>
public class TutorialControl : MonoBehaviour {

	public int state;
	public GameObject[] page;
	GameManager GM;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// In TUTORIAL the skip button opens the loading screen and MainLoading goes on to the menu.
		GM.gameState = GameManager.SceneState.TUTORIAL;
		state = 0;
		ShowPage();

		GM.music.loop = true;
		GM.playMusic(GameManager.NameMusic.TUTORIAL1);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && state < page.Length)
		{
			state++;
			if (state < page.Length)
			{
				ShowPage();
				// The crowd rushes from state 2 on, with the second track.
				if (state == 2)
					GM.playMusic(GameManager.NameMusic.TUTORIAL2);
			}
			else
			{
				// Saved as "Tutor" so the next start goes straight to the main menu.
				GM.DM.skipTutor = true;
				GM.SavePPData();
				GM.changeScene = true;
			}
		}
	}

	void ShowPage()
	{
		for (int i = 0; i < page.Length; i++)
			page[i].SetActive(i == state);
	}
}

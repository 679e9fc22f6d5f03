/*
 * A click starts sign-in through the GameManager when the user is not yet authenticated. Update
 * then waits for authentication and refreshes SAS's login status and daily kill display once per
 * attempt.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInGoogle : MonoBehaviour {

	private GameManager GM;
	private bool signin;
	public SystemMenuAreaSelect SAS;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Social.localUser.authenticated && signin != false){
			signin = false;
			SAS.ShowLoginStat();
			SAS.ShowDailyKillVictim();
		}
	}

	void OnMouseUp() {
		if (!Social.localUser.authenticated) {
			signin = true;
			GM.SignIn();
		}
	}

}

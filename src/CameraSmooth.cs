/*
 * Makes the camera follow the player object sideways, at a height chosen by the player's lane, and
 * drives two black panels that open at scene start and close at the end of a map. Init must be
 * called first; until then Update does nothing. While the game is not paused, Update slides the
 * panels open and then eases the camera toward its target. BlackScreenClose moves the panels shut
 * one step per call and, once they are shut, calls ResumeMap or NextMap a single time. Both of
 * those write state into GM.DM and ask the GameManager for a scene change.
 */
using UnityEngine;

public class CameraSmooth : MonoBehaviour {
	
	public GameObject KADEK;
	GameManager GM;
	public float speedSmooth = 0;
	public float setupSpeedSmooth=0;

	public float setupFastSmooth=0;
	private Vector3 posXYkadek;
    public Vector3 cameraStartPos = new Vector3();
	bool inited = false;
	public bool boolCameraFollow;

	/// <summary>
	/// There are two panels; the open and closed y values for each are kept at the same index in
	/// YstartPos and YendPos.
	/// </summary>
	public GameObject[] blackscreen;
	public float[] YstartPos;
	public float[] YendPos;
	
	/// <summary>
	/// Set once the panels have finished opening, so Update stops calling BlackScreenOpen.
	/// </summary>
	bool blackDestroy;

	/// <summary>
	/// Set once ResumeMap or NextMap has run, so later BlackScreenClose calls after the panels have
	/// shut do not switch the scene again.
	/// </summary>
	bool finish;
	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Each call moves both panels by at most 4.5 units per second times the frame time, so it must
	/// be called every frame to finish. Arrival is judged by panel 0 alone, within 0.01.
	/// </summary>
	public void BlackScreenClose(){
		blackscreen[0].SetActive(true);
		blackscreen[1].SetActive(true);

		blackscreen[0].transform.localPosition = Vector3.MoveTowards(blackscreen[0].transform.localPosition,new Vector3(blackscreen[0].transform.localPosition.x,
		                                                                                     YendPos[0], 
		                                                                                     blackscreen[0].transform.localPosition.z),
		                                                             4.5f*Time.deltaTime);
		
		blackscreen[1].transform.localPosition = Vector3.MoveTowards(blackscreen[1].transform.localPosition,new Vector3(blackscreen[1].transform.localPosition.x,
		                                                                                     YendPos[1], 
		                                                                                     blackscreen[1].transform.localPosition.z),
		                                                             4.5f*Time.deltaTime);
		if(Vector3.Distance(blackscreen[0].transform.localPosition,new Vector3(blackscreen[0].transform.localPosition.x,
		                                                                       YendPos[0], 
		                                                                     blackscreen[0].transform.localPosition.z)) <= 0.01f){
			// The player's resumeMap flag chooses between saving the run to replay this map and
			// moving on to the next map.
			if(GameObject.Find ("KADEK").GetComponent<KadekController>().resumeMap && !finish){
				ResumeMap();
				finish = true;
			}
			else if (!finish) {
				NextMap();
				finish = true;
			}
		}
	}

    public void BlackScreenOpen()
    {
        blackscreen[0].transform.localPosition = Vector3.MoveTowards(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x,
                                                                                             YstartPos[0],
                                                                                             blackscreen[0].transform.localPosition.z),
                                                                     4.5f * Time.deltaTime);

        blackscreen[1].transform.localPosition = Vector3.MoveTowards(blackscreen[1].transform.localPosition, new Vector3(blackscreen[1].transform.localPosition.x,
                                                                                             YstartPos[1],
                                                                                             blackscreen[1].transform.localPosition.z),
                                                                     4.5f * Time.deltaTime);

        if (Vector3.Distance(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x,
                                                                               YstartPos[0],
                                                                             blackscreen[0].transform.localPosition.z)) <= 0.01f)
        {
            // Marking the panels done and hiding them ends the opening; each panel's current world
            // y is then stored as its open position.
            blackDestroy = true;
            blackscreen[0].SetActive(false);
            blackscreen[1].SetActive(false);

            YstartPos[0] = blackscreen[0].transform.position.y;
            YstartPos[1] = blackscreen[1].transform.position.y;
        }
    }

	public void Init(GameObject kadek){
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();
        this.speedSmooth = this.setupSpeedSmooth;
        // The target x is this 8.9 plus how far the player is from GM.DM.kadekInitPos, so the
        // camera sits at 8.9 while the player is at its start x.
        this.cameraStartPos = new Vector3(8.9f, -0.4f, -10);
		
		
		this.KADEK = kadek;
		inited =true;
		boolCameraFollow = true;
	}

	// Update is called once per frame
	void Update () {
		if(inited && !GM.pauseGame){

            if (!blackDestroy)
            {
                BlackScreenOpen();
            }


            // For example, after the player moves 3 units the target x is 11.9. Lanes 0 to 4 give
            // heights of 0.4, 0.2, 0, -0.2 and -0.4; any other lane keeps the previous target.
            if (this.KADEK.GetComponent<KadekController>().currentLine == 1)
            {
                    posXYkadek
                        = new Vector3(cameraStartPos.x+(this.KADEK.transform.position.x - (GM.DM.kadekInitPos.x)),
                            0.2f,
                            transform.position.z);
            
            }
            else if (this.KADEK.GetComponent<KadekController>().currentLine == 0)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (this.KADEK.transform.position.x - (GM.DM.kadekInitPos.x)),
                              0.4f,
                              transform.position.z);
            }
            else if (this.KADEK.GetComponent<KadekController>().currentLine == 2)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (this.KADEK.transform.position.x - (GM.DM.kadekInitPos.x)),
                            0f,
                            transform.position.z);
            }
            else if (this.KADEK.GetComponent<KadekController>().currentLine == 3)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (this.KADEK.transform.position.x - (GM.DM.kadekInitPos.x)),
                              -0.2f,
                              transform.position.z);
            }
            else if (this.KADEK.GetComponent<KadekController>().currentLine == 4)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (this.KADEK.transform.position.x - (GM.DM.kadekInitPos.x)),
                              -0.4f,
                              transform.position.z);
            }

			// The step is speedSmooth times the remaining distance, so the camera moves fast when
			// far away and slows near the target. With speedSmooth 2, a gap of 1 and a 0.02 s
			// frame, it moves 0.04.
			float jarak = Vector3.Distance(transform.position,posXYkadek);
			if(boolCameraFollow == true)
				transform.position = Vector3.MoveTowards(transform.position,posXYkadek,speedSmooth*jarak*Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Saves the current run into GM.DM so the INGAME scene can continue it. The saved values are
	/// the score, the boss level, whether a boss is loaded, the street index, the night flag, and
	/// the player's health, rage and combo.
	/// </summary>
	void ResumeMap(){
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_score = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmpBossLevel = GameObject.Find("Controller").GetComponent<BossController>().bossLevel;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.inBoss = GameObject.Find("Controller").GetComponent<BossController>().bossLoaded;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.idxSt = GameObject.Find("Controller").GetComponent<ObjectController>().BG.indexStreet;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.night = GameObject.Find("Controller").GetComponent<ObjectController>().BG.night;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.newGamePlus = true;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.resumeMap = true;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_health = GameObject.Find("Controller").GetComponent<ObjectController>().KADEK.GetComponent<KadekController>().health;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_rage = GameObject.Find("Controller").GetComponent<ObjectController>().KADEK.GetComponent<KadekController>().ragePoint;
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_combo = GameObject.Find("Controller").GetComponent<ObjectController>().KADEK.GetComponent<KadekController>().comboCount;
		GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.INGAME;
		GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
		// The victim, police and boss lists are emptied as part of the switch, as NextMap also
		// does.
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
		GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
		// At most one achievement unlocks per call: a count_achievement of 22 or more takes
		// precedence, and the running check is only reached below that.
		if(GameObject.Find("GameManager").GetComponent<GameManager>().DM.count_achievement >= 22){
			GameObject.Find("GameManager").GetComponent<GameManager>().DoAchievementUnlock(GameManager.Achievement.achievement_kadek_forever);
		}
		else if(GameObject.Find("GameManager").GetComponent<GameManager>().DM.count_running >= 6000){
				GameObject.Find("GameManager").GetComponent<GameManager>().DoAchievementUnlock(GameManager.Achievement.achievement_endless_running);
		}
	}
	
	void NextMap(){
        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        if (GM.DM.count_achievement >= 22)
        {
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_kadek_forever);
        }
        else if (GM.DM.count_running >= 6000)
		{
            GM.DoAchievementUnlock(GameManager.Achievement.achievement_endless_running);
        }
        // The title music is not restarted when it is already the current track.
        GameManager.NameMusic MusicKadek = GM.getMusicName();

        // Looping and full volume are set every time, even when the title track keeps playing.
        if ( !GM.music.loop ) {
			GM.music.loop = true;
		}
		GM.music.volume = 1; 
		if ( MusicKadek != GameManager.NameMusic.MainTittle )
		{
			GM.playMusic ( GameManager.NameMusic.MainTittle );
		}
			
		// Clears the two flags that ResumeMap sets to true.
		GM.DM.newGamePlus=false;
		GM.DM.resumeMap=false;

		// Maps advance INDONESIA, ARAB, AMERICA, BRAZIL, JAPAN, RUSSIA; RUSSIA has no case, so the
		// map stays the same there. Costumes follow two chains, Rider, Trucker, Pathfinder,
		// Oyabun, ColdDrifter and Shadow, Treader, Warrior, Brave, Bergbreaker, with one more
		// costume becoming Rider when leaving INDONESIA. Any other costume is kept.
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			GM.DM.map = DataManager.MapName.ARAB;
			if (GM.costume == CostumeController.CostumeAnim.lyft)
				GM.costume = CostumeController.CostumeAnim.Rider;
			break;
		case DataManager.MapName.ARAB:
			GM.DM.map = DataManager.MapName.AMERICA;

			if(GM.costume == CostumeController.CostumeAnim.Rider)
				GM.costume = CostumeController.CostumeAnim.Trucker;
			else if(GM.costume == CostumeController.CostumeAnim.Shadow)
				GM.costume = CostumeController.CostumeAnim.Treader;
			break;
		case DataManager.MapName.AMERICA:
			GM.DM.map = DataManager.MapName.BRAZIL;

			if(GM.costume == CostumeController.CostumeAnim.Trucker)
				GM.costume = CostumeController.CostumeAnim.Pathfinder;
			else if(GM.costume == CostumeController.CostumeAnim.Treader)
				GM.costume = CostumeController.CostumeAnim.Warrior;
			break;
		case DataManager.MapName.BRAZIL:
			GM.DM.map = DataManager.MapName.JAPAN;

			if(GM.costume == CostumeController.CostumeAnim.Pathfinder)
				GM.costume = CostumeController.CostumeAnim.Oyabun;
			else if(GM.costume == CostumeController.CostumeAnim.Warrior)
				GM.costume = CostumeController.CostumeAnim.Brave;
			break;
		case DataManager.MapName.JAPAN:
			GM.DM.map = DataManager.MapName.RUSSIA;

			if(GM.costume == CostumeController.CostumeAnim.Oyabun)
				GM.costume = CostumeController.CostumeAnim.ColdDrifter;
			else if(GM.costume == CostumeController.CostumeAnim.Brave)
				GM.costume = CostumeController.CostumeAnim.Bergbreaker;
			break;
		}
		// Sends the game to the opening scene for the new map.
		GM.nextState =GameManager.SceneState.OPENING_SCENE;
		GM.changeScene = true;
		GM.DM.listVictim.Clear();
		GM.DM.listPolice.Clear();
		GM.DM.listBoss.Clear();
	}
}

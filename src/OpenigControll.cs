/*
 * Plays the opening cutscene, driven frame by frame by the step counter in Scenario. Start dresses
 * the street for the chosen map, scatters drifting victim figures and spawns the costumed
 * character. Outside Indonesia it also spawns a posed copy with a prop, then places two black bars
 * that Scenario slides apart. On Indonesia the character walks across via StepAnimKadekIndonesia;
 * other maps hold an idle pose, play a map-specific shout, then run the character off to the
 * right. Every path ends in step 3, where BlackScreenClose closes the bars and shows the loading
 * screen.
 */
using UnityEngine;

public class OpenigControll : MonoBehaviour {

	GameManager GM;
	AssetsManager AM;

	/// <summary>
	/// Clone of customKadek made by LoadCustomKadek and used as the prop beside the posed
	/// character. It stays null on Indonesia, where LoadCustomKadek is not called.
	/// </summary>
	GameObject customThing;
	GameObject customThing2;
	/// <summary>
	/// Scene object that shows the costume's idle and shout poses outside Indonesia. It is hidden
	/// on Indonesia and again when the run starts in step 5.
	/// </summary>
	public GameObject customKadek;
    public GameObject street;
    public Sprite[] spriteStreet;

	SpriteRenderer sr;

    /// <summary>
    /// Index 0 and 1 are the two bars; each moves to its YstartPos entry when opening and its
    /// YendPos entry when closing, so all three arrays need at least two entries.
    /// </summary>
    public GameObject[] blackscreen;
    public float[] YstartPos;
    public float[] YendPos;

    /// <summary>
    /// Overwritten by the instance LoadKadek spawns for the current costume; the inspector value
    /// survives only if the costume matches no case.
    /// </summary>
    public GameObject Kadek;

	/// <summary>
	/// Depth per lane, indexed by the same lane number as DM.kadekLineY (0 to 4); lane 3 is the
	/// character's lane.
	/// </summary>
	public float[] zPos;

	public GameObject pedang;
	public GameObject vodka;
	public GameObject market;

	public GameObject loadingScreen;

	public Sprite[] language;

	/// <summary>
	/// Set at the end of Start; Update calls Scenario only while this is true.
	/// </summary>
	bool runScenario;

	/// <summary>
	/// Scenario step: 0 open bars, 1 branch by map, 2 Indonesia walk, 3 close bars, 4 idle
	/// countdown, 5 shout pause and run setup, 6 run off to the right.
	/// </summary>
	int stepScenario;

	float timerLoadKadek;
	float timerLoadBackground;

	/// <summary>
	/// Makes the Japan clink effect in step 4 spawn only once.
	/// </summary>
	bool effectPedang;

	/// <summary>
	/// Set once LoadKadek has spawned an instance, so a later call does not spawn a second one.
	/// </summary>
	bool boolLoadKadek;

    /// <summary>
    /// Sub-step of the Indonesia walk: 0 walks in to x = -2.5, 1 pauses, 2 runs fast to the right.
    /// </summary>
    public int stepAnimKadek;
    /// <summary>
    /// Countdown shared by Scenario steps 4 and 5 and by sub-step 1 of the Indonesia walk; the two
    /// paths never run on the same map.
    /// </summary>
    float timerIdle;

    int walkAnim;
    /// <summary>
    /// False on the first frame of sub-step 0; costumes other than TheMan set it then, and pick
    /// their run animation from the next frame on.
    /// </summary>
    bool boolRandom;

    /// <summary>
    /// Speed in units per second for the moves in sub-steps 0 and 1. It starts at 0, so a costume
    /// other than TheMan does not move on the first frame of sub-step 0.
    /// </summary>
    float speedAnimTep;

    // Use this for initialization
    void Start()
    {
    	GM = GameObject.Find("GameManager").GetComponent<GameManager>();

    	sr = street.GetComponent<SpriteRenderer>();

    	// ChangeStreets writes through sr, so sr must be assigned first.
    	ChangeStreets();

    	// LoadKadek must run before the map branch below, which recolours the spawned Kadek.
    	LoadVictim();
		LoadKadek();

    	if (GM.DM.map == DataManager.MapName.INDONESIA)
    	{
    		customKadek.SetActive(false);
    	} else {
    		// Outside Indonesia the spawned character is made fully transparent while customKadek
    		// shows the pose; step 5 restores alpha to 1 when the run starts.
    		Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    		LoadCustomKadek();
    	}

    	runScenario = true;

    	// The bars start at y = 2.5 and -2.5, z = 1, and step 0 slides them to YstartPos.
    	blackscreen[0].transform.localPosition = new Vector3(0.0f, 2.5f, 1.0f);
		blackscreen[1].transform.localPosition = new Vector3(0.0f, -2.5f, 1.0f);
    }
    
    // Update is called once per frame
    void Update()
    {
    	if (runScenario)
    	{
			Scenario();
		}
    }

	/// <summary>
	/// Lane chosen for each victim in LoadVictim.
	/// </summary>
	int posLoad;

	public void Scenario()
	{
	    switch(stepScenario)
	    {
	        // Both bars move at 3 units per second, but only bar 0's arrival (within 0.01 of its
	        // target) ends this step.
	        case 0:
	        	blackscreen[0].transform.localPosition = Vector3.MoveTowards(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YstartPos[0], blackscreen[0].transform.localPosition.z), 3.0f * Time.deltaTime);
	            blackscreen[1].transform.localPosition = Vector3.MoveTowards(blackscreen[1].transform.localPosition, new Vector3(blackscreen[1].transform.localPosition.x, YstartPos[1], blackscreen[1].transform.localPosition.z), 3.0f * Time.deltaTime);

	            if (Vector3.Distance(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YstartPos[0], blackscreen[0].transform.localPosition.z)) <= 0.01f)
	            {
	                stepScenario = 1;
	            }
	            break;

	        case 1:
	        	if (GM.DM.map == DataManager.MapName.INDONESIA)
	        	{
		            stepScenario = 2;	            	
	        	} else {
	        		stepScenario = 4;
	        		// Non-Indonesia maps hold the idle pose for 1.5 seconds in step 4.
	        		timerIdle = 1.5f;

	        		if (GM.DM.map == DataManager.MapName.RUSSIA)
	        		{
						GM.playSFX(Kadek, GameManager.NameAudio.Minum, true, 0.7f);	        			
	        		} else 
	        		if (GM.DM.map == DataManager.MapName.ARAB)
	        		{
						GM.playSFX(Kadek, GameManager.NameAudio.Onta, false, 0.7f);	        			
	        		}
	        	}
	            break;

	        case 2:
                StepAnimKadekIndonesia();

	            // The walk is ended at x >= 11, before the x = 12 target of the fast run. From
	            // -2.5 at 5.5 units per second that takes about 2.5 seconds.
	            if (Kadek.transform.localPosition.x >= 11.0f)
	            {
	            	Destroy(Kadek.gameObject);
	            	stepScenario = 3;
	            }
	            break;

	        case 3:
	            // Step 3 has no exit: BlackScreenClose runs every frame from here on.
	            BlackScreenClose();
	            break;

	        case 4:
	        	timerIdle -= Time.deltaTime;

	        	if (GM.DM.map == DataManager.MapName.JAPAN)
	        	{
					// With timerIdle starting at 1.5, the clink spawns about 0.3 seconds into the
					// idle.
					if (timerIdle <= 1.2f && effectPedang == false)
		        	{
		        		Instantiate(GM.AM.clinkEffect, GM.AM.clinkEffect.transform.position, Quaternion.identity);
						effectPedang = true;
		        	}	        		
	        	} 
				
				if (timerIdle <= 0.0f)
	        	{
	        		stepScenario = 5;
	        		// Reset to 0 here, but CreateShout then sets 0.1, so step 5 waits that long
	        		// before the run on every map that shouts.
	        		timerIdle = 0.0f;

	        		if (GM.DM.map == DataManager.MapName.BRAZIL)
	        		{ 
	        			CreateShout(3);
	        		} else 
	        		if (GM.DM.map == DataManager.MapName.JAPAN)
	        		{
	        			CreateShout(4);
	        		} else 
	        		if (GM.DM.map == DataManager.MapName.RUSSIA)
	        		{
	        			// The Russia shout animation on customKadek is chosen by costume, with a
	        			// separate one for any costume other than the two named here.
	        			if(GM.costume == CostumeController.CostumeAnim.Bergbreaker)
	        			{
	        				customKadek.GetComponent<Animator>().Play("ShoutRussia2");
	        			} else if (GM.costume == CostumeController.CostumeAnim.ColdDrifter) {
	        				customKadek.GetComponent<Animator>().Play("ShoutRussia");
	        			} else {
	        				customKadek.GetComponent<Animator>().Play("ShoutRussiaKdk");
	        			}
		       			vodka.SetActive(true);
						// Mutes the AudioSource on Kadek, the object step 1 passed to playSFX for
						// the drink sound.
						Kadek.GetComponent<AudioSource>().volume = 0.0f;
		        		
		        		CreateShout(0);
	        		} else 
	        		if (GM.DM.map == DataManager.MapName.AMERICA)
	        		{
	        			CreateShout(2);
	        		} else 
	        		if (GM.DM.map == DataManager.MapName.ARAB)
	        		{
	        			CreateShout(1);
	        		}
				}
	            break;

	        case 5:
	        	// Counts down the 0.1 seconds CreateShout set, then reveals the real character
	        	// running slowly and hides the posed copy.
	        	if (timerIdle > 0.0f)
	        	{
	        		timerIdle -= Time.deltaTime;
	        	} else {
		        	if (GM.DM.map == DataManager.MapName.JAPAN)
		        	{
		        		customKadek.SetActive(false);
						Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
			        	Kadek.GetComponent<Animator>().Play("KadekRunSlow");
		        		pedang.SetActive(true);
		        	} else if (GM.DM.map == DataManager.MapName.BRAZIL)
		        	{
		        		customKadek.SetActive(false);
						Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
			        	Kadek.GetComponent<Animator>().Play("KadekRunSlow");
						GM.playSFX(Kadek, GameManager.NameAudio.PeluitBola, false, 0.7f);

						// Starts the Bola component on the prop clone made in LoadCustomKadek,
						// together with the whistle.
						customThing.GetComponent<Bola>().Init();
		        	} else if (GM.DM.map == DataManager.MapName.AMERICA)
		        	{
		        		customKadek.SetActive(false);
						Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
			        	Kadek.GetComponent<Animator>().Play("KadekRunSlow");
		        	} else if (GM.DM.map == DataManager.MapName.ARAB)
		        	{
		        		customKadek.SetActive(false);
						Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
			        	Kadek.GetComponent<Animator>().Play("KadekRunSlow");
		        	}
		        	if (customThing2 != null)
				    {
						Destroy(customThing2);
				    }

					// Russia is handled after the step change, with the same reveal as the other
					// maps.
					stepScenario = 6;

		        	if (GM.DM.map == DataManager.MapName.RUSSIA)
	        		{
			        	customKadek.SetActive(false);
						Kadek.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
			        	Kadek.GetComponent<Animator>().Play("KadekRunSlow");
		        	}
	        	}
	            break;

	        case 6:
	        	// Translate moves along Kadek's own right axis at 5 units per second, while the
	        	// end check reads local x.
	        	Kadek.transform.Translate(Vector3.right * 5.0f * Time.deltaTime);

	        	if (Kadek.transform.localPosition.x >= 10.0f)
	        	{
	        		stepScenario = 3;
	        	}
	        	break;
	    }
	}

	/// <summary>
	/// Shows the shout and starts the short pause before step 5; id is not used.
	/// </summary>
	void CreateShout(int id = 0)
	{
		(Instantiate(GM.AM.kadeksiah, GM.AM.kadeksiah.transform.position, Quaternion.identity) as GameObject).GetComponent<PopObject>().Init(true);
		timerIdle = 0.1f;
	}

    public void ChangeStreets()
    {
    	// Sprite indices do not follow map order: Indonesia 0, Arab 1, Brazil 2, Japan 3, America
    	// 4, Russia 5. The market is shown only on Indonesia, and a map matching no case leaves
    	// both unchanged.
    	switch(GM.DM.map)
    	{
    		case DataManager.MapName.INDONESIA:
    			sr.sprite = spriteStreet[0];
    			market.SetActive(true);
    			break;
    		case DataManager.MapName.JAPAN:
    			sr.sprite = spriteStreet[3];
    			market.SetActive(false);
    			break;
    		case DataManager.MapName.BRAZIL:
    			sr.sprite = spriteStreet[2];
    			market.SetActive(false);
    			break;
    		case DataManager.MapName.AMERICA:
    			sr.sprite = spriteStreet[4];
    			market.SetActive(false);
    			break;
    		case DataManager.MapName.ARAB:
    			sr.sprite = spriteStreet[1];
    			market.SetActive(false);
    			break;
    		case DataManager.MapName.RUSSIA:
    			sr.sprite = spriteStreet[5];
    			market.SetActive(false);
    			break;
    	}
    }

    void LoadCustomKadek()
    {
		// The clone is spawned at the origin and named ObjKadek. Idle animations are then played
		// on the original customKadek, while costumes with a prop switch the clone to a Bola, Onta
		// or Radio animation and move it to y = -2.09 at depth zPos[3] + 2.
		customThing = (GameObject)Instantiate(customKadek, Vector3.zero, Quaternion.identity);
        customThing.name = "ObjKadek";

		switch(GM.costume)
		{
		    case CostumeController.CostumeAnim.Bergbreaker:
		        customKadek.GetComponent<Animator>().Play("IdleRus2");
			    break;
		    case CostumeController.CostumeAnim.Brave:
		        customKadek.GetComponent<Animator>().Play("IdleJap2");
			    break;
		    case CostumeController.CostumeAnim.ColdDrifter:
		        customKadek.GetComponent<Animator>().Play("IdleRus1");
			    break;
		    case CostumeController.CostumeAnim.Oyabun:
		        customKadek.GetComponent<Animator>().Play("IdleJap1");
			    break;
		    case CostumeController.CostumeAnim.Pathfinder:
		        customKadek.GetComponent<Animator>().Play("IdleBrazil1");
		        customThing.GetComponent<Animator>().Play("Bola");
		        customThing.transform.position = new Vector3(0.0f, -2.09f, zPos[3] + 2.0f);
			    break;
		    case CostumeController.CostumeAnim.Rider:
		        customKadek.GetComponent<Animator>().Play("IdleArab1");
		        customThing.GetComponent<Animator>().Play("Onta");
		        customThing.transform.position = new Vector3(-0.39f, -2.09f, zPos[3] + 2.0f);
			    break;
		    case CostumeController.CostumeAnim.Shadow:
		        customKadek.GetComponent<Animator>().Play("IdleArab2");
		        customThing.GetComponent<Animator>().Play("Onta");
		        customThing.transform.position = new Vector3(-0.39f, -2.09f, zPos[3] + 2.0f);
			    break;
		    case CostumeController.CostumeAnim.TheMan:

		    	// TheMan picks its idle by map: Japan and Russia get their own idle, and every
		    	// other map gets IdleKadek plus, for Arab, America and Brazil, the matching prop.
		    	if (GM.DM.map == DataManager.MapName.JAPAN)
		    	{
        			customKadek.GetComponent<Animator>().Play("IdleJapKadek");
		    	} else if (GM.DM.map == DataManager.MapName.RUSSIA)
		    	{
			        customKadek.GetComponent<Animator>().Play("IdleRusKadek");
		    	} else {
			        customKadek.GetComponent<Animator>().Play("IdleKadek");

        			if (GM.DM.map == DataManager.MapName.ARAB)
        			{
				        customThing.GetComponent<Animator>().Play("Onta");
					     customThing.transform.position = new Vector3(-0.39f, -2.09f, zPos[3] + 2.0f);
        			} else if (GM.DM.map == DataManager.MapName.AMERICA) {
				       	customThing.GetComponent<Animator>().Play("Radio");
					    customThing.transform.position = new Vector3(-1.43f, -2.09f, zPos[3] + 2.0f);
						// Radio props also enable the clone's child named Particle System.
						customThing.transform.FindChild("Particle System").gameObject.SetActive(true);
        			} else if(GM.DM.map == DataManager.MapName.BRAZIL) {
        				customThing.GetComponent<Animator>().Play("Bola");
					    customThing.transform.position = new Vector3(0.0f, -2.09f, zPos[3] + 2.0f);
        			} else if (GM.DM.map == DataManager.MapName.JAPAN) {
		        		customKadek.GetComponent<Animator>().Play("IdleJapKadek");
		    		} else if (GM.DM.map == DataManager.MapName.RUSSIA) {
			        	customKadek.GetComponent<Animator>().Play("IdleRusKadek");
		    		}

		    	}

			    break;
		    case CostumeController.CostumeAnim.Treader:
		        customKadek.GetComponent<Animator>().Play("IdleAmrik2");
				customThing.GetComponent<Animator>().Play("Radio");
			    customThing.transform.position = new Vector3(-1.43f, -2.09f, zPos[3] + 2.0f);
				customThing.transform.FindChild("Particle System").gameObject.SetActive(true);
			    break;
		    case CostumeController.CostumeAnim.Trucker:
		        customKadek.GetComponent<Animator>().Play("IdleAmrik1");
				customThing.GetComponent<Animator>().Play("Radio");
			    customThing.transform.position = new Vector3(-1.43f, -2.09f, zPos[3] + 2.0f);
				customThing.transform.FindChild("Particle System").gameObject.SetActive(true);
			    break;
		    case CostumeController.CostumeAnim.Warrior:
		        customKadek.GetComponent<Animator>().Play("IdleBrazil2");
		        customThing.GetComponent<Animator>().Play("Bola");
		        customThing.transform.position = new Vector3(0.0f, -2.09f, zPos[3] + 2.0f);
			    break;
		}
    }

    public void LoadKadek()
    {
        if (!boolLoadKadek)
        {
            // Each costume maps to one entry of GM.AM.KADEK, spawned at x = 0 in lane 3
            // (kadekLineY[3], zPos[3]).
            switch (GM.costume)
	        {
	            case CostumeController.CostumeAnim.Bergbreaker:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[6], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Brave:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[9], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.ColdDrifter:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[1], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Oyabun:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[2], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Pathfinder:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[3], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Rider:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[4], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Shadow:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[7], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.TheMan:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[0], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Treader:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[8], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Trucker:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[5], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	            case CostumeController.CostumeAnim.Warrior:
	                Kadek = (GameObject)Instantiate(GM.AM.KADEK[10], new Vector3(0.0f, GM.DM.kadekLineY[3], zPos[3]), Quaternion.identity);
					boolLoadKadek = true;
				    break;
	        }        	
        }
        // Indonesia moves the character to x = -9.75, the start of the walk to -2.5. This runs on
        // every call, even when no new instance was made.
        if (GM.DM.map == DataManager.MapName.INDONESIA)
        {
            Kadek.transform.position = new Vector3(-9.75f, Kadek.transform.position.y, Kadek.transform.position.z);
        }
    }

    public void StepAnimKadekIndonesia()
    {
        switch (stepAnimKadek)
        {
            // Walk in: from x = -9.75 to -2.5 is 7.25 units, about 2.4 seconds for TheMan at 3
            // units per second and about 3.6 seconds for the others at 2.
            case 0:

                if (!boolRandom)
                {
	                if (GM.costume == CostumeController.CostumeAnim.TheMan)
	                {
	                    Kadek.GetComponent<Animator>().Play("KadekWalk");
	                    speedAnimTep = 3.0f;
	                } else
	                {
	                    boolRandom = true;
	                }
                } else {
                    // walkAnim is fixed at 2, so non-TheMan costumes always use KadekRunSlow at 2
                    // units per second.
                    walkAnim = 2;
                    switch (walkAnim)
                    {
                        case 0:
		                    Kadek.GetComponent<Animator>().Play("KadekDash");
		                    speedAnimTep = 4.0f;
		                    break;
                        case 1:
		                    Kadek.GetComponent<Animator>().Play("KadekRoll");
		                    speedAnimTep = 2.0f;
		                    break;
                        case 2:
		                    Kadek.GetComponent<Animator>().Play("KadekRunSlow");
		                    speedAnimTep = 2.0f;
		                    break;
                        case 3:
		                    Kadek.GetComponent<Animator>().Play("KadekRoll");
		                    speedAnimTep = 2.0f;
		                    break;
                    }
                }

                Kadek.transform.localPosition = Vector3.MoveTowards(Kadek.transform.localPosition, new Vector3(-2.5f, Kadek.transform.localPosition.y, Kadek.transform.localPosition.z), speedAnimTep * Time.deltaTime);

                // Exact equality works because MoveTowards returns the target itself once it is
                // within one step's distance.
                if (Kadek.transform.localPosition.x == -2.5f)
                {
                    stepAnimKadek = 1;

                    // TheMan pauses 0.3 seconds with a sound; other costumes get no pause and
                    // enter sub-step 2 on the next frame.
                    if (GM.costume == CostumeController.CostumeAnim.TheMan)
                    {
                        timerIdle = 0.3f;
                        GM.playSFX(customThing, GameManager.NameAudio.KADEKSIAH, false, 0.7f);	                	
                    } else
                    {
                    	timerIdle = 0.0f;
                    }
                    boolRandom = false;
                }
                break;

            case 1:
	            // Other costumes keep the speed of 2 from sub-step 0, so they still move right
	            // during this frame.
	            if (GM.costume == CostumeController.CostumeAnim.TheMan)
	            {
		            Kadek.GetComponent<Animator>().Play("KadekIdle");
		            speedAnimTep = 0.0f;
	            } else
	            {
	            }
                
                Kadek.transform.localPosition = Vector3.MoveTowards(Kadek.transform.localPosition, new Vector3(12.0f, Kadek.transform.localPosition.y, Kadek.transform.localPosition.z), speedAnimTep * Time.deltaTime);

                if (timerIdle > 0.0f)
	            {
	            	timerIdle -= Time.deltaTime;
	            } else 
	            {
		            stepAnimKadek = 2;
		            // The prop clone is destroyed as the fast run begins.
		            Destroy(customThing);
                }
                break;

            case 2:
                // Runs toward x = 12 at 5.5 units per second; Scenario step 2 ends the walk once x
                // reaches 11.
                Kadek.GetComponent<Animator>().Play("KadekRunFast");
                Kadek.transform.localPosition = Vector3.MoveTowards(Kadek.transform.localPosition, new Vector3(12.0f, Kadek.transform.localPosition.y, Kadek.transform.localPosition.z), 5.5f * Time.deltaTime);
                boolRandom = false;
                break;
        }
    }

    public void LoadVictim()
    {
        // Random.Range with ints excludes the maximum, so 5 to 9 victims are spawned.
        int victimCount = Random.Range(5, 10);

        for (int i = 0;i < victimCount;i++)
        {
            if (GM.DM.map == DataManager.MapName.INDONESIA)
            {
                // Indonesia uses lanes 2 to 4 and other maps 0 to 4, so kadekLineY and zPos need
                // at least five entries.
                posLoad = Random.Range(2, 5);
            } else {
                posLoad = Random.Range(0, 5);
            }
	        // x is 3 or 4 minus the loop index, so victims line up about one unit apart going
	        // left. For example, the ninth victim (i = 8) starts at -5 or -4.
	        GameObject victim = (GameObject)Instantiate(GM.AM.victim, new Vector3(Random.Range(3, 5) - i, GM.DM.kadekLineY[posLoad], zPos[posLoad]), Quaternion.identity);

	        // Index ranges per map, upper bound excluded: Indonesia 0–6, Arab 8–18, America 20–31,
	        // Brazil 33–43, Japan 45–55, Russia 57–61. Each must name an existing Animator state
	        // AnimVictimN.
	        switch(GM.DM.map)
	        {
	            case DataManager.MapName.INDONESIA:
	                victimIndex = Random.Range(0, 7);
	                break;

	            case DataManager.MapName.ARAB:
	            	victimIndex = Random.Range(8, 19);
	                break;

	            case DataManager.MapName.BRAZIL:
	            	victimIndex = Random.Range(33, 44);
	                break;

	            case DataManager.MapName.JAPAN:
	            	victimIndex = Random.Range(45, 56);
	                break;

	            case DataManager.MapName.AMERICA:
	            	victimIndex = Random.Range(20, 32);
	                break;

	            case DataManager.MapName.RUSSIA:
	            	victimIndex = Random.Range(57, 62);
	                break;
	        }

	        victim.GetComponent<Animator>().Play("AnimVictim" + victimIndex);
	        // MoveDestroy drifts each victim right at 3.5 units per second and destroys it at
	        // local x = 12.
	        victim.AddComponent<MoveDestroy>();
		}
	}

	/// <summary>
	/// A map matching no case in LoadVictim keeps the previous value, 0 at first.
	/// </summary>
	int victimIndex;

	/// <summary>
	/// Called every frame in step 3. The bars move toward YendPos at 3.5 units per second, and once
	/// bar 0 is within 0.01 of its target the loading screen is activated, again on each later
	/// frame.
	/// </summary>
	public void BlackScreenClose()
	{
        blackscreen[0].transform.localPosition = Vector3.MoveTowards(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YendPos[0], blackscreen[0].transform.localPosition.z), 3.5f * Time.deltaTime);
        blackscreen[1].transform.localPosition = Vector3.MoveTowards(blackscreen[1].transform.localPosition, new Vector3(blackscreen[1].transform.localPosition.x, YendPos[1], blackscreen[1].transform.localPosition.z), 3.5f * Time.deltaTime);

        if (Vector3.Distance(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YendPos[0], blackscreen[0].transform.localPosition.z)) <= 0.01f)
        {
            loadingScreen.SetActive(true);
        }
	}
	/// <summary>
	/// Snaps both bars straight to their YstartPos targets, without the sliding that step 0 does.
	/// </summary>
	public void BlackScreenOpen()
	{
        blackscreen[0].transform.localPosition = new Vector3(blackscreen[0].transform.localPosition.x, YstartPos[0], blackscreen[0].transform.localPosition.z);
        blackscreen[1].transform.localPosition = new Vector3(blackscreen[1].transform.localPosition.x, YstartPos[1], blackscreen[1].transform.localPosition.z);
	}
}

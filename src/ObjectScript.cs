/*
 * Drives one spawned victim or obstacle in a side-scrolling run against the player object named
 * KADEK. Init looks up the shared GameManager, ObjectController and BossController, adds the
 * helper components and, for victims, a hidden alert sprite; Update needs these, so Init must run
 * before the first frame, and Start does that itself only for objects named Rocket or Laser.
 * OnTriggerEnter2D either damages KADEK, by object name, when he runs into it, or marks the object
 * DIE when he slashes, dashes or rages through it. Update then turns DIE into effects, kill
 * counters, missions, combo and score, and removes obstacles that fall behind or off screen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One instance per spawned object; the counters, mission data and combo state it updates live in
/// GM.DM and KadekController and are shared by every instance.
/// </summary>
public class ObjectScript : MonoBehaviour {
	/// <summary>
	/// Set to zero when a victim dies; nothing else in this class reads it.
	/// </summary>
	public float moveSpeed;
	public StateVictim state;
	/// <summary>
	/// Lane of this object; a run-in only hurts KADEK when it equals his currentLine. Start sets -1
	/// for Rocket and Laser.
	/// </summary>
	public int currentLine;
	/// <summary>
	/// Victim selects the victim branch of Update; every other value takes the obstacle branch.
	/// </summary>
	public ObjectController.ObjectType tipe;

	// Register
	private GameManager GM;
	/// <summary>
	/// OC and BC are both components of the same "Controller" object, and both are found in Init.
	/// </summary>
	private ObjectController OC;
	private BossController BC;

	// Attribute
	private GameObject alert;
	/// <summary>
	/// For victims, selects the slice sprite in victimSlashList, is recorded in listVictim and is
	/// matched against idx_mission on death.
	/// </summary>
	public int index;
	public float startPosx;

	/// <summary>
	/// Pool of the 11 bloodRage indices 0..10 that CreateGoreEffect draws from without replacement.
	/// </summary>
	private List<int> idBlood;

	/// <summary>
	/// SPAWN is given RUN's value, so it is the same state: a new object counts as running, and any
	/// test against RUN also matches SPAWN.
	/// </summary>
	public enum StateVictim { RUN, ESCAPE, DIE, INTARGET, SPAWN = RUN};
	// Use this for initialization
	void Start () {
		// These two are placed directly rather than spawned through Init by other code, so they
		// initialise themselves as obstacles; lane -1 keeps them apart from KADEK's lane.
		if((this.name == "Rocket")||(this.name == "Laser")){
			Init(ObjectController.ObjectType.Obstacle);
			currentLine = -1;
		}
	}

	// Init variable
	public void Init (ObjectController.ObjectType objectType = ObjectController.ObjectType.Victim) {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();

		var controller = GameObject.Find ("Controller");
		OC = controller.GetComponent<ObjectController>();
		BC = controller.GetComponent<BossController>();

		state = StateVictim.RUN;

		tipe = objectType;

		// if has no component yet
		if(gameObject.GetComponent<FadeSprite>() == null){
			gameObject.AddComponent<FadeSprite>();
			gameObject.AddComponent<TextureDivider>();
		}

		// Rebuilt on every Init, so each object starts with all 11 gore variants available.
		idBlood = new List<int>();
		for(int i = 0; i < 11; i++){
			idBlood.Add(i);
		}

		// Register alert
		if(tipe == ObjectController.ObjectType.Victim && gameObject.transform.FindChild("AlertVictim") == null){
			alert = new GameObject();
			alert.AddComponent<SpriteRenderer>();
			alert.GetComponent<SpriteRenderer>().sprite = GM.AM.alert[1];
			alert.name = "AlertVictim";
			alert.transform.localScale = new Vector3(6, 6, 1);
			// Starts hidden; Update turns it on and off every frame from KADEK's distance.
			alert.SetActive(false);

			alert.transform.SetParent(gameObject.transform);
		}
	}

	/// <summary>
	/// Attaches a blood prefab to this object at a fixed local offset, so it moves with the corpse;
	/// nothing is spawned while blood is muted.
	/// </summary>
	void CreateBlood(){
		if(!GM.muteBlood){
				GameObject blood = Instantiate (GM.AM.blood, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				blood.transform.parent = gameObject.transform;
				blood.transform.localPosition = new Vector3(-0.03f, 0.13f, -1);
		}
	}

	/// <summary>
	/// During rage, shows a full-screen gore overlay on the camera at most once per combo step.
	/// Callers run it before they raise comboCount, so it compares the count from before this kill.
	/// </summary>
	void CreateGoreEffect(){
		if(!GM.muteBlood){
			if(OC.KADEK.GetComponent<KadekController>().onRage){
				int extraCombo = 0;
				// Rage level 1 needs one extra combo step. Example: countKillRage 4 and comboCount
				// 5 passes at other levels (5 > 4) but not at level 1 (5 > 5 fails).
				if(OC.KADEK.GetComponent<KadekController>().rageLevel == 1){
					extraCombo = 1;
				}

				if(OC.KADEK.GetComponent<KadekController>().comboCount > OC.KADEK.GetComponent<KadekController>().countKillRage + extraCombo){
					// Drawing without replacement means all 11 overlays appear once before any
					// repeats; the pool refills as soon as it empties.
					int id = Random.Range(0, idBlood.Count);
					GameObject blood = Instantiate (GM.AM.bloodRage[idBlood[id]], new Vector3(0,0,0), Quaternion.identity) as GameObject;
					blood.transform.parent = GameObject.Find("Main Camera").transform;
					blood.transform.localPosition = new Vector3(0, 0, 6);
					
					idBlood.RemoveAt(id);
					if(idBlood.Count == 0){
						for(int i = 0; i < 11; i++){
							idBlood.Add(i);
						}
					}

					// Recording the current combo stops a second overlay until the combo passes
					// this value again.
					OC.KADEK.GetComponent<KadekController>().countKillRage = OC.KADEK.GetComponent<KadekController>().comboCount;
				}
			}
		}
	}	


	// Update is called once per frame
	void Update () {
		// Nothing moves, dies or despawns while the game is paused.
		if(!GM.pauseGame){
		if(tipe == ObjectController.ObjectType.Victim){
			// The alert shows once the victim is within xVictimAlert of KADEK, measured from
			// KADEK's position minus his starting x.
			if(transform.position.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimAlert){
				alert.SetActive(true);
				alert.transform.position = new Vector3(transform.localPosition.x, transform.localPosition.y + 1.8f, -6);
			}else{
				alert.SetActive(false);
			}

			// Runs after the distance test, so the alert is always hidden once the victim leaves
			// RUN, even when in range.
			if(state != StateVictim.RUN){
				alert.SetActive(false);
			}

			if(state == StateVictim.DIE){
				// Setting alpha to 0 below makes this block run only once per death; only objects
				// named exactly "Victim" take it, and other victim objects go to SlashObstacle
				// instead.
				if(GetComponent<SpriteRenderer>().color.a > 0 && name == "Victim"){
					moveSpeed = 0;
					GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
					// Hands the slice sprite for this victim's index to TextureDivider with a
					// random 0 or 1, since Random.Range with ints excludes the upper bound.
					GetComponent<TextureDivider>().Init(GM.AM.victimSlashList[index], gameObject, Random.Range(0, 2), GM.DM.speedFade);

					CreateBlood();

					CreateGoreEffect();

					// Counters are updated in GM.DM; the mission progress below is saved through
					// DKillSave, while the victim total is only incremented here.
					GM.DM.listVictim.Add(index);
					GM.DM.count_victim++;
					// Only the highest tier reached is requested on each kill. Example: at count
					// 120 the 100-victims achievement is requested, not the 50 or first-blood
					// ones.
					if(GM.DM.count_victim >= 1000000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_1000000_victims);
					}else if(GM.DM.count_victim >= 500000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_500000_victims);
					}else if(GM.DM.count_victim >= 100000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_100000_victims);
					}else if(GM.DM.count_victim >= 50000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_50000_victims);
					}else if(GM.DM.count_victim >= 10000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_10000_victims);
					}else if(GM.DM.count_victim >= 5000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_5000_victims);
					}else if(GM.DM.count_victim >= 1000){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_1000_victims);
					}else if(GM.DM.count_victim >= 500){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_500_victims);
					}else if(GM.DM.count_victim >= 300){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_300_victims);
					}else if(GM.DM.count_victim >= 100){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_100_victims);
					}else if(GM.DM.count_victim >= 50){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_50_victims);
					}else if(GM.DM.count_victim >= 1){
						GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_blood);
					}

					// Only the first mission slot whose target equals this victim's index is
					// credited, and progress is saved right away.
					for(int i = 0 ; i < GM.DM.count_mission.Length; i++){
						if(GM.DM.idx_mission[i] == index){
							GM.DM.count_mission[i]++;
							GM.DKillSave();
							break;
						}
					}
					// The daily set is complete when every slot has at least 5 kills; with no
					// slots the test stays true. mis_complete makes ShowDailyKill fire once.
					bool idComplete = true;
					for(int i = 0 ; i < GM.DM.count_mission.Length; i++){
						if(GM.DM.count_mission[i] < 5){
							idComplete = false;
							break;
						}
					}
					if(idComplete && !GM.DM.mis_complete){
						GM.DM.mis_complete = true;
						GM.DKillSave();
						OC.KADEK.GetComponent<KadekController>().ShowDailyKill();
					}

					// The first kill of a combo only sets the flag; comboCount rises from the
					// second kill on, and the counter is shown from 2 upwards.
					if(OC.KADEK.GetComponent<KadekController>().combo){
						OC.KADEK.GetComponent<KadekController>().comboCount++;
					}else{
						OC.KADEK.GetComponent<KadekController>().combo = true;
					}
					if(OC.KADEK.GetComponent<KadekController>().comboCount > 1){
						OC.SC.ShowComboCount(OC.KADEK.GetComponent<KadekController>().comboCount);
					}
					// Score multiplier by combo: below 15 gives ×1, 15 to 49 gives ×2, 50 and
					// above gives ×3. Example: comboCount 20 adds scoreVictim × 2. The last test
					// is always true when reached.
					if(OC.KADEK.GetComponent<KadekController>().comboCount < 15){
						OC.SC.addScore(GM.DM.scoreVictim);
					}else if(OC.KADEK.GetComponent<KadekController>().comboCount < 50){
						OC.SC.addScore(GM.DM.scoreVictim * 2);
					}else if(OC.KADEK.GetComponent<KadekController>().comboCount >= 50){
						OC.SC.addScore(GM.DM.scoreVictim * 3);
					}

					if(OC.KADEK.GetComponent<KadekController>().onRage){
						OC.KADEK.GetComponent<KadekController>().CreateBlitzEffect();
					}
				}else if(GetComponent<SpriteRenderer>().color.a > 0 && !GetComponent<TextureDivider>().inited){
					SlashObstacle();
				}
			}
		}else{
			// Obstacles are removed when they are more than 5 units behind KADEK's start-relative
			// position, or at or beyond 10 units above or below the origin.
			if(transform.position.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x - 5.0f || (transform.position.y >= 10 || transform.position.y <= -10)){
				if(GameObject.Find ("Controller").GetComponent<LoadSystemsObject>().obstacleList != null){
					int count = GameObject.Find ("Controller").GetComponent<LoadSystemsObject>().obstacleList.Count;
					if(count > 0){
						// The list is changed inside the loop, so the loop stops right after the
						// removal and never uses the old count again.
						for(int i = 0; i < count; i++){
							if(GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList[i].gameObject == gameObject){
								GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Remove(gameObject);
								if(GameObject.Find("Controller").GetComponent<ObjectController>().objectInCommand.Contains(gameObject)){
									GameObject.Find("Controller").GetComponent<ObjectController>().objectInCommand.Remove(gameObject);
								}
								break;
							}
						}
					}
				}
				// Bike is only taken out of the lists and stays in the scene; bullets are
				// deactivated rather than destroyed; everything else is destroyed.
				if(name != "Bike" && name != "Bullet" && name != "BulletSG"){
					Destroy(transform.gameObject);
				}else if(name == "Bullet" || name == "BulletSG"){
					gameObject.SetActive(false);
				}
			}
			// A dead obstacle is sliced once; SlashObstacle hides the sprite for most names, and
			// that stops later frames from repeating it.
			if(state == StateVictim.DIE){
				if(GetComponent<SpriteRenderer>().color.a > 0 && !GetComponent<TextureDivider>().inited){
					SlashObstacle();
				}
			}
		}
		}
	}

	/// <summary>
	/// Applies the death of a non-"Victim" object: combo and score for police and the boss soldier,
	/// a map-specific or own-texture slice, counters, and rage feedback, all chosen by the object's
	/// name.
	/// </summary>
	void SlashObstacle(){
		// Police count as kills like victims, with blood, gore overlay, combo and the same score
		// tiers; the increment here happens before the counter is shown, so the shown value is
		// never 1.
		if(name == "Police1(Clone)" || name == "Police2(Clone)" || name == "Police3(Clone)" || name == "Police4(Clone)"){
			CreateBlood();
			CreateGoreEffect();

			if(OC.KADEK.GetComponent<KadekController>().combo){
				OC.KADEK.GetComponent<KadekController>().comboCount += 1;
				if(OC.KADEK.GetComponent<KadekController>().comboCount > 1){
					OC.SC.ShowComboCount(OC.KADEK.GetComponent<KadekController>().comboCount);
				}
			}else{
				OC.KADEK.GetComponent<KadekController>().combo = true;
			}
			if(OC.KADEK.GetComponent<KadekController>().comboCount < 15){
				OC.SC.addScore(GM.DM.scoreVictim);
			}else if(OC.KADEK.GetComponent<KadekController>().comboCount < 50){
				OC.SC.addScore(GM.DM.scoreVictim * 2);
			}else if(OC.KADEK.GetComponent<KadekController>().comboCount >= 50){
				OC.SC.addScore(GM.DM.scoreVictim * 3);
			}
		}
		// The boss soldier gets combo and score but no blood, and always uses one fixed entry of
		// victimSlashList as its slice sprite.
		if(name == "BossSoldier"){
			if(OC.KADEK.GetComponent<KadekController>().combo){
				OC.KADEK.GetComponent<KadekController>().comboCount += 1;
				if(OC.KADEK.GetComponent<KadekController>().comboCount > 1){
					OC.SC.ShowComboCount(OC.KADEK.GetComponent<KadekController>().comboCount);
				}
			}else{
				OC.KADEK.GetComponent<KadekController>().combo = true;
			}
			if(OC.KADEK.GetComponent<KadekController>().comboCount < 15){
				OC.SC.addScore(GM.DM.scoreVictim);
			}else if(OC.KADEK.GetComponent<KadekController>().comboCount < 50){
				OC.SC.addScore(GM.DM.scoreVictim * 2);
			}else if(OC.KADEK.GetComponent<KadekController>().comboCount >= 50){
				OC.SC.addScore(GM.DM.scoreVictim * 3);
			}
			GetComponent<TextureDivider>().Init(GM.AM.victimSlashList[63], gameObject, Random.Range(0, 2), GM.DM.speedFade);
		}

		if(name == "Cone(Clone)"){
			GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[0], gameObject, Random.Range(0, 2), GM.DM.speedFade);
			
			// The achievement request repeats on every cone sliced once the count reaches 10;
			// barrels below work the same way.
			GM.DM.count_cone++;
			if(GM.DM.count_cone >= 10){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_10_cones);
			}
		}else if(name == "Barrel(Clone)"){
			GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[1], gameObject, Random.Range(0, 2), GM.DM.speedFade);
			
			GM.DM.count_barrel++;
			if(GM.DM.count_barrel >= 10){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_10_barrels);
			}
		}else if(name == "Police1(Clone)"){
			// Each map has its own slice list, and police slot N uses entry N+1 of it. A map
			// outside these six skips the slice but still records the police type.
			switch(GM.DM.map){
				case DataManager.MapName.INDONESIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.BRAZIL:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList4[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.AMERICA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList3[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.ARAB:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList2[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.JAPAN:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList5[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.RUSSIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList6[2], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
			}
			// listPolice records which police type (1 to 4) was killed.
			GM.DM.listPolice.Add(1);
		}else if(name == "Police2(Clone)"){
			switch(GM.DM.map){
				case DataManager.MapName.INDONESIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.BRAZIL:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList4[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.AMERICA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList3[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.ARAB:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList2[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.JAPAN:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList5[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.RUSSIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList6[3], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
			}
			GM.DM.listPolice.Add(2);
		}else if(name == "Police3(Clone)"){
			switch(GM.DM.map){
				case DataManager.MapName.INDONESIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.BRAZIL:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList4[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.AMERICA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList3[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.ARAB:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList2[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.JAPAN:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList5[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.RUSSIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList6[4], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
			}
			GM.DM.listPolice.Add(3);
		}else if(name == "Police4(Clone)"){
			switch(GM.DM.map){
				case DataManager.MapName.INDONESIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.BRAZIL:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList4[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.AMERICA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList3[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.ARAB:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList2[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.JAPAN:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList5[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
				case DataManager.MapName.RUSSIA:
					GetComponent<TextureDivider>().Init(GM.AM.obsSlashList6[5], gameObject, Random.Range(0, 2), GM.DM.speedFade);
					break;
			}
			GM.DM.listPolice.Add(4);
		}else if(name == "Bullet" || name == "BulletSG" || name == "Grenade"){
			// Projectiles have no prepared slice sprite, so their current sprite's texture is
			// split; the Animator is stopped so the split stays as is.
			GetComponent<TextureDivider>().Init(gameObject.GetComponent<SpriteRenderer>().sprite.texture, gameObject, Random.Range(0, 2), GM.DM.speedFade);
			if(GetComponent<Animator>() != null){
				GetComponent<Animator>().enabled = false;
			}
		}else if(name == "SpikedWire(Clone)"){
			GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[7], gameObject, Random.Range(0, 2), GM.DM.speedFade);
		}else if(name == "StreetBlockade(Clone)"){
				GetComponent<TextureDivider>().Init(GM.AM.obsSlashList[8], gameObject, Random.Range(0, 2), GM.DM.speedFade);
		}else if(name == "GrenadeRG"){
			// The grenade launcher is not sliced: its cannon child and sprite are hidden and an
			// explosion is added in their place.
			gameObject.transform.Find("Cannon").gameObject.SetActive(false);
			GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			gameObject.AddComponent<Explosion>().Init(transform.position, true, false);
		}

		// For all but these projectile and vehicle names the sprite is hidden once the slice
		// starts; RocketSoldier also loses its smoke child.
		if(name != "Rocket" && name != "Bike" && name != "RocketAndroid" && name != "Laser" && name != "Nuclear" && name != "Sharpnel"){
			if(GetComponent<SpriteRenderer>().color.a > 0){
				GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
				if(name == "RocketSoldier"){
					gameObject.transform.Find("Smoke").gameObject.SetActive(false);
				}
			}
		}
		// The rage flash is shown for every slashed object except the same excluded names.
		if(OC.KADEK.GetComponent<KadekController>().onRage){
			if(name != "Rocket" && name != "Bike" && name != "RocketAndroid" && name != "Laser" && name != "Nuclear" && name != "Sharpnel"){
				OC.KADEK.GetComponent<KadekController>().CreateBlitzEffect();
			}
		}

		// At rage level 1, static road obstacles play their own hack sound.
		if(OC.KADEK.GetComponent<KadekController>().onRage && OC.KADEK.GetComponent<KadekController>().rageLevel == 1){
			if(name == "StreetBlockade(Clone)" || name == "SpikedWire(Clone)" || name == "Barrel(Clone)" || name == "Cone(Clone)"){
				GM.playSFX(gameObject, GameManager.NameAudio.RageLvl1Hack, false, 0.7f);
			}
		}
	}

	// Colision Detection
	void OnTriggerEnter2D(Collider2D col){
		// While invincible, KADEK takes no damage, but the attack check at the end still runs.
		if(!GM.DM.invicible){
			if(col.name == "KADEK"){
				// A dead object can no longer hurt KADEK.
				if(state != StateVictim.DIE)
				{
					// The laser skips the lane, hop and state checks below: any running or
					// stumbling KADEK is hit unless the boss flagged the shot as missed.
					if(name == "Laser" && !BC.laserMiss){
						if(col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Run ||
						   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunSlow ||
						   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunFast ||
						   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Stumble)
						{
							col.gameObject.GetComponent<KadekController>().combo = false;
							col.gameObject.GetComponent<KadekController>().comboCount = 0;
							col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
							OC.SetAlertKadek(false);
							col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet + 5);
							// Every hit drains a multiple of the rage gain and clamps at zero.
							// Example: kadekRageIncPoint 2 drains 10, so ragePoint 6 becomes -4
							// and is then set to 0.
							col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
							if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
								col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
							}
							col.gameObject.GetComponent<KadekController>().UpdateRageBar();

							if(BC.bossLoaded){
								BC.ShootBossHit(); //shake
							}
						}
					}
					// Run-in damage needs KADEK on the ground in a running or stumbling animation,
					// in the same lane, not dodging, and this object still in RUN. Moving the
					// object out of RUN afterwards keeps one object from hitting twice.
					if(col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Run ||
					   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunSlow ||
					   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.RunFast ||
					   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Stumble)
					{
						if(!col.gameObject.GetComponent<Parabolic>().hopping && currentLine == col.GetComponent<KadekController>().currentLine && state == StateVictim.RUN && col.gameObject.GetComponent<KadekController>().stateKadek != KadekController.KadekState.DODGE){
							if(name == "Cone(Clone)")
							{
								// A cone cuts world speed to an eighth (8 becomes 1), makes KADEK
								// stumble and fades the cone out.
								OC.globalSpeed = OC.globalSpeed/8;
								col.gameObject.GetComponent<Stumble>().Init();
								gameObject.GetComponent<FadeSprite>().Init(GM.DM.speedFade);
								state = StateVictim.ESCAPE;

								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageCollisionObstacle);
								GM.playSFX(gameObject, GameManager.NameAudio.HitCone, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
							}else if(name == "Barrel(Clone)" || name == "Police4(Clone)" || name == "StreetBlockade(Clone)" || name == "SpikedWire(Clone)"){
								OC.globalSpeed = 0;
								col.gameObject.GetComponent<Bang>().Init();
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageCollisionObstacle);
								GM.playSFX(gameObject, GameManager.NameAudio.HitDrum, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();

								gameObject.GetComponent<FadeSprite>().Init(GM.DM.speedFade);
								gameObject.GetComponent<BoxCollider2D>().enabled = false;
								state = StateVictim.ESCAPE;
							}else if(name == "Police1(Clone)" || name == "Police2(Clone)" || name == "Police3(Clone)")
							{
								OC.globalSpeed = OC.globalSpeed/8;
								col.gameObject.GetComponent<Stumble>().Init();
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								state = StateVictim.ESCAPE;

								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageCollisionObstacle);
								GM.playSFX(gameObject, GameManager.NameAudio.HitCone, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
							}else if(name == "Bullet" || name == "BulletSG" || name == "Grenade"){
								// Projectiles do nothing while KADEK is in BANG and then stay in
								// RUN, so they can still hit him on a later contact.
								if(col.GetComponent<KadekController>().stateKadek != KadekController.KadekState.BANG){
									col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
									OC.SetAlertKadek(false);
									col.gameObject.GetComponent<KadekController>().combo = false;
									col.gameObject.GetComponent<KadekController>().comboCount = 0;
									if(BC.bossLoaded){
										BC.ShootBossHit(); //shake

										// Only in a boss fight does a grenade also throw KADEK
										// into the HIT state and start his Parabolic arc.
										if(name == "Grenade"){
											col.gameObject.GetComponent<KadekController>().stateKadek = KadekController.KadekState.HIT;
											col.gameObject.GetComponent<Parabolic>().Init();
										}
									}

									if(GetComponent<Animator>() != null){
										GetComponent<Animator>().enabled = false;
									}

									if(name == "Grenade"){
										col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet + 5);
									}else{
										col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet);
									}
									col.gameObject.GetComponent<KadekController>().ragePoint -= GM.DM.kadekRageIncPoint * 5;
									if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
										col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
									}
									col.gameObject.GetComponent<KadekController>().UpdateRageBar();


									// Bullets vanish on impact; a grenade stays active and only
									// changes state.
									if(name == "Bullet" || name == "BulletSG"){
										GM.playSFX (gameObject, GameManager.NameAudio.HitBullet, false, 0.7f);
										gameObject.SetActive(false);
									}

									state = StateVictim.ESCAPE;
								}
							}else if(name == "Landmine(Clone)")
							{
								// A landmine stops the world, throws KADEK with Parabolic.Init(3),
								// explodes and goes straight to DIE, which makes Update slice it.
								OC.globalSpeed = 0;
								col.gameObject.GetComponent<Parabolic>().Init(3);
								col.gameObject.GetComponent<KadekController>().stateKadek = KadekController.KadekState.HIT;
								state = StateVictim.DIE;
								GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
								gameObject.AddComponent<Explosion>().Init(transform.position, true, false);
								GM.playSFX (gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageExplosion);
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
							}else if(name == "Rocket" || name == "RocketAndroid")
							{
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet + 5);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GM.DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();

								state = StateVictim.ESCAPE;
							}else if(name == "RocketSoldier"){
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet + 5);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GM.DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();

								// The explosion is placed just behind and below KADEK rather than
								// at the rocket, and the rocket sprite and smoke are hidden.
								gameObject.AddComponent<Explosion>().Init(new Vector3(col.gameObject.transform.position.x- 0.4f, col.gameObject.transform.position.y- 0.2f,gameObject.transform.position.z), true, false);
								
								gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
								gameObject.transform.Find("Smoke").gameObject.SetActive(false);
								state = StateVictim.ESCAPE;
							}else if(name == "Bike")
							{
								// Stumble is only restarted when none is already in progress.
								if(!col.gameObject.GetComponent<Stumble>().boolChecking){
									col.gameObject.GetComponent<Stumble>().Init();
								}
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);

								col.gameObject.GetComponent<KadekController>().combo = false;
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageCollisionObstacle);
								GM.playSFX(gameObject, GameManager.NameAudio.HitCone, false, 0.7f);
								// Bike drains twice the usual rage, 10 times the gain instead of
								// 5, and keeps its RUN state, so it can hit again on a later
								// contact.
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 10;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
							}else if(name == "GrenadeRG"){
								col.gameObject.GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<KadekController>().comboCount = 0;
								GM.playSFX (gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
								// The screen shake is requested here even outside the boss-loaded
								// check the other projectiles use.
								BC.ShootBossHit(); //shake

								col.gameObject.GetComponent<KadekController>().stateKadek = KadekController.KadekState.HIT;
								col.gameObject.GetComponent<Parabolic>().Init();

								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageBullet + 5);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GM.DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
								
								// Going to DIE means Update later sends the launcher through
								// SlashObstacle as well.
								state = StateVictim.DIE;
								
								gameObject.transform.Find("Cannon").gameObject.SetActive(false);
								gameObject.AddComponent<Explosion>().Init(transform.position, true, false);
							}else if(name == "Nuclear")
							{
								// Nuclear and Sharpnel use a shorter 0.2 blink and explosion-based
								// damage, +15 and -5 in turn, and become DIE so they cannot hit
								// again.
								col.gameObject.GetComponent<BlinkingObject>().Init(0.2f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<KadekController>().comboCount = 0;
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageExplosion + 15);
								GM.playSFX (gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
								state = StateVictim.DIE;
							}else if(name == "Sharpnel"){
								col.gameObject.GetComponent<BlinkingObject>().Init(0.2f, 0.05f, true);
								OC.SetAlertKadek(false);
								col.gameObject.GetComponent<KadekController>().combo = false;
								col.gameObject.GetComponent<KadekController>().comboCount = 0;
								col.gameObject.GetComponent<KadekController>().KadekHit(GM.DM.damageExplosion - 5);
								GM.playSFX (gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
								col.gameObject.GetComponent<KadekController>().ragePoint -= GameObject.Find ("GameManager").GetComponent<GameManager>().DM.kadekRageIncPoint * 5;
								if(col.gameObject.GetComponent<KadekController>().ragePoint <= 0.0f){
									col.gameObject.GetComponent<KadekController>().ragePoint = 0.0f;
								}
								col.gameObject.GetComponent<KadekController>().UpdateRageBar();
								state = StateVictim.DIE;
							}
						}
					}
				}
			}
		}
		// Runs after the damage block and ignores invincibility; an attack animation marks the
		// object dead, and Update turns that into a kill on its next frame. The two blocks use
		// different animations, so one contact cannot both hurt KADEK and kill the object.
		if(col.name == "KADEK"){
			if(col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Slash || 
			   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Dash || 
			   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Rage1 || 
			   col.gameObject.GetComponent<KadekController>().anim == KadekController.KadekAnimationName.Rage2)
			{
				state = ObjectScript.StateVictim.DIE;
			}
		}
	}
}

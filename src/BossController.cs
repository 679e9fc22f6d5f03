using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The boss at the end of each stage (ObjectController adds it to "Controller" and calls Init when
/// the stage's victims are done). The map's boss comes in from the right, waits in a lane open to
/// slashes while it shoots along that lane, attacks on its timer with the weapons it carries
/// (children of the boss named after them), then moves to the hero's lane. At no health it blows
/// up; the shake that follows clears bossLoaded, the street moves on, and after the map's last
/// stage the hero leaves it (ENDSTAGE).
/// </summary>
public class BossController : MonoBehaviour {
	public GameObject Boss;
	public bool bossLoaded;
	public bool bossTargeted;
	public bool loadFinish;
	public bool finishedRage;
	public bool laserMiss;
	public float health;
	public int bossLevel;
	public int currentLine;
	// The boss's step: 1 moving to its lane, 2 attacking, 3 waiting for the attack timer.
	public int SVB;
	public float countTimerAtk;
	public float timerDoAttack;

	private GameManager GM;
	private ObjectController OC;
	private LoadSystemsObject LS;
	private KadekController KC;
	private float timerShoot;
	private float countTimerShoot;
	private GameObject laser;
	// Weapons with no script of their own: the boss drives them down their lane.
	private List<GameObject> weapons = new List<GameObject>();

	// The stage music of each map, in MapName order, back once the boss is beaten.
	private GameManager.NameMusic[] stageMusic = { GameManager.NameMusic.Ingame1, GameManager.NameMusic.Ingame2, GameManager.NameMusic.Ingame3,
		GameManager.NameMusic.Ingame4, GameManager.NameMusic.Ingame5, GameManager.NameMusic.Ingame6 };

	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		OC = GetComponent<ObjectController>();
		LS = GetComponent<LoadSystemsObject>();
	}

	/// <summary>
	/// Loads the map's boss for the stage: its health and timers from DM.boss[map] at stage - 1, its
	/// look and the face on the warning from the stage too. The fifth JAPAN boss is the android.
	/// </summary>
	public void Init (GameObject kadek, int stage) {
		KC = kadek.GetComponent<KadekController>();
		bossLevel = stage;
		health = GM.DM.boss[(int)GM.DM.map].bossHealth[stage - 1];
		timerDoAttack = GM.DM.boss[(int)GM.DM.map].bossAtkTimer[stage - 1];
		timerShoot = GM.DM.boss[(int)GM.DM.map].bossShootTimer[stage - 1];
		countTimerAtk = 0f;
		countTimerShoot = 0f;

		GameObject prefab = null;
		Sprite[] looks = null;
		Sprite[] faces = null;
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			prefab = GM.AM.BossLv1;
			looks = GM.AM.bossLvl1;
			faces = GM.AM.BossLv1Face;
			break;
		case DataManager.MapName.ARAB:
			prefab = GM.AM.BossLv2;
			looks = GM.AM.bossLvl2;
			faces = GM.AM.BossLv2Face;
			break;
		case DataManager.MapName.AMERICA:
			prefab = GM.AM.BossLv3;
			looks = GM.AM.bossLvl3;
			faces = GM.AM.BossLv3Face;
			break;
		case DataManager.MapName.BRAZIL:
			prefab = GM.AM.BossLv4;
			looks = GM.AM.bossLvl4;
			faces = GM.AM.BossLv4Face;
			break;
		case DataManager.MapName.JAPAN:
			if(stage == 5){
				prefab = GM.AM.BossLv5Alt;
			}else{
				prefab = GM.AM.BossLv5;
			}
			looks = GM.AM.bossLvl5;
			faces = GM.AM.BossLv5Face;
			break;
		case DataManager.MapName.RUSSIA:
			prefab = GM.AM.BossLv6;
			looks = GM.AM.bossLvl6;
			faces = GM.AM.BossLv6Face;
			break;
		}

		currentLine = 2;
		Boss = Instantiate(prefab, new Vector3(KC.transform.position.x + 16f, GM.DM.bossLineY[currentLine], GM.DM.zCharacter - currentLine), Quaternion.identity) as GameObject;
		Boss.name = "Boss";
		Boss.GetComponent<SpriteRenderer>().sprite = looks[stage - 1];

		GameObject alert = Instantiate(GM.AM.bossAlert, Vector3.zero, Quaternion.identity) as GameObject;
		alert.transform.parent = GameObject.Find("Main Camera").transform;
		alert.transform.localPosition = new Vector3(0f, 0f, 0.5f);
		alert.transform.Find("Face").GetComponent<SpriteRenderer>().sprite = faces[stage - 1];
		Destroy(alert, 2f);
		GM.playSFX(Boss, GameManager.NameAudio.WARNING);

		loadFinish = false;
		bossTargeted = false;
		finishedRage = false;
		laserMiss = false;
		SVB = 3;
		bossLoaded = true;
	}

	void Update () {
		if(KC == null || GM.pauseGame){
			return;
		}
		MoveWeapons();
		// The laser is put away once its target has swept the lane.
		if(laser != null && !laser.GetComponent<LaserControl>().isShowingLaser){
			Destroy(laser);
		}
		if(Boss == null){
			return;
		}
		if(health > 0){
			Fight();
		}else if(bossLoaded){
			// The boss blows up under a shake; ObjectController clears bossLoaded when it ends.
			if(!OC.shake){
				OC.InitShake(1f, -0.3f, 0.3f, 1.5f);
			}
		}else if(bossLevel < GM.DM.boss[(int)GM.DM.map].bossHealth.Length){
			EndFight();
		}else if(KC.stateKadek == KadekController.KadekState.IDLE || KC.stateKadek == KadekController.KadekState.RAGE){
			// The map's last boss: once the hero is back on its feet it walks to the stage clear.
			EndFight();
			KC.transPos = new Vector3(KC.transform.position.x + 3f, GM.DM.kadekLineY[2], GM.DM.zCharacter);
			KC.stateKadek = KadekController.KadekState.ENDSTAGE;
		}
	}

	void Fight () {
		// The boss keeps 8 ahead of the hero, in its lane.
		Vector3 spot = new Vector3(KC.transform.position.x + 8f, GM.DM.bossLineY[currentLine], GM.DM.zCharacter - currentLine);
		Boss.transform.position = Vector3.MoveTowards(Boss.transform.position, spot, GM.DM.bossMoveSpeed * Time.deltaTime);
		if(!loadFinish){
			if(Vector3.Distance(Boss.transform.position, spot) <= 0.1f){
				loadFinish = true;
			}
			return;
		}
		switch(SVB){
		case 1:
			if(Mathf.Abs(Boss.transform.position.y - spot.y) <= 0.05f){
				SVB = 3;
			}
			break;
		case 2:
			Attack();
			currentLine = KC.currentLine;
			SVB = 1;
			break;
		default:
			// Open to slashes while in its place; a cut throws it back out of reach for a moment.
			bossTargeted = Vector3.Distance(Boss.transform.position, spot) <= 0.1f;
			countTimerShoot += Time.deltaTime;
			if(countTimerShoot >= timerShoot){
				countTimerShoot = 0f;
				Shoot();
			}
			// The hero's rage holds the attack back; StopRage sets it off at once.
			if(!KC.onRage){
				countTimerAtk += Time.deltaTime;
			}
			if(countTimerAtk >= timerDoAttack){
				countTimerAtk = 0f;
				bossTargeted = false;
				SVB = 2;
			}
			break;
		}
	}

	/// <summary>
	/// The map's attack, at the hero's lane: soldiers, grenades, rockets, bikes, the laser or the
	/// android's rockets, and the rocket rain or the nuclear bomb with its shrapnel.
	/// </summary>
	void Attack () {
		int line = KC.currentLine;
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			for(int i = 0; i < 3; i++){
				GameObject soldier = Fire("BossSoldier", Random.Range(0, 5), ObjectController.ObjectType.Victim);
				soldier.GetComponent<SpriteRenderer>().sprite = GM.AM.sprSoldier[(int)GM.DM.map];
				soldier.GetComponent<ObjectScript>().moveSpeed = GM.DM.speedVictim;
				soldier.GetComponent<ObjectScript>().startPosx = soldier.transform.position.x;
				LS.victimList.Add(soldier);
			}
			break;
		case DataManager.MapName.ARAB:
			if(Random.Range(0, 2) == 0){
				Boss.GetComponent<ThrowMultiGrenade>().Init(KC.gameObject, -1f, 1f, Boss);
			}else{
				weapons.Add(Fire("GrenadeRG", line));
				GM.playSFX(Boss, GameManager.NameAudio.RunningGrenade);
			}
			break;
		case DataManager.MapName.AMERICA:
			if(Random.Range(0, 2) == 0){
				Fire("Rocket", line).GetComponent<RocketLauncher>().Init(bossRocket: true);
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
			}else{
				weapons.Add(Fire("RocketSoldier", line));
				GM.playSFX(Boss, GameManager.NameAudio.Jetpack);
			}
			break;
		case DataManager.MapName.BRAZIL:
			weapons.Add(Fire("Bike", line));
			weapons.Add(Fire("Bike", Random.Range(0, 5)));
			GM.playSFX(Boss, GameManager.NameAudio.Motor);
			break;
		case DataManager.MapName.JAPAN:
			if(bossLevel == 5){
				Fire("RocketAndroid", line).GetComponent<RocketLauncher>().Init(bossRocket: true);
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
			}else{
				// The beam hangs from 3 up; its target sweeps the hero's lane (LaserControl).
				laser = Instantiate(Boss.transform.Find("LaserPoint").gameObject, new Vector3(Boss.transform.position.x, 3f, Boss.transform.position.z), Quaternion.identity) as GameObject;
				laser.SetActive(true);
				laser.GetComponent<LaserControl>().destination = laser.transform.Find("TargetLaser");
				laser.GetComponent<LaserControl>().Init();
				laserMiss = false;
				GM.playSFX(Boss, GameManager.NameAudio.LaserBig);
			}
			break;
		case DataManager.MapName.RUSSIA:
			if(Random.Range(0, 2) == 0){
				// The first of the rain comes down on the hero.
				for(int i = 0; i < 3; i++){
					Fire("Rocket", -1).GetComponent<RocketRain>().Init(i == 0);
				}
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
			}else{
				weapons.Add(Fire("Nuclear", line));
				weapons.Add(Fire("Sharpnel", Random.Range(0, 5)));
			}
			break;
		}
	}

	/// <summary>
	/// Sends out the weapon the boss carries under that name and loads a copy in its place. On a
	/// lane (line 0..4) it is put on the ground there; line -1 leaves it where it is, off any lane.
	/// </summary>
	GameObject Fire (string weapon, int line, ObjectController.ObjectType tipe = ObjectController.ObjectType.Obstacle) {
		Transform loaded = Boss.transform.Find(weapon);
		GameObject reload = Instantiate(loaded.gameObject, Boss.transform) as GameObject;
		reload.name = weapon;
		loaded.SetParent(null);
		loaded.GetComponent<Collider2D>().enabled = true;
		if(loaded.GetComponent<ObjectScript>() == null){
			loaded.gameObject.AddComponent<ObjectScript>();
		}
		loaded.GetComponent<ObjectScript>().Init(tipe);
		if(line >= 0){
			loaded.position = new Vector3(loaded.position.x, GM.DM.kadekLineY[line], GM.DM.zVictim - line - 0.1f);
			loaded.GetComponent<ObjectScript>().currentLine = line;
		}
		if(tipe == ObjectController.ObjectType.Obstacle){
			LS.obstacleList.Add(loaded.gameObject);
		}
		return loaded.gameObject;
	}

	/// <summary>
	/// A pooled bullet (as the police use) straight down the boss's lane.
	/// </summary>
	void Shoot () {
		for(int i = 0; i < LS.listBullet.Count; i++){
			// One that hit the hero lies in the obstacle list until the street takes it away.
			if(!LS.listBullet[i].activeInHierarchy && !LS.obstacleList.Contains(LS.listBullet[i])){
				GameObject bullet = LS.listBullet[i];
				bullet.name = "Bullet";
				bullet.SetActive(true);
				bullet.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				bullet.transform.position = new Vector3(Boss.transform.position.x - Boss.GetComponent<SpriteRenderer>().bounds.size.x / 2, GM.DM.kadekLineY[currentLine], GM.DM.zVictim - currentLine);
				bullet.GetComponent<ObjectScript>().Init(ObjectController.ObjectType.Obstacle);
				bullet.GetComponent<ObjectScript>().currentLine = currentLine;
				bullet.GetComponent<BulletSG>().enabled = false;
				bullet.GetComponent<Bullet>().enabled = true;
				bullet.GetComponent<Bullet>().Init(KC.gameObject, GM.DM.bossBulletSpeed, true);
				if(bullet.GetComponent<Animator>() != null){
					bullet.GetComponent<Animator>().enabled = true;
				}
				LS.obstacleList.Add(bullet);
				GM.playSFX(Boss, GameManager.NameAudio.HitPolice);
				break;
			}
		}
	}

	/// <summary>
	/// Bikes, rolling grenades, rocket soldiers, the bomb and its shrapnel run down their lane; a
	/// bike the loader has let go of behind the hero is taken away here.
	/// </summary>
	void MoveWeapons () {
		for(int i = weapons.Count - 1; i >= 0; i--){
			if(weapons[i] == null){
				weapons.RemoveAt(i);
			}else{
				weapons[i].transform.Translate(-GM.DM.bossBulletSpeed * Time.deltaTime, 0f, 0f);
				if(!LS.obstacleList.Contains(weapons[i]) && weapons[i].transform.position.x < KC.transform.position.x){
					Destroy(weapons[i]);
					weapons.RemoveAt(i);
				}
			}
		}
	}

	void EndFight () {
		Destroy(Boss);
		OC.BG.Transisi();
		GM.playMusic(stageMusic[(int)GM.DM.map]);
	}

	/// <summary>
	/// The boss shot the hero (the caller takes the health): the screen shakes.
	/// </summary>
	public void ShootBossHit () {
		if(!OC.shake){
			OC.InitShake(0.3f, -0.15f, 0.15f, 0.3f);
		}
	}

	/// <summary>
	/// The hero dodged: a laser on its way misses.
	/// </summary>
	public void ShootBossMiss () {
		laserMiss = true;
	}

	/// <summary>
	/// A slash on the boss. The last one blows it up: its score, the boss count and achievements.
	/// </summary>
	public void BossHit () {
		health -= 1f;
		if(health <= 0){
			bossTargeted = false;
			OC.SC.addScore(GM.DM.scoreBoss);
			GM.DM.listBoss.Add(bossLevel);
			GM.DM.count_boss++;
			// Highest first, one tier per kill, as the victim achievements go.
			if(GM.DM.count_boss >= 1000){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_1000_bosses);
			}else if(GM.DM.count_boss >= 500){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_500_bosses);
			}else if(GM.DM.count_boss >= 100){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_100_bosses);
			}else if(GM.DM.count_boss >= 50){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_50_bosses);
			}else if(GM.DM.count_boss >= 25){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_25_bosses);
			}else if(GM.DM.count_boss >= 1){
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_first_boss);
			}
			Boss.GetComponent<FadeSprite>().Init(GM.DM.speedFade);
			// The blast goes with its own holder, whenever the boss is taken away.
			new GameObject("BossExplosion").AddComponent<Explosion>().Init(Boss.transform.position, false, true);
		}
	}

	/// <summary>
	/// A rage level 2 cut on the android: the hit lands and the android leaps to another lane.
	/// </summary>
	public void AndroidHit () {
		BossHit();
		if(health > 0){
			bossTargeted = false;
			currentLine = Random.Range(0, 5);
			SVB = 1;
		}
	}
}

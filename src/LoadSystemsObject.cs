/*
 * Spawns, moves and retires victims, obstacles and bullets that sit on numbered lanes, reusing
 * pooled objects where it can. Start fills a pool of 30 inactive bullets and adds 20 inactive
 * victims to poolVictim, so it must run before LoadVictim or LoadObstacle are called. LoadVictim
 * reuses a pooled victim. LoadObstacle instantiates a map-specific prefab and hands it to
 * createObs, which files it in victimList or obstacleList and pulls bullets from the pool for the
 * police prefabs. On each unpaused frame, Update walks both lists, moves victims, switches RUN to
 * ESCAPE, arms bullets, and deactivates pooled objects or destroys others once they fall far
 * enough behind KADEK.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadSystemsObject : MonoBehaviour {

	private GameManager GM;
	private ObjectController OC;
	private GameObject KADEK;
	public bool goLoad;
	public float timer;
	/// <summary>
	/// Live objects handled as victims: reused pool victims plus every police prefab from
	/// createObs. Update moves them and removes them.
	/// </summary>
	public List<GameObject> victimList;
	/// <summary>
	/// Live obstacles and active pooled bullets. Update arms, escapes and removes these entries.
	/// </summary>
	public List<GameObject> obstacleList;
	/// <summary>
	/// Bullet pool shared by the Bullet and BulletSG modes. An entry counts as free while it is
	/// inactive in the hierarchy.
	/// </summary>
	public List<GameObject> listBullet;
	/// <summary>
	/// Victim pool. Start only adds to this list and never creates it, so it must already exist. An
	/// entry is free while inactive.
	/// </summary>
	public List<GameObject> poolVictim;
	// Use this for initialization
	void Start () {
		// Lookups by name, so objects with these exact names must exist in the scene when Start
		// runs.
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		OC = GameObject.Find("Controller").GetComponent<ObjectController>();
		KADEK = GameObject.Find ("KADEK");
		listBullet = new List<GameObject>();
		// Each bullet gets both Bullet and BulletSG, both disabled. createObs enables the one that
		// matches the police prefab that spawned it. Lane -1 is the same value SetLineBulletSG
		// gives outside the lane band.
		for (int i = 0; i < 30; i++) {
			GameObject temp = Instantiate (GM.AM.bulletObjects [1], new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			temp.name = "Bullet";
			temp.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Obstacle);
			temp.GetComponent<ObjectScript> ().currentLine = -1;
			temp.GetComponent<ObjectScript> ().moveSpeed = 0;
			temp.AddComponent<Bullet> ();
			temp.GetComponent<Bullet> ().enabled = false;
			temp.AddComponent<BulletSG> ();
			temp.GetComponent<BulletSG> ().enabled = false;
			listBullet.Add (temp);
			// Deactivated so createObs sees it as free.
			listBullet [i].SetActive (false);
		}
		// Placeholder setup. LoadVictim overwrites lane, speed, index, animation and startPosx
		// when it reuses an entry.
		for (int i = 0; i < 20; i++) {
			GameObject temp = Instantiate (GM.AM.victim, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			temp.GetComponent<Animator> ().Play ("AnimVictim" + 0);
			temp.name = "Victim";
			temp.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Victim);
			temp.GetComponent<ObjectScript> ().currentLine = 0;
			temp.GetComponent<ObjectScript> ().moveSpeed = GM.DM.speedVictim;
			temp.GetComponent<ObjectScript> ().index = 0;
			// Baseline for the movement cap in Update.
			temp.GetComponent<ObjectScript> ().startPosx = temp.transform.position.x;
			poolVictim.Add (temp);
			poolVictim [i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing moves, changes state or is removed while paused.
		if (!GM.pauseGame) {
			// VICTIM
			if (victimList.Count > 0) {
				for (int i = 0; i < victimList.Count; i++) {
					// A victim advances only while its x is at or below a cap: its spawn x, plus
					// how far KADEK has moved from kadekInitPos, plus obsDistance per lane.
					// Example: startPosx 10, KADEK moved 3, obsDistance 0.5, lane 2 gives a cap of
					// 14. Past that it waits until KADEK advances further.
					if (victimList [i].transform.position.x <= victimList [i].GetComponent<ObjectScript> ().startPosx + (KADEK.transform.position.x - GM.DM.kadekInitPos.x) + GM.DM.obsDistance * victimList[i].GetComponent<ObjectScript>().currentLine) {
						victimList [i].transform.Translate (victimList [i].GetComponent<ObjectScript> ().moveSpeed * Time.deltaTime, 0, 0);
					}
					// The RUN state check makes this switch happen only once per spawn.
					if ((victimList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimEscape) && victimList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.RUN) {
						victimList [i].GetComponent<ObjectScript> ().state = ObjectScript.StateVictim.ESCAPE;
						if (victimList [i].name == "Victim") {
							// Only pooled victims are mirrored, shifted left by their sprite width
							// to offset the flip, and sped up. Police keep their speed. LoadVictim
							// resets the scale to 6, which undoes the mirror on reuse.
							victimList [i].transform.localScale = new Vector3 (victimList [i].transform.localScale.x * -1, victimList [i].transform.localScale.y, victimList [i].transform.localScale.z);
							victimList [i].transform.localPosition = new Vector3 (victimList [i].transform.localPosition.x - victimList [i].GetComponent<SpriteRenderer> ().bounds.size.x, victimList [i].transform.localPosition.y, victimList [i].transform.localPosition.z);	
							victimList [i].GetComponent<ObjectScript> ().moveSpeed = GM.DM.speedVictimEsc;
						}
					}
					// Retirement: pooled victims go back to the pool, other objects are destroyed.
					if (victimList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimDestroy) {
						if (victimList [i].name == "Victim") {
							victimList [i].SetActive(false);
						} else {
							Destroy (victimList [i]);
						}
						victimList.Remove (victimList [i]);
						// Remove shifts later entries down one slot. Without the step back, the
						// next victim would be skipped this frame.
						i--;
					}
				}
			}
			// END VICTIM

			// OBSTACLE
			if (obstacleList.Count > 0) {
				for (int i = 0; i < obstacleList.Count; i++) {
					
					// Plain bullets are armed only while the BossController on this same
					// GameObject reports bossLoaded false. The inited check makes Init run once,
					// when the bullet reaches shootPoint relative to KADEK's travel.
					if (obstacleList [i].name == "Bullet" && !GetComponent<BossController>().bossLoaded) {
						if (obstacleList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.shootPoint && !obstacleList [i].GetComponent<Bullet> ().inited) {
							obstacleList [i].GetComponent<Bullet>().Init(OC.KADEK, GM.DM.speedBulletObs, false);
						}
					} else if (obstacleList [i].name == "BulletSG") {
						// A BulletSG fires once at the same point, and its lane is recomputed from
						// its y on every frame.
						if (obstacleList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.shootPoint && !obstacleList [i].GetComponent<BulletSG> ().inited) {
							obstacleList [i].GetComponent<BulletSG>().ShootSG();
						}
						SetLineBulletSG (obstacleList [i]);
					}

					// The threshold here is 0.5 left of KADEK's absolute x, not offset by
					// kadekInitPos. The four named types never switch state here.
					if ((obstacleList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - 0.5f) && obstacleList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.RUN
						&& obstacleList[i].name != "Rocket"
						&& obstacleList[i].name != "Bike"
						&& obstacleList[i].name != "RocketAndroid"
						&& obstacleList[i].name != "Sharpnel") {
						obstacleList [i].GetComponent<ObjectScript> ().state = ObjectScript.StateVictim.ESCAPE;
					}
					// An entry is retired once it passes the destroy threshold, or, for a Grenade,
					// as soon as it is in ESCAPE.
					if ((obstacleList [i].transform.localPosition.x <= OC.KADEK.transform.position.x - GM.DM.kadekInitPos.x + GM.DM.xVictimDestroy)
						|| (obstacleList [i].name == "Grenade" && obstacleList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.ESCAPE)) {

						// Grenade, Bike and Sharpnel objects are neither deactivated nor destroyed
						// here. Bullets return to the pool, and everything else is destroyed.
						if (obstacleList [i].name != "Grenade" && obstacleList [i].name != "Bike" && obstacleList[i].name != "Sharpnel") {
							if (obstacleList [i].name == "Bullet" || obstacleList[i].name == "BulletSG") {
								obstacleList [i].SetActive(false);
							} else {
								Destroy (obstacleList [i]);
							}
						}
						// An entry stays in the list, and is checked again next frame, while
						// OC.objectInCommand holds it or it is a Sharpnel.
						if (!OC.objectInCommand.Contains(obstacleList[i]) && obstacleList[i].name != "Sharpnel") {
							obstacleList.Remove (obstacleList [i]);
							i--;
						}
					}
				}
			}
			// END OBSTACLE
		}
	}



	/// <summary>
	/// Lane comes from comparing y with kadekLineY top-down, so the array is read as descending.
	/// The first threshold that y meets wins. Example: thresholds 1, 0, -1, -2, -3 and y -0.4 give
	/// lane 2. Outside (-4, 2.5) the lane is -1. If y is inside the band but below kadekLineY[4],
	/// currentLine is left unchanged.
	/// </summary>
	private void SetLineBulletSG (GameObject bullet) {
		if (bullet.transform.localPosition.y > -4f && bullet.transform.localPosition.y < 2.5f) {
			if (bullet.transform.localPosition.y >= GM.DM.kadekLineY [0]) {
				bullet.GetComponent<ObjectScript> ().currentLine = 0;
			} else if (bullet.transform.localPosition.y >= GM.DM.kadekLineY [1]) {
				bullet.GetComponent<ObjectScript> ().currentLine = 1;
			} else if (bullet.transform.localPosition.y >= GM.DM.kadekLineY [2]) {
				bullet.GetComponent<ObjectScript> ().currentLine = 2;
			} else if (bullet.transform.localPosition.y >= GM.DM.kadekLineY [3]) {
				bullet.GetComponent<ObjectScript> ().currentLine = 3;
			} else if (bullet.transform.localPosition.y >= GM.DM.kadekLineY [4]) {
				bullet.GetComponent<ObjectScript> ().currentLine = 4;
			}
		} else {
			bullet.GetComponent<ObjectScript> ().currentLine = -1;
		}
	}


	/// <summary>
	/// Picks an animation index from the map and OC.transit, then reuses the first inactive pooled
	/// victim. A map not listed keeps index 0.
	/// </summary>
	public void LoadVictim(int line, float posX) {
		int index = 0;
		switch (GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			// The int Random.Range excludes its upper bound, so this yields 0 to 7. With 1 and 5
			// folded into 0, index 0 comes up 3 times in 8.
			index = Random.Range(0, 8);
			if (index == 1 || index == 5) {
				index = 0;
			}
			break;
		case DataManager.MapName.BRAZIL:
			if (!OC.transit) {
				index = Random.Range(33, 39);	
			} else {
				index = Random.Range(39, 45);
			}
			// The non-transit range 33 to 38 never reaches this. In transit the results are 39,
			// 40, 43 and 44, with 39 at 3 in 6.
			if (index == 41 || index == 42) {
				index = 39;
			}
			break;
		case DataManager.MapName.AMERICA:
			if (!OC.transit) {
				index = Random.Range(20, 26);
			} else {
				index = Random.Range(26, 33);
			}
			if (index == 23) {
				index = 20;
			} else if (index == 28 || index == 31) {
				index = 26;
			}
			break;
		case DataManager.MapName.ARAB:
			if (!OC.transit) {
				index = Random.Range(8, 14);	
			} else {
				index = Random.Range(14, 20);
			}
			if (index == 16) {
				index = 14;
			}
			break;
		case DataManager.MapName.JAPAN:
			if (!OC.transit) {
				index = Random.Range(45, 51);
			} else {
				index = Random.Range(51, 57);
			}
			// Non-transit gives 45 to 50 with 49 folded to 45. Transit gives only 53, 54 or 55,
			// with 53 at 4 in 6.
			if (index == 49) {
				index = 45;
			} else if (index == 51 || index == 52 || index == 56) {
				index = 53;
			}
			break;
		case DataManager.MapName.RUSSIA:
			index = Random.Range(57, 63);
			break;
		}
		// When every pooled victim is active, nothing spawns and no error is raised.
		for (int i = 0; i < poolVictim.Count; i++) {
			if (!poolVictim [i].activeInHierarchy) {
				poolVictim [i].SetActive (true);
				// line must be a valid index into kadekLineY. Each lane gets x offset obsDistance
				// times line and a z of zVictim minus line.
				poolVictim [i].transform.position = new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line);
				// Resetting scale and colour clears the escape mirror and any tint left from the
				// entry's last use.
				poolVictim [i].transform.localScale = new Vector3 (6, 6, 6);
				poolVictim [i].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				poolVictim [i].GetComponent<Animator> ().Play ("AnimVictim" + index);
				poolVictim [i].GetComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
				poolVictim [i].GetComponent<ObjectScript> ().currentLine = line;
				poolVictim [i].GetComponent<ObjectScript> ().moveSpeed = GM.DM.speedVictim;
				poolVictim [i].GetComponent<ObjectScript> ().index = index;
				// Read after placement, so the cap in Update is measured from this spawn point.
				poolVictim [i].GetComponent<ObjectScript> ().startPosx = poolVictim [i].transform.position.x;
				victimList.Add (poolVictim [i]);
				break;
			}
		}
	}

	/// <summary>
	/// indexObs must be valid in the chosen map's prefab array. Obstacles use the same x as victims
	/// but a z 0.1 lower. A map not listed instantiates nothing.
	/// </summary>
	public void LoadObstacle(int line, float posX = 0f, int indexObs = 0) {
		switch (GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			GameObject tempObject1 = Instantiate (GM.AM.obstacle1st [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject1, line, posX, indexObs);
			break;
		case DataManager.MapName.BRAZIL:
			GameObject tempObject4 = Instantiate (GM.AM.obstacle4th [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject4, line, posX, indexObs);
			break;
		case DataManager.MapName.AMERICA:
			GameObject tempObject3 = Instantiate (GM.AM.obstacle3rd [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject3, line, posX, indexObs);
			break;
		case DataManager.MapName.ARAB:
			GameObject tempObject2 = Instantiate (GM.AM.obstacle2nd [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject2, line, posX, indexObs);
			break;
		case DataManager.MapName.JAPAN:
			GameObject tempObject5 = Instantiate (GM.AM.obstacle5th [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject5, line, posX, indexObs);
			break;
		case DataManager.MapName.RUSSIA:
			GameObject tempObject6 = Instantiate (GM.AM.obstacle6th [indexObs], new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.kadekLineY [line], GM.DM.zVictim - line - 0.1f), Quaternion.identity) as GameObject;
			createObs (tempObject6, line, posX, indexObs);
			break;
		}
	}

	/// <summary>
	/// Sorts by instance name, which Unity forms from the prefab name plus "(Clone)". Police1 takes
	/// one bullet, Police2 takes up to numberBulletRF bullets, Police3 takes up to numberBulletSG
	/// BulletSG bullets, and Police4 takes none. Police go to victimList, everything else to
	/// obstacleList. If the pool runs short, fewer bullets appear.
	/// </summary>
	private void createObs(GameObject obj, int line, float posX = 0f, int indexObs = 0) {
		if (obj.name == "Police1(Clone)") {
			for (int i = 0; i < listBullet.Count; i++) {
				if (!listBullet [i].activeInHierarchy) {
					// The name is reset because a reused bullet may last have been a BulletSG, and
					// Update branches on the name.
					listBullet [i].name = "Bullet";
					listBullet[i].SetActive (true);
					listBullet [i].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
					// Placed at the police sprite's left edge and vertical top, half a width left
					// and half a height up from its position.
					listBullet [i].transform.position = new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2, obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line);
					listBullet [i].GetComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
					listBullet [i].GetComponent<ObjectScript> ().currentLine = line;
					listBullet [i].GetComponent<ObjectScript> ().moveSpeed = 0f;
					listBullet [i].GetComponent<Bullet> ().enabled = true;
					listBullet[i].GetComponent<BulletSG> ().enabled = false;
					if (listBullet [i].GetComponent<Animator> () != null) {
						listBullet [i].GetComponent<Animator> ().enabled = true;
					}
					obstacleList.Add (listBullet [i]);
					break;
				}
			}
			obj.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Victim);
			victimList.Add (obj);
			GM.playSFX (obj, GameManager.NameAudio.HitPolice, false, 0.7f);
		} else if (obj.name == "Police2(Clone)") {
			GM.playSFX (obj, GameManager.NameAudio.HitPolice, false, 0.7f);
			int countBullet = 0;
			for (int i = 0; i < listBullet.Count; i++) {
				if (!listBullet [i].activeInHierarchy) {
					listBullet [i].name = "Bullet";
					listBullet[i].SetActive (true);
					listBullet [i].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
					// Each bullet is shifted 0.21 right of the previous one. With numberBulletRF
					// 3, the offsets are 0, 0.21 and 0.42.
					listBullet [i].transform.position = new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2 + (countBullet * 0.21f), obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line);
					listBullet [i].GetComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
					listBullet [i].GetComponent<ObjectScript> ().currentLine = line;
					listBullet [i].GetComponent<ObjectScript> ().moveSpeed = 0f;
					listBullet [i].GetComponent<Bullet> ().enabled = true;
					listBullet[i].GetComponent<BulletSG> ().enabled = false;
					obstacleList.Add (listBullet [i]);
					if (listBullet [i].GetComponent<Animator> () != null) {
						listBullet [i].GetComponent<Animator> ().enabled = true;
					}
					countBullet++;
					if (countBullet >= GM.DM.numberBulletRF) {
						break;
					}
				}
			}
			obj.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else if (obj.name == "Police3(Clone)") {
			GM.playSFX (obj, GameManager.NameAudio.HitPolice2, false, 0.7f);
			int countBullet = 0;
			for (int i = 0; i < listBullet.Count; i++) {
				if (!listBullet [i].activeInHierarchy) {
					listBullet [i].name = "BulletSG";
					listBullet[i].SetActive (true);
					listBullet [i].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
					listBullet [i].transform.position = new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2, obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line);
					listBullet [i].GetComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
					listBullet [i].GetComponent<ObjectScript> ().currentLine = line;
					listBullet [i].GetComponent<ObjectScript> ().moveSpeed = 0f;
					listBullet [i].GetComponent<Bullet> ().enabled = false;
					listBullet [i].GetComponent<BulletSG> ().enabled = true;
					// countBullet gives each BulletSG its order number, 0, 1, 2 and so on, within
					// this volley.
					listBullet [i].GetComponent<BulletSG> ().Init (OC.KADEK, countBullet, GM.DM.speedBulletObs, GM.DM.distanceBulletSG);
					obstacleList.Add (listBullet [i]);
					if (listBullet [i].GetComponent<Animator> () != null) {
						listBullet [i].GetComponent<Animator> ().enabled = true;
					}
					countBullet++;
					if (countBullet >= GM.DM.numberBulletSG) {
						break;
					}
				}
			}
			obj.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else if (obj.name == "Police4(Clone)") {
			obj.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else {
			obj.AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Obstacle);
			obstacleList.Add (obj);
		}
		// Applied in every branch. With moveSpeed 0, the translation in Update leaves these
		// objects in place.
		obj.GetComponent<ObjectScript> ().currentLine = line;
		obj.GetComponent<ObjectScript> ().moveSpeed = 0f;
	}
}

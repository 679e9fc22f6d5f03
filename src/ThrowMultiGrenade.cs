/*
 * Throws one grenade in an arc, then bursts it into eight pieces that scatter onto lanes. Init
 * spawns the grenade and sets inited, so Update calls Hop every frame. When the throw ends, Hop
 * destroys the grenade, fills granad and targetPos with pieces and their landing points, and
 * clears inited. Update then moves each piece to its point; there, pieces off the target's lane
 * explode and all pieces turn invisible. The two lists stay aligned by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThrowMultiGrenade : MonoBehaviour {
	public GameObject targetObj;
	public List<GameObject> granad;
	private int ammo;
	private Vector3 dest;
	private List<Vector3> targetPos;
	private float speed;
	private bool inited;
	private GameManager GM;
	private Vector3 startPos;
	private float timer;
	private GameObject pelor;
	private bool doblitz;
	private float delayBlitz;
	
	void Start () {
		granad = new List<GameObject>();
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	void Update () {
		if(!GM.pauseGame){
			if(doblitz){
				delayBlitz += Time.deltaTime;
				if(delayBlitz > GM.DM.delayBlitzEffect){
					delayBlitz = 0f;
					doblitz = false;
				}
			}
			if(inited){
				Hop(pelor);
			}else{
				if(granad.Count > 0){
					for(int i = 0; i < granad.Count; i++){
						if(granad[i] != null){
							granad[i].transform.Rotate(0,0,4000f * Time.deltaTime);
							granad[i].transform.position = Vector3.MoveTowards(granad[i].transform.position, targetPos[i], 9 * Time.deltaTime);
							if(granad[i].transform.position.y == targetPos[i].y && granad[i].GetComponent<Explosion>() == null){
								if(granad[i].GetComponent<Animator>() != null){
									granad[i].GetComponent<Animator>().enabled = false;
								}
								if(granad[i].name != "Grenade"){
									granad[i].AddComponent<Explosion>().Init(new Vector3(granad[i].transform.position.x,granad[i].transform.position.y-0.2f,granad[i].transform.position.z),true,true);
								}
								granad[i].GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
							}
						}else{
							granad.RemoveAt(i);
							targetPos.RemoveAt(i);
						}
					}
				}
			}
		}
	}

	public void Init(GameObject target, float posX, float posY, GameObject source){
		// A new throw starts only once the previous grenade is destroyed and every piece has been
		// removed; GM is assigned in Start, so Start must run before Init.
		if(pelor == null && granad.Count == 0){
			GM.playSFX(gameObject,GameManager.NameAudio.ThrowGrenade);
			pelor = Instantiate(GM.AM.bulletObjects[2], new Vector3(source.transform.position.x + posX, source.transform.position.y + posY, target.transform.position.z-0.1f), Quaternion.identity) as GameObject;
			targetObj = target;
			// The arc ends 1 unit past the target and 2 units above whichever of the thrower and
			// the target is higher.
			if(target.transform.position.y <= transform.position.y){
				dest = new Vector3(targetObj.transform.position.x+1f, transform.position.y+2f);
			}else{
				dest = new Vector3(targetObj.transform.position.x+1f, targetObj.transform.position.y+2f);
			}
			inited = true;
			ammo = 8;
			granad = new List<GameObject>();
			targetPos = new List<Vector3>();
			startPos = new Vector3(pelor.transform.position.x, pelor.transform.position.y, pelor.transform.position.z);
			timer = 0f;
			speed = 0.7f;
		}
	}
	
	public void Hop(GameObject obj){
		// With speed 0.7, timer reaches 1 after 0.7 s; the height sin(pi*timer)*2.5 is 0 at both
		// ends and peaks at 2.5 when timer is 0.5.
		timer += Time.deltaTime/speed;
		obj.transform.Rotate(0,0,1500f * Time.deltaTime);
		if(timer <= 1f){
			float height = Mathf.Sin(Mathf.PI * timer) * 2.5f;
			obj.transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
		}else{
			if(obj.GetComponent<SpriteRenderer>().color.g > 0f){
				obj.GetComponent<SpriteRenderer>().color = new Color(1f,0,0,1f);
				obj.transform.Rotate(0,0,3000f * Time.deltaTime);
			}
			// Between timer 1 and 1.1 (about 0.07 s), the grenade turns red and spins faster
			// before bursting.
			if(timer >= 1.1f){
				if(obj.GetComponent<SpriteRenderer>().color.a > 0f){
					obj.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
					// Destroy takes effect at the end of the frame, so obj's position can still be
					// read below to spawn the pieces.
					Destroy(obj);
					CreateBlitzEffect();
					for(int i = 0; i < ammo; i++){
						GameObject tempGranad = Instantiate(GM.AM.bulletObjects[2], obj.transform.position, Quaternion.identity) as GameObject;
						int rnd = Random.Range(0,5);
						// The first piece always lands on the target's current lane. Only pieces
						// on that lane become obstacles, placed at the target's x and added to
						// obstacleList; the rest land up to 3 units to either side.
						if(i == 0){
							rnd = targetObj.GetComponent<KadekController>().currentLine;
						}
						granad.Add(tempGranad);
						if(rnd == targetObj.GetComponent<KadekController>().currentLine){
							targetPos.Add(new Vector3(targetObj.transform.position.x,GM.DM.kadekLineY[rnd]));
							granad[i].AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Obstacle);
							granad[i].GetComponent<ObjectScript>().currentLine = rnd;
							granad[i].GetComponent<ObjectScript>().moveSpeed = 0f;
							granad[i].AddComponent<Grenade>().Init();
							granad[i].name = "Grenade";
							GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Add(granad[i]);
						}else{
							targetPos.Add(new Vector3(targetObj.transform.position.x + Random.Range(-3.0f,3.0f),GM.DM.kadekLineY[rnd]));
						}
					}
				}
				timer = 0f;
				inited = false;
			}
		}
	}
	
	public void CreateBlitzEffect(){
		if(!doblitz){
			GameObject ws = Instantiate(GM.AM.whiteScreen, GameObject.Find("Main Camera").transform.position, Quaternion.identity) as GameObject;
			ws.name = "White Flash";
			ws.transform.position += Vector3.forward;
			ws.AddComponent<ShadowScript>().Init(0,0,6);
			doblitz = true;
			delayBlitz = 0;
		}
	}
}

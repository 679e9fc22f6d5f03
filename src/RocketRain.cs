/*
 * Moves a rocket that either rises off screen and comes back down onto a lane, or, when skiped is
 * true, just falls onto the lane stored at Init. A rising rocket stops at y 9.5, waits a random
 * moment, turns to point down and is placed over the KADEK object or over a random lane. On
 * reaching the lane height plus dist, either kind hides itself, sets ESCAPE and spawns an
 * Explosion.
 */
using UnityEngine;

public class RocketRain : MonoBehaviour {
	public bool inited, goUp, aimed, skip;
	public float moveSpeed;
	private GameManager GM;
	private float accSpd;
	private float dist;
	private int line;
	private float delay;
	private float delayShoot;
	
	void Start () {
	}
	
	public void Init(bool hit = false, float speedBullet = 2.5f, bool skiped = false){
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		line = GameObject.Find("KADEK").GetComponent<KadekController>().currentLine;
		skip = skiped;
		inited = true;
		if(!skip){
			goUp = true;
			accSpd = 0;
		}else{
			goUp = false;
			accSpd = 3f;
		}
		aimed = hit;
		moveSpeed = speedBullet;
		delay = 0f;
		delayShoot = 0f;
		// Only the rising rocket is turned 270 degrees, so moving along its local negative x
		// carries it upward; dist, its sprite height, makes it explode that far above the lane.
		if(!skip){
			gameObject.transform.Rotate(0,0,270);
			GetComponent<BoxCollider2D>().offset = new Vector2(-0.29f,-0.03f);
			dist = GetComponent<SpriteRenderer>().bounds.size.y;
		}else{
			GetComponent<BoxCollider2D>().offset = new Vector2(-0.05f,-0.04f);
			GetComponent<BoxCollider2D>().size = new Vector2(0.21f,0.21f);
			dist = 0f;
		}
		transform.Translate(Vector3.up);
	}
	
	void Update () {
		if(inited && !GM.pauseGame){
			if(goUp){
				// Because accSpd starts at 0, the rocket stays still for 0.2 s and then speeds up
				// by 15 per second; from 0.5 s on, it is reset to 6 every frame before moving.
				delay += Time.deltaTime;
				if(delay >= 0.5f){
					accSpd = 6f;
				}
				transform.Translate(-moveSpeed * accSpd * Time.deltaTime,0,0);
				if(delay >= 0.2f){
					accSpd += Time.deltaTime * 15f;
				}
				if(transform.position.y >= 9.5f){
					moveSpeed = 0f;
					delayShoot += Time.deltaTime;
					// A new threshold between 0 and 0.6 s is drawn every frame, so the wait before
					// diving varies.
					if(delayShoot >= Random.Range(0f,0.6f)){
						goUp = false;
						moveSpeed = 2.5f;
						gameObject.transform.rotation = Quaternion.identity;
						gameObject.transform.Rotate(0,0,90);
						accSpd = 4f;
						delay = 0f;
						if(aimed){
							GetComponent<ObjectScript>().currentLine = line;
							transform.position = new Vector3(GameObject.Find("KADEK").transform.position.x, transform.position.y, GameObject.Find("KADEK").transform.position.z - 0.1f);
						}else{
							line = Random.Range(0,5);
							// Right side for 51 of the 100 possible values, 0.5 to 1.5 units
							// right; otherwise 0.75 to 1.5 units left.
							if(Random.Range(0,100) <= 50){
								transform.position = new Vector3(GameObject.Find("KADEK").transform.position.x + Random.Range(0.5f,1.5f), transform.position.y, GM.DM.zCharacter - line - 0.1f);
							}else{
								transform.position = new Vector3(GameObject.Find("KADEK").transform.position.x - Random.Range(0.75f,1.5f), transform.position.y, GM.DM.zCharacter - line - 0.1f);
							}
						}
					}
				}
			}else{
				if(!skip){
					transform.Translate(-moveSpeed * accSpd * Time.deltaTime,0,0);
				}else{
					// The falling variant adds 0.1 per frame, so its speed-up depends on frame
					// rate.
					accSpd += 0.1f;
					transform.Translate(0,-moveSpeed * accSpd * Time.deltaTime,0);
				}
				if(transform.position.y <= GM.DM.kadekLineY[line] + dist){
					if(GetComponent<SpriteRenderer>().color.a > 0f){
						moveSpeed = 1f;
						GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
						GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
						if(!skip){
							gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.kadekLineY[line] - 0.2f, transform.position.z - 0.5f), true, false);
						}else{
							gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.kadekLineY[line] - 0.2f, transform.position.z - 0.5f), false, false);
						}
						gameObject.transform.Find("Smoke").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}

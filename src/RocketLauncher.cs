/*
 * Moves a rocket toward the player's lane after Init; before that, or while the game is paused,
 * Update does nothing. Horizontal rockets fly along their local negative x and first ease onto the
 * stored lane's height. Vertical rockets are turned 90 degrees so the same translation makes them
 * fall, and they explode on reaching the lane.
 */
using UnityEngine;

public class RocketLauncher : MonoBehaviour {
	public bool inited, goUp;
	public float moveSpeed;
	private GameManager GM;
	private float accSpd, posY, height;
	private bool boss, vDrop;
	private int line;
	private float delay;
	
	void Start () {}
	
	public void Init(float speedBullet = 2.5f, bool bossRocket = false, bool vertical = false, int bossLine = 0){
		posY = transform.position.y;
		moveSpeed = speedBullet;
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		line = GameObject.Find("KADEK").GetComponent<KadekController>().currentLine;
		// Target height above kadekLineY: half the KADEK sprite height minus 0.2.
		height = GameObject.Find("KADEK").GetComponent<SpriteRenderer>().bounds.size.y/2 - 0.2f;
		inited = true;
		goUp = true;
		if(!bossRocket){
			// Normal rockets start at speed factor 1 and gain 3 per second; boss rockets stay at 0
			// until 0.5 s have passed, then use a fixed 6.
			accSpd = 1f;
		}else{
			accSpd = 0f;
		}
		boss = bossRocket;
		delay = 0;
		vDrop = vertical;
		if(vDrop){
			gameObject.transform.Rotate(0,0,90);
			transform.Translate(Vector3.up);
			line = bossLine;
			GetComponent<BoxCollider2D>().offset = new Vector2(-0.29f,-0.03f);
		}
	}
	
	void Update () {
		if(inited && !GM.pauseGame){
			if(!boss){
				accSpd += Time.deltaTime * 3;
			}else{
				delay += Time.deltaTime;
				if(delay >= 0.5f){
					accSpd = 6f;
				}
			}
			if(!vDrop){
				if(GetComponent<ObjectScript>().currentLine == line){
					// Within 0.3 units of the target height the rocket flies; otherwise it only
					// moves vertically toward that height at 7 units per second.
					if(Vector3.Distance(transform.position,new Vector3(transform.position.x,GM.DM.kadekLineY[line] + height, transform.position.z)) <= 0.3f){
						transform.Translate(-moveSpeed * accSpd * Time.deltaTime,0,0);
					}else{
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, GM.DM.kadekLineY[line] + height, transform.position.z), 7 * Time.deltaTime);
					}
				}else{
					transform.Translate(-moveSpeed * accSpd * Time.deltaTime,0,0);
				}
			}else{
				transform.Translate(-moveSpeed * accSpd * Time.deltaTime,0,0);
				delay += Time.deltaTime;
				if(delay >= 0.5f){
					accSpd += Time.deltaTime * 15;
				}
				if(transform.position.y <= GM.DM.kadekLineY[line] + GetComponent<SpriteRenderer>().bounds.size.y){
					// This runs once per rocket, because the rocket is made fully transparent here
					// and later frames fail the alpha check.
					if(GetComponent<SpriteRenderer>().color.a > 0f){
						moveSpeed = 0.2f;
						GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
						GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
						gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.kadekLineY[line] - 0.2f, transform.position.z - 0.5f), true, false);
						gameObject.transform.Find("Smoke").gameObject.SetActive(false);
					}
				}
			}
		}
	}
}

/*
 * Makes the sprite flicker for a set time and sets GM.DM.invicible for that time. Init raises the
 * flag and starts the timers. Update toggles the renderer every delay and, once the total time has
 * passed, shows the sprite and clears the flag; Stop does the same at once.
 */
using UnityEngine;

public class BlinkingObject : MonoBehaviour {
	[HideInInspector]
	public bool inited;
	[HideInInspector]
	public bool blinking;
	GameManager GM;
	float longBlink;
	float countTimer;
	float delayTimer;
	float delayBlink;
	// Use this for initialization
	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Uses GM, which Start assigns, so it must run after Start. With the defaults of 0.5 s and
	/// 0.05 s the sprite toggles about ten times.
	/// </summary>
	public void Init(float setupTime = 0.5f,float delay=0.05f, bool blink = true){
		blinking = blink;
		GM.DM.invicible=true;
		longBlink = setupTime;
		delayBlink = delay;
		inited = true;
		countTimer = 0.0f;
		delayTimer =0.0f;

		this.GetComponent<SpriteRenderer>().enabled=true;
	}
	public void Stop(){
		this.GetComponent<SpriteRenderer>().enabled=true;
		inited = false;
		countTimer = 0.0f;
		delayTimer =0.0f;
		GM.DM.invicible=false;
	}
	// Update is called once per frame
	void Update () {
		// The timers do not advance while the game is paused, so a pause lengthens the blink.
		if(inited && !GM.pauseGame){
			countTimer+=Time.deltaTime;
			delayTimer+=Time.deltaTime;

			if (delayTimer >= delayBlink && blinking) {
				if (this.GetComponent<SpriteRenderer> ().enabled == true) {
					this.GetComponent<SpriteRenderer> ().enabled = false;
				} else {
					this.GetComponent<SpriteRenderer> ().enabled = true;
				}
				delayTimer = 0.0f;
			}
			if (countTimer >= longBlink) {
				this.GetComponent<SpriteRenderer> ().enabled = true;
				inited = false;
				countTimer = 0.0f;
				delayTimer =0.0f;
				GM.DM.invicible=false;
			}
		}
	}
}

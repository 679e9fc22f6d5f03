/*
 * The blood spot starts fading after 3 s and is destroyed at 3.5 s. The object named Spot1 grows
 * its y scale by 0.05 on each repeat, while any other spot plays a splat sound after 0.25 s.
 */
using UnityEngine;

public class BloodRage : MonoBehaviour {

	GameManager GM;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		Invoke("InitFade", 3.0f);
		if(gameObject.name == "Spot1")
		{
			InvokeRepeating ("Drip",Random.Range(0.05f, 0.5f),Random.Range(0.05f, 0.2f));
		}
		else{
			Invoke ("PlaySFX",0.25f);
		}
		Destroy (gameObject, 3.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void PlaySFX(){
		GM.playSFX(gameObject, GameManager.NameAudio.Splat, false, 1f);
	}

	private void InitFade()
    {
		GetComponent<FadeSprite>().Init(1.5f);
	}

	private void Drip()
    {
		transform.localScale = new Vector3(transform.localScale.x,(transform.localScale.y + 0.05f));
	}
}

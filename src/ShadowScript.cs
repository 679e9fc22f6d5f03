using UnityEngine;

/// <summary>
/// An after-image (rage shadows and slashes, the white flash): drifts left with the street at the
/// given speed, starts to fade after the delay, and is destroyed once faded out.
/// </summary>
public class ShadowScript : MonoBehaviour {
	private GameManager GM;
	private float moveSpeed;
	private float delayFade;
	private float speedFade;
	private float timer;
	private bool inited;
	private bool fading;

	public void Init (float speed, float delay, float fade) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		moveSpeed = speed;
		delayFade = delay;
		speedFade = fade;
		timer = 0f;
		fading = false;
		if(gameObject.GetComponent<FadeSprite>() == null){
			gameObject.AddComponent<FadeSprite>();
		}
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			transform.Translate(-moveSpeed * Time.deltaTime, 0f, 0f);
			timer += Time.deltaTime;
			if(!fading){
				if(timer >= delayFade){
					GetComponent<FadeSprite>().Init(speedFade);
					fading = true;
				}
			}else if(!GetComponent<FadeSprite>().inited){
				Destroy(gameObject);
			}
		}
	}
}

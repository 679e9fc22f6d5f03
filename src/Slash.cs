using UnityEngine;

/// <summary>
/// The hero's cut after a dash has reached its target: the slash pose held for a set time, then
/// back to the given run animation. The pose sits 0.3 left of and 0.9 above the run pose;
/// KadekController.StartSlash undoes that offset itself when it cuts a slash short.
/// </summary>
public class Slash : MonoBehaviour {
	public bool boolChecking;

	private GameManager GM;
	private KadekController KC;
	private KadekController.KadekAnimationName backAnimation;
	private float slashTime;
	private float timer;

	/// <summary>
	/// A boss takes the frame-by-frame NEWSLASH cut; anything else the Slash clip.
	/// </summary>
	public void Init (KadekController.KadekAnimationName back, float time, bool onBoss) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KC = GetComponent<KadekController>();
		backAnimation = back;
		slashTime = time;
		timer = 0f;

		if(onBoss){
			KC.ChangeAnimation(KadekController.KadekAnimationName.NEWSLASH);
		}else{
			KC.ChangeAnimation(KadekController.KadekAnimationName.Slash);
		}
		transform.position = new Vector3(transform.position.x - 0.3f, transform.position.y + 0.9f, transform.position.z);
		boolChecking = true;
	}

	void Update () {
		if(boolChecking && !GM.pauseGame){
			timer += Time.deltaTime;
			if(timer >= slashTime){
				StopSlash();
				transform.position = new Vector3(transform.position.x + 0.3f, transform.position.y - 0.9f, transform.position.z);
				KC.ChangeAnimation(backAnimation);
			}
		}
	}

	/// <summary>
	/// Ends the slash where it is; the caller sets the next pose.
	/// </summary>
	public void StopSlash () {
		boolChecking = false;
		timer = 0f;
	}
}

using UnityEngine;

/// <summary>
/// The hero trips: STUMBLE and the Stumble animation for a while, then back on its feet running.
/// </summary>
public class Stumble : MonoBehaviour {
	public bool boolChecking;

	private GameManager GM;
	private KadekController KC;
	private float stumbleTime;
	private float timer;

	/// <summary>
	/// 0.6 s, the time the missed-tap stumble asks for, unless told otherwise.
	/// </summary>
	public void Init (float time = 0.6f) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KC = GetComponent<KadekController>();
		stumbleTime = time;
		timer = 0f;
		KC.stateKadek = KadekController.KadekState.STUMBLE;
		KC.ChangeAnimation(KadekController.KadekAnimationName.Stumble);
		boolChecking = true;
	}

	void Update () {
		if(boolChecking && !GM.pauseGame){
			timer += Time.deltaTime;
			if(timer >= stumbleTime){
				Stop();
				if(KC.stateKadek == KadekController.KadekState.STUMBLE){
					KC.stateKadek = KadekController.KadekState.IDLE;
					KC.ChangeAnimation(KadekController.KadekAnimationName.Walk);
				}
			}
		}
	}

	/// <summary>
	/// Ends the stumble where it is; the caller sets the next state.
	/// </summary>
	public void Stop () {
		boolChecking = false;
		timer = 0f;
	}
}

using UnityEngine;

/// <summary>
/// The hero runs into something solid: BANG for one frame (KadekController then drops the combo and
/// the alert and goes back to IDLE) while the hero tumbles through the Stumble clip once, then runs
/// on.
/// </summary>
public class Bang : MonoBehaviour {
	private GameManager GM;
	private KadekController KC;
	private bool inited;

	public void Init () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KC = GetComponent<KadekController>();
		KC.stateKadek = KadekController.KadekState.BANG;
		KC.ChangeAnimation(KadekController.KadekAnimationName.Stumble);
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f){
				stopBang();
				if(KC.stateKadek == KadekController.KadekState.IDLE && KC.anim == KadekController.KadekAnimationName.Stumble){
					KC.ChangeAnimation(KadekController.KadekAnimationName.Walk);
				}
			}
		}
	}

	/// <summary>
	/// Ends the tumble where it is; the caller sets the next pose.
	/// </summary>
	public void stopBang () {
		inited = false;
	}
}

using UnityEngine;

/// <summary>
/// The hero's dodge: rolls to a point on another lane (or ahead on its own) at the roll speed while
/// DODGE keeps obstacles from hurting, then takes that lane and runs on.
/// </summary>
public class Roll : MonoBehaviour {
	public bool boolChecking;

	private GameManager GM;
	private KadekController KC;
	private Vector3 destination;
	private int targetLine;

	/// <summary>
	/// The caller has already switched to the Roll animation.
	/// </summary>
	public void Init (Vector3 dest, int line) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KC = GetComponent<KadekController>();
		destination = dest;
		targetLine = line;
		KC.stateKadek = KadekController.KadekState.DODGE;
		GM.playSFX(gameObject, GameManager.NameAudio.Roll);
		boolChecking = true;
	}

	void Update () {
		if(boolChecking && !GM.pauseGame){
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(destination.x, destination.y, transform.position.z), GM.DM.kadekRollSpeed * Time.deltaTime);
			if(transform.position.x == destination.x && transform.position.y == destination.y){
				StopRoll();
				KC.ChangeLine(targetLine);
				if(KC.stateKadek == KadekController.KadekState.DODGE){
					KC.stateKadek = KadekController.KadekState.IDLE;
					KC.ChangeAnimation(KadekController.KadekAnimationName.RunFast);
				}
			}
		}
	}

	/// <summary>
	/// Ends the roll where it is; the caller sets the next state.
	/// </summary>
	public void StopRoll () {
		boolChecking = false;
	}
}

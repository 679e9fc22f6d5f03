using UnityEngine;

/// <summary>
/// A hop straight up and back down: it leaves at power units per second and slows to the top in
/// time seconds, so it is in the air twice that long. A knock (a blast throwing the hero while HIT)
/// tumbles and lands back on the lane running; a plain hop, as rage level 1 makes, sets stopHop on
/// landing so KadekController hops again.
/// </summary>
public class Parabolic : MonoBehaviour {
	public bool stopHop;
	public bool hopping;

	private GameManager GM;
	private KadekController KC;
	private float speedY;
	private float gravity;
	private float height;
	private bool knock;

	/// <summary>
	/// The defaults are the landmine's power and the rage hop's time. Setting stopHop while hopping
	/// drops the hop at once, where the hero is (a rage dash takes over the position).
	/// </summary>
	public void Init (float power = 3f, float time = 0.15f, bool knocked = true) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KC = GetComponent<KadekController>();
		if(hopping){
			transform.position = new Vector3(transform.position.x, transform.position.y - height, transform.position.z);
		}
		speedY = power;
		gravity = power / time;
		height = 0f;
		knock = knocked;
		stopHop = false;
		hopping = true;
		if(knock){
			KC.ChangeAnimation(KadekController.KadekAnimationName.Stumble);
		}
	}

	void Update () {
		if(hopping && !GM.pauseGame){
			if(stopHop){
				hopping = false;
				return;
			}
			speedY -= gravity * Time.deltaTime;
			float step = speedY * Time.deltaTime;
			if(height + step <= 0f){
				// Landed: back on the height the hop left from.
				transform.position = new Vector3(transform.position.x, transform.position.y - height, transform.position.z);
				height = 0f;
				hopping = false;
				if(knock){
					KC.ChangeLine(KC.currentLine);
					if(KC.stateKadek == KadekController.KadekState.HIT){
						KC.stateKadek = KadekController.KadekState.IDLE;
						KC.ChangeAnimation(KadekController.KadekAnimationName.Walk);
					}
				}else{
					stopHop = true;
				}
			}else{
				height += step;
				transform.position = new Vector3(transform.position.x, transform.position.y + step, transform.position.z);
			}
		}
	}

	/// <summary>
	/// Rage is over: the hop ends and the hero comes down from it at once.
	/// </summary>
	public void StopHopRage () {
		if(hopping){
			transform.position = new Vector3(transform.position.x, transform.position.y - height, transform.position.z);
		}
		height = 0f;
		hopping = false;
		stopHop = true;
	}
}

/*
 * Moves a storm object left in hops of 15 units, each taking 1.5 s, with arcs that alternate up
 * and down by 1 unit. Rainstorm clones move flat. The object is parented to the main camera. It
 * holds still while the game is paused and is destroyed once it is 110 units left of its starting
 * x.
 */
using UnityEngine;

public class SandStorm : MonoBehaviour {
	private float speed;
	private float timer;
	private float moveY;
	private Vector3 startPos;
	private Vector3 dest;
	private float destroyX;

	void Start() {
		speed = 1.5f;
		timer = 0;
		moveY = 1;

		if (name == "rainstorm(Clone)") {
			moveY = 0;
		}

		startPos = transform.position;
		destroyX = transform.position.x - 110;

		dest = new Vector3 (transform.position.x - 15, transform.position.y, transform.position.z);

		transform.parent = GameObject.Find ("Main Camera").transform;
	}

	// Update is called once per frame
	void Update () {
		if (!GameObject.Find ("GameManager").GetComponent<GameManager> ().pauseGame) {
			Hop ();
			if (transform.position.x <= destroyX) {
				if (gameObject.GetComponent<AudioSource> () != null) {
					gameObject.GetComponent<AudioSource> ().volume = 0;
				}
				Destroy (transform.gameObject);
			}
		}
	}

	public void Hop() {
		// The timer rises by deltaTime / 1.5, so each hop lasts 1.5 s.
		timer += Time.deltaTime / speed;

		if (timer <= 1) {
			float height = Mathf.Sin (Mathf.PI * timer) * moveY;
			transform.position = Vector3.Lerp (startPos, dest, timer) + Vector3.up * height;
		} else {
			// sin(π·t) stays positive on 0..1, so flipping moveY makes the next hop bulge the
			// other way.
			moveY *= -1;
			timer = 0;
			startPos = transform.position;
			dest = new Vector3 (transform.position.x - 15, transform.position.y, transform.position.z);
		}
	}
}

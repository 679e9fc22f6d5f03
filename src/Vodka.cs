/*
 * Throws a spinning bottle along an arc. Start calls Init, which sets the end point at (-9.5, -2),
 * the spin to 1500 degrees a second, and starts Hop. Hop moves the bottle along a sine arc of
 * hopHeight over 0.75 s, then plays a breaking-glass sound and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class Vodka : MonoBehaviour {
	public float EndPointX;
	public float EndPointY;
	public float speedRoration;
	private float hopHeight;

	private bool hopping;
	private GameManager GM;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public void Init (float height = 3)
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		speedRoration = 1500;

		EndPointY = -2;
		EndPointX = -9.5f;

		hopping = false;
		hopHeight = height;

		StartCoroutine (
			Hop (new Vector3 (EndPointX, EndPointY, transform.position.z), 0.75f)
		);
	}
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Hop(Vector3 dest, float time) {
		// A Hop that starts while another runs exits at once.
		if (hopping)
			yield break;

		hopping = true;
		Vector3 startPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		float timer = 0;

		while (timer <= 1) {
			transform.Rotate (0, 0, speedRoration * Time.deltaTime);
			float height = Mathf.Sin (Mathf.PI * timer) * hopHeight;

			// While paused, position and timer hold but the bottle keeps spinning.
			if(!GM.pauseGame) {
				transform.position = Vector3.Lerp (startPos, dest, timer) + Vector3.up * height;

				// The timer gains deltaTime / 0.75, so the arc takes 0.75 s of unpaused time.
				timer += Time.deltaTime / time;
			}

			yield return null;
		}
		GameObject.Find ("GameManager").GetComponent<GameManager> ().playSFX (gameObject, GameManager.NameAudio.GelasPecah, false, 0.7f);
		gameObject.SetActive(false);
		hopping = false;
	}
}

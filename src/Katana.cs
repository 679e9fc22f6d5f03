/*
 * Moves a thrown blade right toward x = 10 at 12.5 units a second while it spins 1250 degrees a
 * second. When it arrives it plays a splat and shows the effect object, unless muteBlood is set,
 * and then destroys itself.
 */
using UnityEngine;

public class Katana : MonoBehaviour {

	private float endX;

	public GameObject effect;
	// Use this for initialization
	void Start () {
		endX = 10;
		GameObject.Find ("GameManager").GetComponent<GameManager> ().playSFX(gameObject, GameManager.NameAudio.LemparPedang, false, 0.7f);
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (endX, transform.position.y, transform.position.z), 12.5f * Time.deltaTime);
		transform.Rotate (0, 0, 1250 * Time.deltaTime);

		// MoveTowards stops exactly on endX, so this check passes on the frame the blade arrives.
		if (transform.position.x >= endX) {
			if (!GameObject.Find ("GameManager").GetComponent<GameManager> ().muteBlood) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().playSFX (gameObject, GameManager.NameAudio.Splat, false, 0.7f);
				effect.SetActive (true);
			}
			Destroy (gameObject);
		}
	}

}

/*
 * Moves the object forward in endless hops. Each Hop arcs it 0.62 units to the right over 0.1 s at
 * the y saved by Init, spinning it 350 degrees per second, then calls Dribble to start the next
 * hop.
 */
using UnityEngine;
using System.Collections;

public class Bola : MonoBehaviour {

	bool hopping = false;
	float EndPointX;
	float lockY;
	// Use this for initialization
	void Start () {
	
	}

	public void Init(){
		lockY = transform.position.y;
		Dribble ();
	}

	void Dribble(){
		hopping = false;
		EndPointX = this.transform.position.x + 0.62f;
		StartCoroutine (Hop (
		new Vector3(
		EndPointX,
		lockY,
		this.transform.position.z
		), 0.1f ));
	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator Hop (Vector3 dest, float time) {
		// Stops a second Hop from running while one is still in progress.
		if ( hopping ) {
			yield break;
		}
		hopping = true;
		
		Vector3 startPos = new Vector3 (this.transform.position.x,this.transform.position.y, this.transform.position.z);
		
		float timer = 0;
		while ( timer <= 1 ) {
			this.transform.Rotate (0,0,350*Time.deltaTime);
			// The arc height is sin(pi*t)*0.15, so it is 0 at both ends and peaks at 0.15 units
			// when t is 0.5.
			float height = Mathf.Sin ( Mathf.PI * timer ) * 0.15f;
			this.transform.position = Vector3.Lerp (startPos, dest,timer) + Vector3.up * height;
			timer += Time.deltaTime / time;
			yield return null;
		}
		Dribble ();
	}
}

/*
 * A short pickup effect: it plays the clink sound, then rises 0.6 units at 0.5 units per second
 * while spinning and scaling. It destroys itself on reaching the top, about 1.2 s later.
 */
using UnityEngine;

public class Clink : MonoBehaviour {

	private Vector3 endPos;
	private float scaleSpeed;
	// Use this for initialization
	void Start () {
		endPos = new Vector3(transform.position.x,transform.position.y + 0.6f, transform.position.z);
		scaleSpeed = 8;
		GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject,
		                                         GameManager.NameAudio.Clink,
		                                             false,
		                                         0.7f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,
		                                         endPos,
		                                         0.5f*Time.deltaTime);
		transform.Rotate(0,0,200*Time.deltaTime);
		transform.localScale = new Vector3(transform.localScale.x + scaleSpeed * Time.deltaTime,
		                                   transform.localScale.y + scaleSpeed * Time.deltaTime);
		// The scale grows by 8 per second until x reaches 6, then shrinks at the same rate; the
		// sign check lets it flip only once.
		if (transform.localScale.x>=6.0f && scaleSpeed > 0)
		{
			scaleSpeed*=-1;
		}
		if (transform.position.y >= endPos.y)
		{
			Destroy(gameObject);
		}	
	}
}

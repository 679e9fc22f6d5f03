using UnityEngine;

public class Blood : MonoBehaviour 
{
	public Sprite blood;
	// Use this for initialization
	void Start () 
	{
		// Half of the spawns switch to the alternate sprite. The fade starts at speed 1.5, and the
		// object is destroyed after 2 s.
		if(Random.Range(0,100) < 50)
		{
			GetComponent<SpriteRenderer>().sprite = blood;
		}
		GetComponent<FadeSprite>().Init(1.5f);	

		Destroy(gameObject, 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// The power-up picked up by the hero (its heal is already given by KadekController): it floats
/// over the hero's head, rising, fades out and goes away.
/// </summary>
public class PowerUp : MonoBehaviour {
	private GameManager GM;
	private GameObject KADEK;
	private Vector3 offset;
	private bool inited;

	public void Init (GameObject kadek, int kind) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		KADEK = kadek;
		offset = transform.position - kadek.transform.position;
		GM.playSFX(gameObject, GameManager.NameAudio.PowerUP);
		if(gameObject.GetComponent<FadeSprite>() == null){
			gameObject.AddComponent<FadeSprite>();
		}
		GetComponent<FadeSprite>().Init(1.5f);
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			offset += Vector3.up * Time.deltaTime;
			transform.position = KADEK.transform.position + offset;
			if(!GetComponent<FadeSprite>().inited){
				Destroy(gameObject);
			}
		}
	}
}

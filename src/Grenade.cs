using UnityEngine;

/// <summary>
/// A bomb of the boss's grenade burst that falls on the hero's lane (ThrowMultiGrenade registers it
/// as an obstacle). ThrowMultiGrenade hides it when it lands, as a slash does; then it explodes and
/// goes away, so the thrower's list empties.
/// </summary>
public class Grenade : MonoBehaviour {
	private GameManager GM;
	private bool inited;

	public void Init () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame && GetComponent<SpriteRenderer>().color.a == 0f){
			inited = false;
			// Out of the loader's obstacle list at once; gone when the blast is over.
			GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
			gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z), true, true);
		}
	}
}

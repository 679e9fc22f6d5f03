using UnityEngine;

/// <summary>
/// A bomb of the boss's grenade burst that falls on the hero's lane (ThrowMultiGrenade registers it
/// as an obstacle). ThrowMultiGrenade hides it when it lands, as a cut does; then it explodes and,
/// once the blast is over and the loader has let it go, goes away, so the thrower's list empties.
/// </summary>
public class Grenade : MonoBehaviour {
	private GameManager GM;
	private LoadSystemsObject LS;
	private GameObject exp;
	private bool inited;

	public void Init () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		LS = GameObject.Find("Controller").GetComponent<LoadSystemsObject>();
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			if(exp == null){
				if(GetComponent<SpriteRenderer>().color.a == 0f){
					// ESCAPE lets the loader drop it from its obstacle list.
					GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
					exp = Instantiate(GM.AM.miniExplosion, new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z), Quaternion.identity) as GameObject;
					exp.GetComponent<Animator>().Play("Explosion");
					exp.name = "Explosion";
					GM.playSFX(gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
				}
			}else if(exp.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && !LS.obstacleList.Contains(gameObject)){
				inited = false;
				Destroy(exp);
				Destroy(gameObject);
			}
		}
	}
}

/*
 * Init spawns a small or large explosion prefab at the given position and plays its animation and
 * sound. While the game is not paused, Update destroys that instance once the animation has run
 * past one full cycle (normalizedTime above 1), and also destroys this object when destroySelf was
 * passed. Before Init, Update does nothing.
 */
using UnityEngine;

public class Explosion : MonoBehaviour 
{
	private GameObject exp;
	private GameManager GM;
	private bool jibaku;

	public void Init ( Vector3 pos, bool smallExplode = true , bool destroySelf = false) 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(smallExplode)
		{
			exp = Instantiate(GM.AM.miniExplosion, pos, Quaternion.identity)as GameObject;
			exp.GetComponent<Animator>().Play("Explosion");
			GM.playSFX(gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
		}
		else
		{
			exp = Instantiate(GM.AM.largeExplosion, pos, Quaternion.identity)as GameObject;
			exp.GetComponent<Animator>().Play("ExplosionBig");

			GM.playSFX(gameObject, GameManager.NameAudio.BigExplosion, false, 0.7f);
		}

		exp.name = "Explosion";
		jibaku = destroySelf;
	}

	void Update ()
	{
		if(exp != null)
		{
			if(exp.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && !GM.pauseGame) 
			{
				Destroy(exp);
				if(jibaku)
				{
					Destroy(gameObject);
				}
			}
		}
	}
}

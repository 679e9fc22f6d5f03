using UnityEngine;

/// <summary>
/// A pooled police (or boss) bullet. Init fires it from where it is towards the target's position
/// at that moment, at speed units per second on top of the street's scroll; a boss bullet flies
/// straight along its lane. inited is cleared whenever the bullet is taken from the pool again.
/// </summary>
public class Bullet : MonoBehaviour {
	public bool inited;

	private GameManager GM;
	private Vector3 direction;
	private float moveSpeed;

	void OnEnable () {
		inited = false;
	}

	public void Init (GameObject target, float speed, bool boss) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		moveSpeed = speed;
		if(boss){
			direction = Vector3.left;
		}else{
			direction = new Vector3(target.transform.position.x - transform.position.x, target.transform.position.y - transform.position.y, 0f).normalized;
		}
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			transform.Translate(direction * moveSpeed * Time.deltaTime);
		}
	}
}

using UnityEngine;

/// <summary>
/// A pooled shotgun pellet. Init loads it at spawn with its place in the spread; ShootSG fires it
/// at the target's position moved up or down by distance per place (index 0 straight, 1 above,
/// 2 below, 3 two above, ...), so a spread fans over the neighbouring lanes as it flies.
/// </summary>
public class BulletSG : MonoBehaviour {
	public bool inited;

	private GameManager GM;
	private GameObject target;
	private int index;
	private float moveSpeed;
	private float spread;
	private Vector3 direction;

	public void Init (GameObject target, int index, float speed, float distance) {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		this.target = target;
		this.index = index;
		moveSpeed = speed;
		spread = distance;
		inited = false;
	}

	public void ShootSG () {
		float offsetY = ((index + 1) / 2) * spread;
		if(index % 2 == 0){
			offsetY = -offsetY;
		}
		direction = new Vector3(target.transform.position.x - transform.position.x, target.transform.position.y + offsetY - transform.position.y, 0f).normalized;
		inited = true;
	}

	void Update () {
		if(inited && !GM.pauseGame){
			transform.Translate(direction * moveSpeed * Time.deltaTime);
		}
	}
}

using UnityEngine;

public class Bullet : MonoBehaviour {
	public bool inited;

	public void Init (GameObject target, float speed, bool boss) {
		// Filled by issue 8 (the run).
	}
}

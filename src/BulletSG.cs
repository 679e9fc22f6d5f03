using UnityEngine;

public class BulletSG : MonoBehaviour {
	public bool inited;

	public void Init (GameObject target, int index, float speed, float distance) {
		// Filled by issue 8 (the run).
	}

	public void ShootSG () {
		// Filled by issue 8 (the run).
	}
}

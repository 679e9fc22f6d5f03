using UnityEngine;

public class PowerUp : MonoBehaviour {
	public void Init (GameObject kadek, int kind) {
		// Filled by issue 8 (the run).
	}
}

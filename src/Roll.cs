using UnityEngine;

public class Roll : MonoBehaviour {
	public bool boolChecking;

	public void Init (Vector3 dest, int line) {
		// Filled by issue 8 (the run).
	}

	public void StopRoll () {
		// Filled by issue 8 (the run).
	}
}

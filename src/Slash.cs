using UnityEngine;

public class Slash : MonoBehaviour {
	public bool boolChecking;

	public void Init (KadekController.KadekAnimationName back, float time, bool onBoss) {
		// Filled by issue 8 (the run).
	}

	public void StopSlash () {
		// Filled by issue 8 (the run).
	}
}

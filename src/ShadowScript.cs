using UnityEngine;

public class ShadowScript : MonoBehaviour {
	public void Init (float speed, float delay, float fade) {
		// Filled by issue 8 (the run).
	}
}

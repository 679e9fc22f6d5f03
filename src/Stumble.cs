using UnityEngine;

public class Stumble : MonoBehaviour {
	public bool boolChecking;

	public void Init () {
		// Filled by issue 8 (the run).
	}

	public void Init (float time) {
		// Filled by issue 8 (the run).
	}

	public void Stop () {
		// Filled by issue 8 (the run).
	}
}

using UnityEngine;

public class Bang : MonoBehaviour {
	public void Init () {
		// Filled by issue 8 (the run).
	}

	public void stopBang () {
		// Filled by issue 8 (the run).
	}
}

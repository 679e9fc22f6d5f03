using UnityEngine;

public class Parabolic : MonoBehaviour {
	public bool stopHop;
	public bool hopping;

	public void Init () {
		// Filled by issue 8 (the run).
	}

	public void Init (float power) {
		// Filled by issue 8 (the run).
	}

	public void Init (float power, float time, bool flag) {
		// Filled by issue 8 (the run).
	}

	public void StopHopRage () {
		// Filled by issue 8 (the run).
	}
}

using UnityEngine;

public class Grenade : MonoBehaviour {
	public void Init () {
		// Filled by issue 9 (boss fight).
	}
}

using UnityEngine;

public class TutorialControl : MonoBehaviour {
	// Stepped by issue 4 (tutorial scene).
	public int state;
}

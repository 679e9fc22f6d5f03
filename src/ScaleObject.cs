using UnityEngine;

/// <summary>
/// Scales smoothly toward scaleTarget at scaleSpeed per second from either direction, then clamps
/// and stops.
/// </summary>
public class ScaleObject : MonoBehaviour {
	private float scaleTarget;
	private float scaleSpeed;

	private bool end;
	public bool inited;

	// Use this for initialization
	void Start () {
		// The target defaults to 5.5 only when Init has not run yet, so a target Init set before
		// Start stays.
		if (!inited) {
			scaleTarget = 5.5f;
		}
	}

	public void Init(float ScaleTarget = 6, float ScaleSpeed = 3) {
		scaleTarget = ScaleTarget;
		scaleSpeed = ScaleSpeed;
		inited = true;
		end = false;
	}

	// Update is called once per frame
	void Update () {
		if (!end && inited) {
			Pop ();
		}
	}

	/// <summary>
	/// Jumps straight to the target and disables further updates.
	/// </summary>
	public void SkipPop() {
		transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
		end = true;
		inited = false;
	}

	void Pop() {
		// Clamping on the crossing frame keeps the final scale exact and prevents oscillation
		// around the target.
		if (transform.localScale.x < scaleTarget) {
			transform.localScale += new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);

			if (transform.localScale.x >= scaleTarget) {
				transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
				end = true;
				inited = false;
			}
		} else {
			transform.localScale -= new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
			if (transform.localScale.x <= scaleTarget) {
				transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
				end = true;
				inited = false;
			}
		}
	}
}

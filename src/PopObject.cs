/*
 * Scales an object with a small overshoot. After Init, Update first grows or shrinks it past
 * scaleTarget by difScale. State 1 then brings it back to scaleTarget exactly and stops. SkipPop
 * jumps straight to the target and ends the animation.
 */
using UnityEngine;

public class PopObject : MonoBehaviour {
	private float scaleTarget;
	private float scaleSpeed;
	private int state;

	private bool end;
	private float difScale;
	public bool inited;

	// Use this for initialization
	void Start () {
		// Objects with these two names get no default here, so their target stays at zero until
		// Init sets one.
		if (name != "KadekSiah(Clone)" && name != "Coin")
			scaleTarget = 6;
	}
	
	/// <summary>
	/// PopOut starts the object from zero scale so it grows in. Each call resets state so the
	/// overshoot runs again.
	/// </summary>
	public void Init(bool PopOut = false, float ScaleTarget = 6, float ScaleSpeed = 25, float DifScale = 0.05f) {
		if (PopOut) {
			gameObject.transform.localScale = new Vector3 (0, 0, 0);
		}

		scaleTarget = ScaleTarget;
		scaleSpeed = ScaleSpeed;
		inited = true;
		end = false;
		difScale = DifScale;

		state = 0;
	}

	// Update is called once per frame
	void Update () {
		if (!end && inited) {
			Pop ();
		}
	}

	public void SkipPop() {
		transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
		end = true;
		inited = false;
	}

	void Pop() {
		switch (state) {
		case 1:
			if (transform.localScale.x < scaleTarget) {
				transform.localScale += new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);

				if (transform.localScale.x >= scaleTarget) {
					transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
					end = true;
				}
			} else {
				transform.localScale -= new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
				if (transform.localScale.x <= scaleTarget) {
					transform.localScale = new Vector3 (scaleTarget, scaleTarget, scaleTarget);
					end = true;
				}
			}
			break;
		default:
			// Take target 6, difScale 0.05 and speed 25. The scale rises until it is at least
			// 6.05, the speed becomes 25.5, and state 1 shrinks it back to 6. An object that
			// starts at or above 6.05 instead shrinks to 5.95 and is then grown back.
			if (transform.localScale.x < scaleTarget + difScale) {
				transform.localScale += new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);

				if (transform.localScale.x >= scaleTarget + difScale) {
					state++;
					scaleSpeed+=0.5f;
				}
			} else {
				transform.localScale -= new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
				if (transform.localScale.x <= scaleTarget - difScale) {
					state++;
					scaleSpeed+=0.5f;
				}
			}
			break;
		}
	}
}

/*
 * Drives two laser variants, chosen by object name. An object named TargetLaser starts at the
 * player's current line and slides left with rising speed. Any other instance draws a LineRenderer
 * from its own transform to destination. When TargetLaser nears its goal, it calls resetLaser on
 * the LaserPoint clone, which hides that line. Line instances need Init before Update does
 * anything, because Init fetches the LineRenderer and GM.
 */
using UnityEngine;

public class LaserControl : MonoBehaviour {
	public bool isShowingLaser;
	private LineRenderer lineRenderer;
	private float counter;
	private float dist;

	public Transform origin;
	public Transform destination;
	public int idx;

	public float laserSpeed = 6f;

	private float angle;
	private float speed;
	private float radius;

	private Vector2 centerPoint;
	private float distance;

	private bool inited;
	GameManager GM;

	private Vector3 targetPos;

	void Start() {
		// TargetLaser sets itself up here. Other instances stay idle until Init sets inited.
		if (name == "TargetLaser") {
			GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
			transform.localPosition = new Vector3 (3.18f, GM.DM.kadekLineY [GameObject.Find ("KADEK").GetComponent<KadekController> ().currentLine]-3, transform.localPosition.z);
			targetPos = new Vector3 (-32, transform.localPosition.y, transform.localPosition.z);

			inited = true;
			isShowingLaser = true;
		}

		angle = 0f;
		speed = 1.5f;
		radius = 1;
	}

	public void Init() {
		isShowingLaser = true;
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (name != "TargetLaser") {
			lineRenderer = GetComponent<LineRenderer> ();
			lineRenderer.SetPosition (0, Vector3.zero);
			origin = transform;
		}

		inited = true;
	}

	void Update() {

		if (inited && !GM.pauseGame && isShowingLaser) {
			if (name == "TargetLaser") {
				transform.localPosition= Vector3.MoveTowards (transform.localPosition, targetPos, (speed+radius)*Time.deltaTime);

				// angle grows by 10 each frame and radius by deltaTime times angle, so the speed
				// ramps up. At 0.02 s frames, radius goes 1.2, 1.6, 2.2.
				angle += 10;
				radius += Time.deltaTime * angle;

				if (Vector3.Distance (transform.localPosition, targetPos) <= 0.2f) {
					GameObject.Find ("LaserPoint(Clone)").GetComponent<LaserControl>().resetLaser();
				}
			} else {
				lineRenderer.enabled = true;
				dist = Vector3.Distance (origin.position, destination.position);
				float laserLength = Mathf.Lerp (dist, dist, laserSpeed * Time.deltaTime);
				Vector3 originPos = origin.position;
				Vector3 end = destination.position;
				// Position 0 stays at zero, and position 1 is the offset from origin toward
				// destination, scaled to their distance.
				Vector3 closestLaserPoint = laserLength * Vector3.Normalize (end - originPos);
				lineRenderer.SetPosition (0, Vector3.zero);
				lineRenderer.SetPosition (1, closestLaserPoint);
			}
		}
	}

	/// <summary>
	/// Update draws and moves nothing until Init sets isShowingLaser again.
	/// </summary>
	public void resetLaser() {
		if (name != "TargetLaser") {
			GetComponent<LineRenderer> ().enabled = false;
		}
		isShowingLaser = false;
	}
}

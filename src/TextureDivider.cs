/*
 * Splits a texture into two sprite halves and flies them apart. Start makes two hidden children,
 * each with a SpriteRenderer and a FadeSprite. Init cuts the source into left/right or top/bottom
 * halves, places them over sourceObj 0.1 apart on each side, and picks one of two motion patterns
 * at random. After 0.2 s, Update moves the halves apart and starts their fades. It stops once the
 * first half's alpha is 0.2 or lower. Init uses the halves array, so Start must have run first.
 */
using UnityEngine;

public class TextureDivider : MonoBehaviour {

	public bool inited;

	private float timer;
	GameObject[] halves; 
	private float coordinateX, coodinateY;
	private float splitSpace;
	private float speedFade;
	private int random;

	bool splitH;

	void Start () {
		halves = new GameObject[2];
		for (int i=0; i<2; i++) {
			halves [i] = new GameObject ("OBJECT SPLIT");
			halves [i].AddComponent<SpriteRenderer>();
			halves [i].SetActive (false);

			halves [i].AddComponent<FadeSprite> ();

			halves[i].transform.localScale = new Vector3(6, 6, 1);
			halves[i].transform.SetParent (gameObject.transform);
		}
	}

	public void Init(Texture2D source, GameObject sourceObj, int splitHorizontal = 0, float SpeedFade = 1) {
		// A splitHorizontal of 0 cuts left and right halves. Any other value cuts top and bottom.
		if (splitHorizontal == 0)
			splitH = true;
		else
			splitH = false;

		coordinateX = 1;
		coodinateY = 1;

		// The int overload excludes its max, so random is 0 or 1.
		random = Random.Range (0, 2);

		splitSpace = 0.1f;

		timer = 0;

		speedFade = SpeedFade;

		int width, height;

		Sprite half;

		if (splitH) {
			// A 128×64 source split left/right gives two 64×64 rects at x 0 and 64. Split
			// top/bottom, it gives two 128×32 rects.
			width = source.width/2;
			height = source.height;
		} else {
			width = source.width;
			height = source.height/2;
		}
		for (int i=0; i<2; i++) {
			
			if (splitH) {
				// The pivot is a fraction of the half's size: a quarter of its width from the left
				// edge.
				half = Sprite.Create (source, new Rect ((i * width), 0, width, height), new Vector2 (0.25f, 0));
			} else {
				// Texture rows count from the bottom. i = 0 takes y = height, the upper half, and
				// i = 1 takes y = 0. The pivot is the bottom-left corner.
				half = Sprite.Create (source, new Rect (0, height-(height*i), width, height), new Vector2 (0, 0));
			}
			halves [i].SetActive (true);

			halves [i].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			halves [i].GetComponent<SpriteRenderer> ().sprite = half;

			if (splitH) {
				// The second half sits one rendered width to the right of the first.
				halves [i].transform.position = new Vector3 (sourceObj.transform.localPosition.x + halves [i].GetComponent<SpriteRenderer> ().bounds.size.x * i, sourceObj.transform.localPosition.y, 0);
			} else {
				// Both halves shift left by one width. The first is raised one height so it sits
				// above the second.
				halves [i].transform.position = new Vector3 (sourceObj .transform.localPosition.x - halves [i].GetComponent<SpriteRenderer> ().bounds.size.x
					, sourceObj.transform.localPosition.y + halves [i].GetComponent<SpriteRenderer> ().bounds.size.y * (1-i), 0);
			}
		}

		if (splitH) {
			halves [0].transform.position = new Vector2 (halves [0].transform.position.x - splitSpace, halves [0].transform.position.y);
			halves [1].transform.position = new Vector2 (halves [1].transform.position.x + splitSpace, halves [1].transform.position.y);
		} else {
			halves [0].transform.position = new Vector2 (halves [0].transform.position.x, halves[0].transform.position.y + splitSpace);
			halves [1].transform.position = new Vector2 (halves [1].transform.position.x, halves[1].transform.position.y - splitSpace);
		}
		inited = true;
	}

	// Update is called once per frame
	void Update () {
		if (inited) {
			timer += Time.deltaTime;

			switch (random) {
			case 0:
				if (timer > 0.2f) {
					// The first half drifts left and up, the second right and down, at one unit a
					// second per axis.
					halves [0].transform.Translate (-coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0);
					halves [1].transform.Translate (coordinateX * Time.deltaTime, - coodinateY * Time.deltaTime, 0);

					// Both fades start together, gated on the first half's FadeSprite inited flag.
					if (!halves[0].GetComponent<FadeSprite>().inited) {
						halves[0].GetComponent<FadeSprite> ().Init (speedFade, false, false);
						halves[1].GetComponent<FadeSprite> ().Init (speedFade, false, false);
					}
				}
				break;
			case 1:
				if (timer > 0.2f) {
					// For a left/right split the left half drifts left and down. For a top/bottom
					// split the upper half drifts right and up.
					if (splitH) {
						halves [0].transform.Translate (-coordinateX * Time.deltaTime, - coodinateY * Time.deltaTime, 0);
						halves [1].transform.Translate (coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0);
					} else {
						halves [0].transform.Translate (coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0);
						halves [1].transform.Translate (-coordinateX * Time.deltaTime, - coodinateY * Time.deltaTime, 0);
					}

					if (!halves[0].GetComponent<FadeSprite>().inited) {
						halves[0].GetComponent<FadeSprite>().Init(speedFade, false, false);
						halves[1].GetComponent<FadeSprite>().Init(speedFade, false, false);
					}
				}
				break;
			}

			// After this the halves stop where they are.
			if (halves[0].GetComponent<SpriteRenderer>().color.a <= 0.2f) {
				inited = false;
			}
		}
	}

}

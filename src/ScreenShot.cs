/*
 * Handles a screenshot button. Pressing it shows a watermark; if the new score beats the stored
 * best for the current map, it saves that score and posts the sum of all stored map scores to the
 * leaderboard. Releasing it pauses the game and runs ShareScreenshot. That coroutine saves the
 * frame as a PNG, shares it through an Android intent outside the editor, hides the texts and sets
 * boolPop. Update then steps through the popup: step 0 waits for boolPop and starts PicturePopUp,
 * step 1 scales the popup up, and step 2 closes it and unpauses on a mouse release.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;

public class ScreenShot : MonoBehaviour {
	/// <summary>
	/// Only getTime fills this array.
	/// </summary>
	string[] strArr;
	public bool boolLocation;
	public bool boolPop;
	SpriteRenderer sr;
	public Sprite spriteX;
	public Sprite[] btnSpr;
	public GameObject popup;
	public GameObject picture;
	float maxScale;
	/// <summary>
	/// Step 0 waits, 1 scales the popup, 2 waits for a tap, and 3 does nothing.
	/// </summary>
	int stepPopup;

	public Text txtMark;
	public Text txtLink;

	GameManager GM;

	string Path;
	string Origin_Path;

	void Start ()
	{
		sr = picture.GetComponent<SpriteRenderer> ();
		popup.SetActive(false);

		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	// Update is called once per frame
	void Update ()
	{
		switch (stepPopup) {
		case 0:
			if (boolPop == true) {
				// Capture is read at the end of the frame boolPop is seen, while the popup is still
				// at zero scale and so not in the render.
				popup.transform.localScale = new Vector3 (0, 0, 0);
				popup.SetActive (true);
				StartCoroutine (PicturePopUp ());
				stepPopup = 1;
			}
			break;
		case 1:
			ScaleRotateAnimation ();
			break;
		case 2:
			if (Input.GetMouseButtonUp(0)) {
				popup.SetActive (false);
				GameObject.Find ("GameManager").GetComponent<GameManager> ().pauseGame = false;
				stepPopup = 0;
			}
			break;
		case 3:
			break;
		}

		// The move runs once, because boolLocation clears after it.
		if (boolLocation == true && File.Exists (Origin_Path) == true) {
			File.Move (Origin_Path, Path);
			GameObject.Find ("Kadek").transform.localScale = new Vector3 (12, 12, 0);

			boolLocation = false;
		}

	
	}

	//Tombol Screenshot
	void OnMouseDown(){
		GetComponent<SpriteRenderer>().sprite = btnSpr[1];
		GameObject.Find ("KADEK").GetComponent<KadekController> ().buttonClick = true;

		// The watermark joins two entries of GM.strArr and the version with " - ". Its second line
		// is GM.Md5Sum of the same text with a fixed prefix.
		string TextMark = GM.strArr[0] + " - " + GM.strArr[2] + " - " + GM.version;
		txtMark.text = TextMark + "\n" + GM.Md5Sum ("Kadek"+TextMark);
		txtLink.gameObject.SetActive (true);
		txtMark.gameObject.SetActive (true);

		// A score is saved only when it beats the best stored for the current map index.
		if (GameObject.Find ("Controller").GetComponent<ObjectController> ().SC.newScoreGO > GM.DM.mapStat.score [(int)GM.DM.map]) {
			GM.DM.mapStat.score [(int)GM.DM.map] = GameObject.Find ("Controller").GetComponent<ScoringController> ().newScoreGO;

			long tempScore = 0;
			for (int i = 0; i < GM.DM.mapStat.name.Length; i++) {
				tempScore += GM.DM.mapStat.score [i];
			}

			GM.SaveLocalDataMap ();
			GM.SaveDataAchievement ();

			long tempScoreAll = 0;
			for (int i = 0; i < GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.mapStat.score.Length; i++) {
				// Unset keys count as "0". Stored 120 and 80 with one unset key give 200. A
				// non-numeric stored string makes Convert.ToInt64 throw a FormatException.
				tempScoreAll += Convert.ToInt64 (PlayerPrefs.GetString ("ScoreMap" + i, "0"));
			}

			GameObject.Find ("GameManager").GetComponent<GameManager> ().PostToLeaderBoard (tempScoreAll);
		}
	}

	void OnMouseUp(){
		GM.playSFX(gameObject, GameManager.NameAudio.Camera, false, 0.7f);
		GetComponent<SpriteRenderer>().sprite = btnSpr[0];
		GameObject.Find ("KADEK").GetComponent<KadekController> ().buttonClick = false;
		// The game stays paused until the tap in step 2 clears pauseGame.
		GameObject.Find ("GameManager").GetComponent<GameManager> ().pauseGame = true;

		StartCoroutine (ShareScreenshot ());
	}

	/// <summary>
	/// Waits for the frame to finish, makes sure the folder exists, and asks Unity to save the
	/// screen there under a PNG name stamped with the file time.
	/// </summary>
	IEnumerator TakeScreenShot() {

		yield return new WaitForEndOfFrame ();

		string fileTime = System.DateTime.Now.ToFileTime ().ToString ();

		if (!Directory.Exists ("/storage/emulated/0/DCIM/KillerDash/")) {
			Directory.CreateDirectory ("/storage/emulated/0/DCIM/KillerDash/");
		}

		Application.CaptureScreenshot ("/storage/emulated/0/DCIM/KillerDash/kdk-" + fileTime + ".png");
		txtMark.gameObject.SetActive (false);
		txtLink.gameObject.SetActive (false);

		boolPop = true;
	}

	IEnumerator getTime() {
		WWW www = new WWW ("http://pelralor.com/checktime.php");

		// Wait for download to complete
		yield return www;

		// Display Time Server
		Debug.Log("Time on the server is now: "+ www.text);
		// A reply with fewer than three '='-separated parts makes the index 2 access throw.
		strArr = www.text.Split('=');
		strArr[0] = strArr[0].Trim ();
		strArr[2] = strArr[2].Trim ();

		print (strArr[0]+strArr[2]);
	}

	IEnumerator PicturePopUp() {
		yield return new WaitForEndOfFrame ();

		// The last capture's sprite and texture go before a new capture takes their place.
		if (spriteX != null) {
			Destroy (spriteX.texture);
			Destroy (spriteX);
		}
		// The copy happens after the frame has finished rendering. RGB24 keeps no alpha.
		Texture2D texture = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		texture.ReadPixels( new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply();

		spriteX = Sprite.Create (texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));

		sr.sprite = spriteX;

		// Clearing boolPop stops step 0 from starting another popup.
		boolPop = false;
	}

	void ScaleRotateAnimation() {
		if (popup.transform.localScale.x < 7) {
			// At 60 fps the scale gains 0.25 a frame. From zero it reaches 7 after 28 frames,
			// about half a second, and then snaps to its final size.
			popup.transform.localScale += new Vector3 (15 * Time.deltaTime, 15 * Time.deltaTime, 15 * Time.deltaTime);
		} else {
			popup.transform.localScale = new Vector3 (6.75f, 6.4f, 1f);
			popup.transform.FindChild ("IsiFoto").transform.localScale = new Vector3 (0.29f, 0.29f, 0.29f);
			stepPopup = 2;
		}
	}


	string shareText = "Look! How many kills I got on Killer Dash!\n";
	string gameLink = "Download the game from http://pelralor.com/killerdash/\n";
	string subject = "Killer Dash";
	string imageName = "KillerDash";
	bool isProcessing = false;

	IEnumerator ShareScreenshot()
	{
		isProcessing = true;

		// wait for graphics to render
		yield return new WaitForEndOfFrame();

		// create the texture
		Texture2D snap = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		snap.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		snap.Apply();

		byte[] screenshot   = snap.EncodeToPNG();

		byte[] dataToSave = snap.EncodeToPNG();
		// The PNG bytes now hold the image, so the texture can go.
		Destroy (snap);

		string destination = System.IO.Path.Combine(Application.persistentDataPath, "KillerDashSS.png");
		// The same file name is used each time, so a new capture overwrites the old one.
		File.WriteAllBytes(destination, dataToSave);

		if(!Application.isEditor)
		{
			//create new intent
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			//image path
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);

			//put image and text in intent
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

			//set the type
			intentObject.Call<AndroidJavaObject>("setType", "image/png");

			//get current activity
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

			//start the activity by sending the intent data
			currentActivity.Call("startActivity", intentObject);
		}

		// The watermark was on screen for the shared capture. Hiding it here keeps it out of the
		// popup's later capture.
		txtMark.gameObject.SetActive (false);
		txtLink.gameObject.SetActive (false);

		// Triggers the popup, which reads the screen again at the end of the next frame.
		boolPop = true;
		isProcessing = false;
	}
}

/*
 * Starts a location lookup and, on success, writes the reported country into the GameManager; the
 * failure, debug and clear handlers do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LocationResult{
	public string city, region, country, isp, org;
}
public class DetectLocationManager : MonoBehaviour {
	public LocationDetection locationDetection;
	// Use this for initialization
	void Start () {
		locationDetection.Debug += Debug;
	}
	
	public void StartGetLocation(){
		locationDetection.GetLocation( OnGetLocationSuccess, OnGetLocationFailed );
	}

	void OnGetLocationSuccess(LocationResult locationResult){
		print ("negara : " + locationResult.country);
        GameObject.Find("GameManager").GetComponent<GameManager>().country = locationResult.country;
    }

	void OnGetLocationFailed(string errorMessage){
	}

	public void ToogleGPS(){
		// Stopping first ends any running lookup and drops its callbacks, so the next
		// StartGetLocation runs in the new mode.
		locationDetection.StopProcess ();
		locationDetection.useGPS = !locationDetection.useGPS;
		print ("GPS " + locationDetection.useGPS.ToString ());
	}

	public void Debug(string message){
	}

	public void Clear(){
	}
}

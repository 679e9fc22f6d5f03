/*
 * Resolves the device's location into a LocationResult in one coroutine: when useGPS is set, GPS
 * coordinates are reverse-geocoded through a web service, then an IP-based lookup fills the fields
 * GPS did not. Callers register success and failure delegates through GetLocation, the coroutine
 * invokes them, and ClearEvent nulls both when it ends. StopProcess cancels the coroutine and
 * drops the callbacks. Progress messages go to the Debug delegate through DebugLog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LocationDetection : MonoBehaviour {

	public delegate void ActionFailed(string result);
	public delegate void ActionSuccess (LocationResult result);

	public ActionFailed OnGetLocationFailed;
	public ActionSuccess OnGetLocationSuccess;

	public ActionFailed Debug;

	public bool useGPS = false;

	[System.Serializable]
	public class GoogleResult{
		public List<GResult> results;
		public string status{get;set;}
	}

	[System.Serializable]
	public class GResult{
		public List<AddressComponent> address_components;
	}

	[System.Serializable]
	public class AddressComponent{
		public string long_name;
		public string short_name;
		public List<string> types;
	}

	class IPResult{
		public string aS, city, country, countryCode, isp, org, query, region, regionName, status, timezone, zip;
		public double lat, lon;
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (transform.gameObject);
	}

	public void GetLocation(){
		StartCoroutine(StartGetLocation());
	}

	public void StopProcess(){
		StopAllCoroutines ();
		ClearEvent ();
	}

	/// <summary>
	/// Callbacks are added with +=, so calling again before a lookup ends runs each callback once
	/// per registration; the parameterless GetLocation adds none.
	/// </summary>
	public void GetLocation( ActionSuccess OnSuccess, ActionFailed OnFailed ){
		OnGetLocationFailed += OnFailed;
		OnGetLocationSuccess += OnSuccess;
		StartCoroutine(StartGetLocation());
	}

	IEnumerator StartGetLocation(){
		bool isLocationFullFill = false;
		LocationResult result = new LocationResult ();
		DebugLog ("Start Get Location, useGPS = " + useGPS);
		if (useGPS) {
			DebugLog ("User enable location = " + Input.location.isEnabledByUser);
			if (Input.location.isEnabledByUser) {
				Input.location.Start ();
				DebugLog ("Start find location");
				// The location service gets up to 20 one-second waits to leave Initializing.
				int maxWait = 20;
				while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) {
					yield return new WaitForSeconds (1);
					DebugLog ("Waiting for " + maxWait);
					maxWait--;
				}

				// Timed out only when the service is still Initializing after the wait loop ran out;
				// it may have started during the last wait step.
				if (Input.location.status == LocationServiceStatus.Initializing) {
					print ("Timed out");
					if (OnGetLocationFailed != null) {
						OnGetLocationFailed ("Timed out");
					}
					DebugLog ("Time Out");
					// Timeout and service failure end the lookup here with only the failure
					// callback; no IP lookup follows.
					ClearEvent ();
					Input.location.Stop ();
					yield break;
				}

				if (Input.location.status == LocationServiceStatus.Failed) {
					if (OnGetLocationFailed != null) {
						OnGetLocationFailed ("Unable to determine device location");
					}
					DebugLog ("Unable to determine device location");
					ClearEvent ();
					Input.location.Stop ();
					yield break;
				} else {
					DebugLog ("Getting data from google");
					string url = "http://maps.googleapis.com/maps/api/geocode/json?latlng=" + Input.location.lastData.latitude + "," + Input.location.lastData.longitude + "&sensor=false";
					WWW www = new WWW (url);
					yield return www;
					if (string.IsNullOrEmpty (www.error)) {
						DebugLog ("Getting data from google success");
						GoogleResult googleResult = JsonUtility.FromJson<GoogleResult> (www.text);
						// Keeps only the first geocoding result; its components are logged and
						// then read.
						googleResult.results.RemoveRange (1, googleResult.results.Count - 1);
						foreach (AddressComponent ac in googleResult.results [0].address_components)
						{
							DebugLog(ac.long_name + ", " + ac.types[0]);
						}
						
						foreach (GResult gR in googleResult.results) {
							// City comes from the level 2 administrative area and region from
							// level 1, each null when the result lacks it. The loop reads the single
							// remaining result and then breaks.
							result.city = gR.address_components.Find (x => x.types.Contains ("administrative_area_level_2"))?.long_name;
							result.region = gR.address_components.Find (x => x.types.Contains ("administrative_area_level_1"))?.long_name;
							result.country = gR.address_components.Find (x => x.types.Contains ("country"))?.long_name;
							break;
						}
						// Marks the GPS data as complete, when it names the country, so the IP lookup
						// below does not overwrite city, region and country.
						isLocationFullFill = result.country != null;
						DebugLog ("Add data from google success");
					} else {
						DebugLog ("Get data from google failed");
						// A failed geocoding request reports failure but still falls through to
						// the IP lookup, which then reports success too.
						if (OnGetLocationFailed != null) {
							OnGetLocationFailed(www.error);
						}
                    }
                    DebugLog ("Stop get location data from google");
				}
				Input.location.Stop ();
			}
		}

		DebugLog ("Start Get location data");
		// The IP lookup runs unless a timeout or service failure ended the coroutine above.
		WWW wwwIP = new WWW ("http://ip-api.com/json");
		yield return wwwIP;
		if (string.IsNullOrEmpty (wwwIP.error)) {
			DebugLog ("Get location data success");
			// JsonUtility maps the JSON keys to IPResult fields by name.
			IPResult ipResult = JsonUtility.FromJson<IPResult> (wwwIP.text);
			// City, country and region come from the IP answer only when GPS gave no country; isp
			// and org always come from it.
			if (!isLocationFullFill) {
				result.city = ipResult.city;
				result.country = ipResult.country;
				result.region = ipResult.regionName;
			}
			result.isp = ipResult.isp;
			result.org = ipResult.org;
		} else {
			DebugLog ("Error get location data");
			// When the IP request fails and no city is known, country becomes the name of the
			// system language, such as "English".
			if (string.IsNullOrEmpty (result.city)) {
				result.country = Application.systemLanguage.ToString();
			}
		}
		// Success is reported after either branch above, then both callbacks are cleared.
		if (OnGetLocationSuccess != null) {
			OnGetLocationSuccess (result);
		}
		ClearEvent ();
	}

	/// <summary>
	/// Nulling both delegates ends every registration, so each GetLocation(OnSuccess, OnFailed)
	/// call serves at most one lookup.
	/// </summary>
	void ClearEvent(){
		OnGetLocationFailed = null;
		OnGetLocationSuccess = null;
	}

	void DebugLog(string message){
		if (Debug != null) {
			Debug (message);
		}
	}
}

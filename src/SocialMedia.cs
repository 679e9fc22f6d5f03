/*
 * Builds share links that carry the latest score and the current area name, and opens them with
 * Application.OpenURL: one for a tweet intent and one for a Facebook feed dialog.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SocialMedia : MonoBehaviour {
	private const string Address = "http://twitter.com/intent/tweet";
	string Caption;
	string AppID = "YOUR_FACEBOOK_APP_ID";
	string Link = "http://studio.example/killerdash";
	string Picture = "http://studio.example/killerdash/killerdash.png";
	string Description = "Unleash the beast within!";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Map values with no case fall back to the INDONESIA area name set before the switch.
	/// </summary>
	private string GetMapName(){
		GameManager GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		string MapName = "Puspitara Area"; 
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			MapName = "Puspitara Area"; 
			break;
		case DataManager.MapName.JAPAN:
			MapName = "Zipang Area"; 
			break;
		case DataManager.MapName.BRAZIL:
			MapName = "Paraiso Area"; 
			break;
		case DataManager.MapName.AMERICA:
			MapName = "Freedomia Area"; 
			break;
		case DataManager.MapName.ARAB:
			MapName = "Burai Area"; 
			break;
		case DataManager.MapName.RUSSIA:
			MapName = "Bruskovia Area"; 
			break;
		default:
			break;
		}
		return MapName;
	}

	public void Sharetweet() {
		ScoringController SC = GameObject.Find ("Controller").GetComponent<ScoringController> ();
		Application.OpenURL (Address+"?"+"text=" + WWW.EscapeURL("My new score in #KillerDash is "+ SC.newScoreGO + ", " + this.GetMapName() + ", beat me if you can! " + Link)+"&url=" + WWW.EscapeURL("\t") + "&related=" + WWW.EscapeURL("\t") + "&lang=" + WWW.EscapeURL("en"));
	}

	public void FacebookShare(){
		ScoringController SC = GameObject.Find ("Controller").GetComponent<ScoringController> ();
		// Caption is rebuilt from the current score on each call.
		Caption = "My new score in Killer Dash is "+ SC.newScoreGO + ", " + this.GetMapName() + ", beat me if you can!";
		Application.OpenURL ("https://www.facebook.com/dialog/feed?app_id=" + AppID + "&link=" + Link + "&picture=" + Picture + "&caption=" + SpaceHere(Description) + "&description=" + SpaceHere(Caption) + "&redirect_uri=http://www.facebook.com/");
	}

	/// <summary>
	/// Encodes spaces only, so "beat me" becomes "beat%20me"; every other character is passed as it
	/// is.
	/// </summary>
	private string SpaceHere(string val){
		return val.Replace(" ", "%20");
	}
}

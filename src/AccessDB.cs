/*
 * Posts a user's ID, coin total and two timestamps to web scripts through Unity's WWW class. Start
 * fills the fields and sends them as an update. Update sends a create request with 500 coins when
 * boolSentData is raised and CVDB is Create_UserTb. Both posting methods clear boolSentData, so
 * each raised flag produces one request. CheckIdUserTb is a coroutine that sends a GET for a fixed
 * ID and prints the reply text.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine.UI;

public class AccessDB : MonoBehaviour 
{
	/// <summary>
	/// Chooses which request Update builds once boolSentData is raised; only the Create_UserTb case
	/// does any work.
	/// </summary>
	public enum CreateValueDB {Create_UserTb,Create_TotalCoinTb,Create_LastLoginTb,Create_CoinTimeStamp}
	public CreateValueDB CVDB;

	public string userID_unity3d;
	public int totalCoin_unity3d;
	public string lastLogin_unity3d;
	public string coinTimeStamp_unity3d;

	public bool boolSentData;

	private WWW getDataUserTb;
	public string idCheck_unity3d;

	private WWW CheckUpdateUserTb;
    // Use this for initialization
    void Start() {
        userID_unity3d = "B";
		totalCoin_unity3d = 700;
		// The date is followed by the hour, minute and second as two digits each, so a time of
		// 9:05:03 ends in ":09:05:03".
		lastLogin_unity3d = string.Format ("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}",DateTime.Now,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);
		coinTimeStamp_unity3d = string.Format ("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}",DateTime.Now,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);

		UpdateUserTb ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (boolSentData == true) 
		{
			switch (CVDB) 
            {
			case CreateValueDB.Create_UserTb:
				userID_unity3d = "B";
				totalCoin_unity3d = 500;
				lastLogin_unity3d = string.Format ("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}",DateTime.Now,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);
				coinTimeStamp_unity3d = string.Format ("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}",DateTime.Now,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);

				CreateUserTb ();
				break;
			case CreateValueDB.Create_TotalCoinTb:
				break;
			case CreateValueDB.Create_LastLoginTb:
				break;
			case CreateValueDB.Create_CoinTimeStamp:
				break;
			}
		}
	}

	public void CreateUserTb()
    {
		WWWForm form = new WWWForm();
		form.AddField("UserID_php",userID_unity3d);
		form.AddField("TotalCoin_php",totalCoin_unity3d);
		form.AddField("LastLogin_php",lastLogin_unity3d.ToString());
		form.AddField("CoinTimeStamp_php",coinTimeStamp_unity3d);

		WWW data_Post = new WWW("http://localhost/KadekDB/CreateUserTb.php",form);
		// Cleared here so the next Update does not build and post the same create request again.
		boolSentData = false;
	}

	public IEnumerator CheckIdUserTb()
    {
		idCheck_unity3d = "JANCOK";
		getDataUserTb = new WWW("http://localhost/KadekDB/CheckIdUserTb.php?id_php="+idCheck_unity3d);
		yield return getDataUserTb;
		// The text is read only after the yield, when the request has finished.
		string itemData = getDataUserTb.text;

		print(itemData);
	}

	public void UpdateUserTb()
    {
		WWWForm updateForm = new WWWForm();
		updateForm.AddField("UserID_php",userID_unity3d);
		updateForm.AddField("TotalCoin_php",totalCoin_unity3d);
		updateForm.AddField("LastLogin_php",lastLogin_unity3d.ToString());
		updateForm.AddField("CoinTimeStamp_php",coinTimeStamp_unity3d);
		
		CheckUpdateUserTb = new WWW("http://localhost/KadekDB/UpdateUserTb.php",updateForm);
		boolSentData = false;
	}
}

/*
 * Closes the WhatNew panel, but only after this button's click sound has finished or SFX are
 * muted, so the sound is heard in full.
 */
using UnityEngine;

public class NextButton : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		
	}
	public WhatNew WN;
	bool pushed;
	// Update is called once per frame
	void Update () 
	{
		if((pushed && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX)||(pushed && !gameObject.GetComponent<AudioSource>().isPlaying))
		{
			// Stores tomorrow's date, formatted as dd/MM/yyyy, under LastDate before the panel is
			// hidden.
			PlayerPrefs.SetString("LastDate","" + System.DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
			WN.destroyed = true;
			WN.gameObject.SetActive(false);
		}

	}

	void OnMouseDown()
	{
		GetComponent<SpriteRenderer>().sprite = WN.sprBtn[1];
	}

	void OnMouseUp()
	{
		if(!pushed)
		{
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
			pushed = true;
		}
		GetComponent<SpriteRenderer>().sprite = WN.sprBtn[0];

	}
}

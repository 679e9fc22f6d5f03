using UnityEngine;

/// <summary>
/// Setup only: one end position per news entry, count starting at 1, a half-second delay.
/// </summary>
public class WhatNew : MonoBehaviour {

    public Sprite[] sprBtn;
    public GameObject[] news;
    Vector3[] endPos;
    int count;
    float delay;
    GameManager GM;
    /// <summary>
    /// Read by SplashController; while false, the panel can be shown again.
    /// </summary>
    public bool destroyed = false;

	// Use this for initialization
	void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        endPos = new Vector3[news.Length];
        count = 1;
        delay = 0.5f;
	}
	
	// Update is called once per frame
    void Update()
    {
    }
}

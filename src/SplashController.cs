/*
 * Runs the splash screen. Init caches the GameManager and the saved LastDate. Update then waits
 * for an unpaused game and fetched time, may show the what's-new panel, and once authentication is
 * done and the panel is closed swaps the initial loader for the loading screen after one second.
 */
using UnityEngine;

public class SplashController : MonoBehaviour {
    
    private GameObject logo;
    
    GameManager GM;
    
    bool inited = false;
    float timer = 0;
    public GameObject WN;
    public GameObject loadingScreen;
    public GameObject loadingAwal;
    string lastDate;

    // Use this for initialization
    void Start () {
        Init ();
    }

    void LateUpdate(){
        if(loadingScreen!=null && loadingScreen.activeSelf){
            if(Input.GetMouseButtonUp(0)){
                // While the loading screen is showing, each mouse release replays the KadekRoll
                // animation.
                loadingScreen.GetComponent<MainLoading>().KADEK.GetComponent<Animator>().Play("KadekRoll");
            }
        }
    }
    
    // Update is called once per frame
    void Update () {
        if(inited==true){
            if(!GM.pauseGame){
                if(GM.time_get==true && GM.strArr[0]==lastDate){
                    // The panel is shown only when the login date is not "first" and the panel has
                    // not been destroyed.
                    if(GM.DM.loginDate!="first" && WN.GetComponent<WhatNew>().destroyed==false)
                        WN.SetActive(true);
                }
                if(GM.mWaitingForAuth==false && WN.activeInHierarchy==false && GM.time_get==true){
                    // The timer only grows on frames where the conditions hold and is not cleared
                    // when they fail.
                    timer+=Time.deltaTime;
                    if(timer>=1){
                        timer=0;
                        loadingAwal.SetActive(false);
                        loadingScreen.SetActive(true);
                        // Clearing inited stops Update from repeating the swap. A later Init call
                        // re-arms it.
                        inited = false;
                    }
                }
            }
        }
    }

    //Initialize the game
    public void Init(){
        timer = 0;
        // When no LastDate is saved, today's date in dd/MM/yyyy format is used.
        lastDate = PlayerPrefs.GetString("LastDate", string.Empty + System.DateTime.Now.ToString("dd/MM/yyyy"));
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        inited = true;

    }
}

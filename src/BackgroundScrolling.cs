/*
 * Keeps an endless row of street sprites scrolling behind the player and fades a night filter in
 * and out. Init builds a pool of five street objects from one prefab and places the first two;
 * Update then recycles any piece that falls far enough behind the player and calls LoadStreet to
 * put it back just past the active pieces. Transisi queues a change of street kind that the
 * recycling switch steps through. A timer started in Update, or a call to changeDay, starts an
 * alpha fade that Update advances each frame until it finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundScrolling : MonoBehaviour
{
    /// <summary>
    /// Street prefabs indexed by street kind 0 to 3; only their sprites are copied onto the pooled
    /// objects.
    /// </summary>
    public GameObject[] street;
    public int indexStreet;
    public List<GameObject> listStreet;

    Vector3 posLoad;
    public bool transit;
    /// <summary>
    /// Street kind to use at the next recycle; the switch in Update reads it and moves it on.
    /// </summary>
    public int changeStreet;

    public float moveSpeed;

    GameManager GM;
    SpriteRenderer bg_night;

    public bool night;
    public bool startDayTransition;

    /// <summary>
    /// Current alpha of the night filter while a fade runs, from 0 for day to 1 for night.
    /// </summary>
    float countNight;

    /// <summary>
    /// Seconds of unpaused play since the last automatic day or night switch.
    /// </summary>
    float timerNight;

    // Use this for initialization
    void Start()
    {

    }

    public void Init(GameObject[] prefabStreets, Vector3 posisi, int idxStreet = 0, bool night = false )
    {
        street = prefabStreets;
        posLoad = posisi;
        transit = false;
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        bg_night = GameObject.Find("Main Camera/night_filter").GetComponent<SpriteRenderer>();
        bg_night.color = new Color(1f, 1f, 1f, 0);
        countNight = 0;
        startDayTransition = false;
        
        indexStreet = idxStreet;
        changeStreet = idxStreet;

        listStreet = new List<GameObject>();
        // Every pooled piece starts as the starting prefab, and only the first stays active, so
        // LoadStreet finds it and places the next piece right after it.
        for (int i = 0; i < 5; i++)
        {
            GameObject temp = Instantiate(street[indexStreet], posLoad, Quaternion.identity) as GameObject;
            listStreet.Add(temp);

            if (i > 0)
            {
                listStreet[i].SetActive(false);
            }
        }

        LoadStreet();
        // This tests the parameter, not the field, so a night start begins a fade rather than
        // showing night at once.
        if (night)
            changeDay();
    }

    public void changeDay()
    {
        night = !night;
        // Fading to night starts from the 0 that Init or the last fade left in countNight.
        if (!night) countNight = 1; //change to day, start at 1 and fade down to 0

        startDayTransition = true;
    }

    public void Transisi()
    {
        // Only plain kinds 0 and 2 queue the next kind, so calls made during a bridge or tunnel
        // leave changeStreet unchanged.
        if(indexStreet == 0)
        {
            changeStreet = 1;
        }
        if (indexStreet == 2)
        {
            changeStreet = 3;
        }
        transit = true;
    }
	
	// Update is called once per frame
	void Update () {

        if (!GM.pauseGame)
        {
            timerNight += Time.deltaTime;
            // After 180 seconds, unless a fade is running or a boss is loaded, day and night swap.
            if (timerNight >= 180 && !startDayTransition && !GetComponent<BossController>().bossLoaded)
            {
                changeDay();
                timerNight = 0;
            }


            if (night && startDayTransition)
            {
                //day to night
                countNight += Time.deltaTime * 0.1f;
                // At 0.1 per second, the fade reaches 0.95 after about 9.5 seconds and then snaps
                // to fully opaque.
                if (countNight > 0.95f)
                {
                    bg_night.color = new Color(1f, 1f, 1f, 1f);
                    startDayTransition = false;
                    countNight = 0;
                }
                else
                {
                    bg_night.color = new Color(1f, 1f, 1f, countNight);
                }
            }
            else if (!night && startDayTransition)
            {
                //night to day
                countNight -= Time.deltaTime * 0.1f;
                if (countNight < 0.05f)
                {
                    bg_night.color = new Color(1f, 1f, 1f, 0);
                    startDayTransition = false;
                    countNight = 0;
                }
                else
                {
                    bg_night.color = new Color(1f, 1f, 1f, countNight);
                }
            }


            //scrolling background
            for (int i = 0; i < listStreet.Count; i++)
            {
                // For example, with a sprite 10 wide and the player 20 past its start, a piece
                // whose x is 5 or less is recycled.
                if (listStreet[i].activeInHierarchy)
                    if (listStreet[i].transform.position.x <= GetComponent<ObjectController>().KADEK.transform.position.x - GM.DM.kadekInitPos.x - listStreet[i].GetComponent<SpriteRenderer>().bounds.size.x * 1.5)
                    {
                        //determine next street
                        listStreet[i].SetActive(false);
                        // Kinds run 0 repeatedly, then 1 then 2 after Transisi, 2 repeatedly, then
                        // 3 then back to 0; kinds 1 and 3 each move changeStreet on so they appear
                        // once.
                        switch (changeStreet)
                        {
                            case 0:
                                indexStreet = 0;
                                break;
                            case 1:
                                indexStreet = 1;
                                changeStreet = 2;
                                break;
                            case 2:
                                indexStreet = 2;
                                break;
                            case 3:
                                indexStreet = 3;
                                changeStreet = 0;
                                break;
                            default:
                                break;
                        }
                        if (indexStreet == 2)
                        {
                            GameObject.Find("Controller").GetComponent<ObjectController>().transit = true;
                        }

                        LoadStreet();
                    }
            }
        }

    }

    /// <summary>
    /// Places the next piece right after the first active piece in the pool, or at the last stored
    /// position if none is active.
    /// </summary>
    void LoadStreet()
    {
        int count = 0;
        for (count = 0; count < listStreet.Count; count++)
        {
            if (listStreet[count].activeInHierarchy)
            {
                posLoad.x = listStreet[count].transform.position.x + listStreet[count].GetComponent<SpriteRenderer>().bounds.size.x;
                break;
            }
        }

        // If the active piece is the last in the list, or no piece is active, wrap to the start of
        // the pool.
        if (count + 1 >= listStreet.Count)
        {
            count = -1;
        }
        //load the first street
        listStreet[count + 1].GetComponent<SpriteRenderer>().sprite = street[indexStreet].GetComponent<SpriteRenderer>().sprite;
        listStreet[count + 1].transform.position = posLoad;
        listStreet[count + 1].SetActive(true);


        posLoad.x = listStreet[count + 1].transform.position.x + listStreet[count + 1].GetComponent<SpriteRenderer>().bounds.size.x;

        //load the second one if bridge or tunnel because of the size
        if (indexStreet == 1 || indexStreet == 3)
        {
            // Bridge and tunnel need the following kind attached too, so LoadStreet moves
            // indexStreet on itself (3 wraps to 0).
            indexStreet += 1;
            if (indexStreet > 3)
                indexStreet = 0;

            // Same wrap for the second slot, so count + 2 lands on index 0.
            if (count + 2 >= listStreet.Count)
            {
                count = -2;
            }

            listStreet[count + 2].GetComponent<SpriteRenderer>().sprite = street[indexStreet].GetComponent<SpriteRenderer>().sprite;
            listStreet[count + 2].transform.position = posLoad;
            listStreet[count + 2].SetActive(true);
        }
    }
}

/*
 * One script drives two objects, told apart by name: the object named CheatCodeArea counts mouse
 * releases and opens the cheat pop-up on the tenth, while the one named Btn_Yes reads the typed
 * text and turns on the matching cheat flags in the GameManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CheatCode : MonoBehaviour
{
    #region CHEAT_CODE

    /// <summary>
    /// Codes are compared after the input is lower-cased and trimmed, so " Unleash The Beast "
    /// matches FREE_RAGE; CHEAT_ALL matches every flag.
    /// </summary>
    private const string UNLOCK_ALL_MAP = "all around the world";
    private const string INVICIBILITY = "kadek siah ku aing";
    private const string FREE_COSTUME = "gear of kadek";
    private const string FREE_RAGE = "unleash the beast";
    private const string CHEAT_ALL = "pelralor manse";

    public GameObject popUp;
    public Sprite[] sprBtn;
    public Text deviceID, inputTxt;
    private GameManager GM;
    private int countCC;
    private string cheat;

    private PolygonCollider2D pc;
    #endregion
    // Start is called before the first frame update
    void Start()
    {
        countCC = 0;
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        cheat = string.Empty;
        if (name == "CheatCodeArea")
        {
            pc = GetComponent<PolygonCollider2D>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The area's collider is off while any active object named Setting exists, so clicks there
        // are not counted.
        if (GameObject.Find("Setting") != null && name == "CheatCodeArea")
        {
            pc.enabled = false;
        }
        else if(name == "CheatCodeArea" && GameObject.Find("Setting") == null)
        {
            pc.enabled = true;
        }
    }

    private void OnMouseDown()
    {
        if (name == "Btn_Yes")
        {
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
            GetComponent<SpriteRenderer>().sprite = sprBtn[1];
        }
    }

    private void OnMouseUp()
    {
        if (name == "Btn_Yes")
        {
            GetComponent<SpriteRenderer>().sprite = sprBtn[0];
            cheat = inputTxt.text.ToLower().Trim();
            // Each flag is ORed in, so a flag once on stays on; a later wrong code clears nothing.
            GM.cheatMapActive |= cheat == UNLOCK_ALL_MAP || cheat == CHEAT_ALL;
            GM.cheatHealthActive |= cheat == INVICIBILITY || cheat == CHEAT_ALL;
            GM.cheatCostume |= cheat == FREE_COSTUME || cheat == CHEAT_ALL;
            GM.cheatRage |= cheat == FREE_RAGE || cheat == CHEAT_ALL;
            GM.cheatActivated |= GM.cheatMapActive || GM.cheatHealthActive || GM.cheatCostume || GM.cheatRage;
            popUp.SetActive(false);
        }
        else
        {
            // Any object with this script not named Btn_Yes counts here; the count resets to zero
            // when the pop-up opens.
            countCC++;
            if (countCC >= 10)
            {
                countCC = 0;
                popUp.SetActive(true);
            }
        }
    }
}

/*
 * Keeps inspector-assigned references to the game's prefabs, sprites and textures on one object:
 * title art, the main character and its shadows, bosses, obstacles and streets per level,
 * explosions, power-ups, character faces, weather screens, pop-up parts and extra effects. Start
 * calls Init, which keeps the object alive across scene loads so these references stay set after a
 * scene change.
 */
using UnityEngine;

public class AssetsManager:MonoBehaviour
{
    //LogoPelraLor
    public GameObject logoPelraLor, bg_MainMenu, tittle_Kadek, tittle_KadekIndo;
    /// <summary>
    /// KADEK and KADEK_SHADOW are separate arrays; nothing here ties their lengths or orders
    /// together.
    /// </summary>
    public GameObject[] KADEK, KADEK_SHADOW;
    //KADEK SLASH
    public Sprite[] KADEK_RAGE1_SLASH, KADEK_RAGE2_SLASH;
    //VICTIM
    public GameObject victim;
    public Texture2D[] victimSlashList;
    //BOSS
    public Texture2D[] obsSlashList, obsSlashList2, obsSlashList3, obsSlashList4, obsSlashList5, obsSlashList6;
    /// <summary>
    /// Seven boss objects: one for each numbered level 1 to 6, plus BossLv5Alt beside BossLv5.
    /// </summary>
    public GameObject BossLv1, BossLv2, BossLv3, BossLv4, BossLv5, BossLv5Alt, BossLv6;
    public GameObject bossAlert;
    //OBSTACLE
    public GameObject[] obstacle1st, obstacle2nd, obstacle3rd, obstacle4th, obstacle5th, obstacle6th, bulletObjects;
    public Sprite[] alert;
    //BACKLOADING
    public GameObject[] street1st, street2nd, street3rd, street4th, street5th, street6th;
    public Sprite[] bossLvl1, bossLvl2, bossLvl3, bossLvl4, bossLvl5, bossLvl6;
    //MINI EXPLOSION
    public GameObject miniExplosion;
    public GameObject largeExplosion;
    //Power Up
    public GameObject PU;
    public Sprite[] PowerUp;
    //Character
    public Sprite[] KadekFace, BossLv1Face, BossLv2Face,
                    BossLv3Face, BossLv4Face, BossLv5Face, BossLv6Face, sprSoldier;
    //Weather
    public GameObject whiteScreen, sandScreen, blizzardScreen, rainScreen;
    //Pop Up
    public GameObject GameOver, GameOver_Tittle,
        GO_BtnPlay, GO_BtnLB, GO_BtnReincar, GO_BtnMainMenu,
    PopUp_Setting;
    //Button
    public Sprite[] MenuButton, SettingButton, GOButton, GOBackground, tittleKadek;
    //Set ActiveFalse
    public GameObject PopQuit, PopConfirm, PopIMShop, PopCoinGet, PopDailyLogin, PopCostumeSelect;
    //Extra Elements
    public GameObject KadekShocked, Drone, blood;
    public GameObject[] bloodRage;
    public GameObject kadeksiah, clinkEffect;

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init()
    {
        // Unity applies DontDestroyOnLoad only to root objects, so this keeps the holder only
        // while it has no parent; Init is public and can also be called outside Start.
        DontDestroyOnLoad(transform.gameObject);
    }
}

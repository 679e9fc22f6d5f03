using System;
using UnityEngine;

public class Adslovin: MonoBehaviour
{
    private GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        // The SDK reports events by the object's name, so this object must keep its name for
        // onAppLovinEventReceived to be called.
        AppLovin.SetUnityAdListener(gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Event strings are matched with Contains in this order, and the first match wins.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // The format would look like REWARDAPPROVEDINFO|{amount}|{currency_type}
            // Such as REWARDAPPROVEDINFO|15.5|Yay Points
            String evttype = "|";
            string[] evParams = ev.Split(evttype.ToCharArray());

            double bonus = double.Parse(evParams[1], System.Globalization.CultureInfo.InvariantCulture);
        }

        // LOADEDREWARDED
        else if (ev.Contains("LOADEDREWARDED"))
        {
        }

        // LOADREWARDEDFAILED
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
        }

        // HIDDENREWARDED
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // Closing a rewarded ad grants 10 coins. updateCoin(0) refreshes the display, and the
            // next ad is loaded right away so one is ready for the next request.
            GM.DM.totalCoin += 10;
            GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(0);
            AppLovin.LoadRewardedInterstitial();
        }
    }
}

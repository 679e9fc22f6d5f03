// Stand-in for the AppLovin ads SDK: one rewarded ad at a time; showing it ends at once with HIDDENREWARDED sent to the listener object.
using UnityEngine;

public static class AppLovin
{
	static bool adReady;
	static string listenerName;

	internal static void Reset() { adReady = false; listenerName = null; }

	public static void InitializeSdk()
	{
		Debug.Log("AppLovin: InitializeSdk");
	}

	public static void SetUnityAdListener(string objectName)
	{
		listenerName = objectName;
	}

	public static void LoadRewardedInterstitial()
	{
		adReady = true;
	}

	public static bool IsIncentInterstitialReady()
	{
		return adReady;
	}

	// Shows the loaded ad, which is then used up; the ad closes at once.
	public static void ShowRewardedInterstitial()
	{
		if (!adReady)
		{
			Debug.Log("AppLovin: no rewarded ad ready");
			return;
		}
		adReady = false;
		Debug.Log("AppLovin: rewarded ad shown");
		GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
		if (listener == null)
		{
			Debug.Log("AppLovin: no listener object \"" + listenerName + "\"");
			return;
		}
		listener.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
	}
}

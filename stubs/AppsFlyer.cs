// Stand-in for the AppsFlyer tracking SDK: events are printed, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key)
	{
		Debug.Log("AppsFlyer: key set");
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		List<string> pairs = new List<string>();
		if (eventValues != null)
		{
			foreach (KeyValuePair<string, string> pair in eventValues)
				pairs.Add(pair.Key + "=" + pair.Value);
		}
		Debug.Log("AppsFlyer: " + eventName + " {" + string.Join(", ", pairs) + "}");
	}
}

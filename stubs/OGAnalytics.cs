// Stand-in for the OG kit's analytics wrapper around the GameAnalytics service: it logs each event
// it would send, and keeps the once-only events it has sent in PlayerPrefs.
using UnityEngine;
using GameAnalyticsSDK;

public class OGAnalytics : Singleton<OGAnalytics>
{
	public bool LogEnabled { get; set; }

	public void Init(string gameKeyIOS, string secretKeyIOS, string gameKeyAndroid, string secretKeyAndroid, string[] customDimensions01, string[] customDimensions02, string[] customDimensions03, string[] resourceCurrencies, string[] resourceItemTypes)
	{
		Send(string.Format("init: currencies {0}; item types {1}", string.Join(",", resourceCurrencies), string.Join(",", resourceItemTypes)));
	}

	public void ResourceEvent(GA_Resource.GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
	{
		Send(string.Format("resource {0} {1} {2} {3}:{4}", flowType, currency, amount, itemType, itemId));
	}

	public void DesignEvent(string part1, string part2, string part3, float value)
	{
		Send(string.Format("design {0}:{1}:{2} = {3}", part1, part2, part3, value));
	}

	/// <summary>Sends the event the first time its id comes, and never again.</summary>
	public void DesignEventOnlyOnce(string id, string part1, string part2, string part3, int appTimeInSeconds)
	{
		string key = "OGAnalytics.Once." + id;
		if (PlayerPrefs.GetInt(key, 0) == 1) return;
		PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.Save();
		DesignEvent(part1, part2, part3, appTimeInSeconds);
	}

	public void DesignEventSplitNTimes(string part1, string part2, string part3, int appTimeInSeconds)
	{
		DesignEvent(part1, part2, part3, appTimeInSeconds);
	}

	/// <summary>A progression event for each interval that the score passed and the previous best had not.</summary>
	public void EndlessProgressEvent(int score, int previousHighscore, string levelUnit, int[] intervals)
	{
		foreach (int interval in intervals)
			if (previousHighscore < interval && score >= interval)
				Send(string.Format("progression Complete:Endless:{0}{1}", levelUnit, interval.PadZero(3)));
	}

	static void Send(string analyticsEvent)
	{
		Debug.Log("[ OGAnalytics ] " + analyticsEvent);
	}
}

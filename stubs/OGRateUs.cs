// Stand-in for the OG kit's rate-us service, which asks the player to rate the app in its store:
// it logs each alert it would show, and every alert closes as "No". The time of the last incentive
// alert and the feedback prompts shown are kept in PlayerPrefs.
using System;
using UnityEngine;

public class OGRateUs : Singleton<OGRateUs>
{
	const string LastIncentMinuteKey = "OGRateUs.LastIncentMinute";
	const string FeedbackPromptsKey = "OGRateUs.FeedbackPrompts";

	public bool LogEnabled { get; set; }

	public Action<bool, bool> onRateUsAlertClosedDelegate;
	public Action onRateUsTutorialShownDelegate;
	public Action onRateUsTutorialClosedDelegate;

	private int maxNumOfFeedbackPrompt;
	private string askTitle, askMessage, askTitleIncent, askMessageIncent;

	public void Init(string sku, string appleAppId, string androidPackageName, string hostName, int maxNumOfFeedbackPrompt, string askTitle, string askMessage, string thankTitle, string thankMessage, string askTitleIncent, string askMessageIncent, string thankTitleIncent, string thankMessageIncent)
	{
		this.maxNumOfFeedbackPrompt = maxNumOfFeedbackPrompt;
		this.askTitle = askTitle;
		this.askMessage = askMessage;
		this.askTitleIncent = askTitleIncent;
		this.askMessageIncent = askMessageIncent;
	}

	public void ShowNonincentRateUs()
	{
		Alert(askTitle, askMessage, false);
	}

	/// <summary>
	/// The incentive alert comes once the app has run firstGap minutes, and then no sooner than
	/// subsequentGap minutes after the last one.
	/// </summary>
	public void ShowIncentRateUsIfConditions(int firstGapInMinutes, int subsequentGapInMinutes)
	{
		int minutes = Singleton<OGStats>.Instance.AppTimeInSeconds / 60;
		int last = PlayerPrefs.GetInt(LastIncentMinuteKey, -1);
		if (last < 0 ? minutes < firstGapInMinutes : minutes - last < subsequentGapInMinutes) return;
		_ShowIncentRateUs();
	}

	public void _ShowIncentRateUs()
	{
		PlayerPrefs.SetInt(LastIncentMinuteKey, Singleton<OGStats>.Instance.AppTimeInSeconds / 60);
		PlayerPrefs.Save();
		Alert(askTitleIncent, askMessageIncent, true);
	}

	public void _ShowIncentRateUsWithConditions()
	{
		ShowIncentRateUsIfConditions(OG.Remote.Config.OGRateUsIncentAlertFirstTimeGapInMinutes, OG.Remote.Config.OGRateUsIncentAlertSubsequentGapInMinutes);
	}

	public void _ShowNonincentRateUs()
	{
		ShowNonincentRateUs();
	}

	public void _ShowFeedback()
	{
		int shown = PlayerPrefs.GetInt(FeedbackPromptsKey, 0);
		if (shown >= maxNumOfFeedbackPrompt) return;
		PlayerPrefs.SetInt(FeedbackPromptsKey, shown + 1);
		PlayerPrefs.Save();
		Debug.Log("[ OGRateUs ] feedback prompt shown");
	}

	public void _ClearData()
	{
		PlayerPrefs.DeleteKey(LastIncentMinuteKey);
		PlayerPrefs.DeleteKey(FeedbackPromptsKey);
		PlayerPrefs.Save();
	}

	void Alert(string title, string message, bool isIncent)
	{
		if (onRateUsTutorialShownDelegate != null) onRateUsTutorialShownDelegate();
		Debug.Log(string.Format("[ OGRateUs ] alert: {0} / {1} -> No", title, message));
		if (onRateUsAlertClosedDelegate != null) onRateUsAlertClosedDelegate(false, isIncent);
		if (onRateUsTutorialClosedDelegate != null) onRateUsTutorialClosedDelegate();
	}
}

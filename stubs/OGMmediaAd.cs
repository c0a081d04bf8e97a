// Stand-in for the OG kit's wrapper around the MMedia ad SDK: no ad is fetched or shown. It logs
// what it would show, keeps the banner's state and the time of the last banner refresh and
// interstitial, and raises MmediaAdAgent's interstitial events as an ad opens and closes.
using UnityEngine;

public class OGMmediaAd : Singleton<OGMmediaAd>
{
	public bool LogEnabled { get; set; }

	private bool isBannerShown;
	private float lastBannerRefresh;
	private float lastInterstitial = float.NegativeInfinity;

	public void Init(string iosBannerApId, string iosRectangleApId, string iosInterstitialApId, string androidBannerApId, string androidRectangleApId, string androidInterstitialApId, bool isTesting, int bannerAutoRefreshIntervalInSeconds)
	{
		Show("init: banner " + androidBannerApId + ", interstitial " + androidInterstitialApId);
	}

	public void LoadBannerAd(MmediaAd.AdLayout layout)
	{
		lastBannerRefresh = Time.time;
		Show("banner loaded at " + layout);
	}

	public void LoadInterstitialAd()
	{
		Show("interstitial loaded");
	}

	public void ShowBannerAd()
	{
		if (isBannerShown) return;
		isBannerShown = true;
		Show("banner shown");
	}

	public void HideBannerAd()
	{
		if (!isBannerShown) return;
		isBannerShown = false;
		Show("banner hidden");
	}

	public void _RefreshBannerAd()
	{
		lastBannerRefresh = Time.time;
		Show("banner refreshed");
	}

	public void RefreshBannerAdIfLongerThan(int seconds)
	{
		if (Time.time - lastBannerRefresh >= seconds) _RefreshBannerAd();
	}

	/// <summary>The interstitial opens, and closes at once as no one watches it here.</summary>
	public void _ShowInterstitialAd()
	{
		lastInterstitial = Time.time;
		Show("interstitial shown");
		if (MmediaAdAgent.OnPresentScreenInterstitial != null) MmediaAdAgent.OnPresentScreenInterstitial();
		Show("interstitial closed");
		if (MmediaAdAgent.OnDismissScreenInterstitial != null) MmediaAdAgent.OnDismissScreenInterstitial();
		LoadInterstitialAd();
	}

	public bool ShowInterstitialAdIfLongerThan(int seconds)
	{
		if (Time.time - lastInterstitial < seconds) return false;
		_ShowInterstitialAd();
		return true;
	}

	static void Show(string what)
	{
		Debug.Log("[ OGMmediaAd ] " + what);
	}
}

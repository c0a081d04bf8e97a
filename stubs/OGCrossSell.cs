// Stand-in for the OG kit's cross-sell service, which promotes the maker's other apps: no config
// is downloaded and no app is installed here. It logs what it would show or fetch, keeps the time
// of the last full-screen ad, and closes each ad with its cross button.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CsApp
{
	public CsAppConfig appConfig;
}

public class CsAppConfig
{
	public string appTitle;
	public string sku;
}

public class OGCrossSell : Singleton<OGCrossSell>
{
	public bool LogEnabled { get; set; }

	public Action onAdPopupDelegate;
	public Action onCrossButtonClickedDelegate;
	public Action onTickButtonClickedDelegate;
	public Action<List<CsApp>> onAppInstalledDelegate;

	private string sku;
	private string hostName;
	private string environment;
	private float lastFullAd = float.NegativeInfinity;

	public void Init(string sku, string hostName, string environment, int downloadConfigOnlyAfterXHours, bool isAutoDownload)
	{
		this.sku = sku;
		this.hostName = hostName;
		this.environment = environment;
		Show(string.Format("init {0} ({1}), config every {2} h", sku, environment, downloadConfigOnlyAfterXHours));
	}

	public bool ShowFullAdIfLongerThan(int seconds)
	{
		if (Time.time - lastFullAd < seconds) return false;
		_ShowFullAd();
		return true;
	}

	public void _ShowFullAd()
	{
		lastFullAd = Time.time;
		Show("full ad shown");
		if (onAdPopupDelegate != null) onAdPopupDelegate();
		Show("full ad closed with its cross button");
		if (onCrossButtonClickedDelegate != null) onCrossButtonClickedDelegate();
	}

	public void _DownloadStagingConfig() { Show("would download " + hostName + " staging config for " + sku); }
	public void _DownloadLiveConfig() { Show("would download " + hostName + " live config for " + sku); }
	public void _PrintMyCsConfig() { Show(string.Format("my app: {0} ({1}), {2}", sku, environment, OGConstant.AppDisplayName)); }
	public void _TestThisAppDeepLinkSetup() { Show("deep link " + OGConstant.DeepLinkScheme + "://"); }
	public void _PrintPriority() { Show("no apps to promote"); }
	public void _PrintPriorityConfig() { Show("no priority config"); }
	public void _PrintCrossSellConfig() { Show("no server config"); }
	public void _ClearData() { lastFullAd = float.NegativeInfinity; Show("data cleared"); }

	static void Show(string what)
	{
		Debug.Log("[ OGCrossSell ] " + what);
	}
}

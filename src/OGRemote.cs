using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Remote config: Config starts from the copy stored on disk, or the built-in defaults, and is
/// replaced by the one downloaded from the OG server, which is then stored.
/// </summary>
public class OGRemote : Singleton<OGRemote>
{
	/// <summary>
	/// Every value the game reads, with its built-in default.
	/// </summary>
	[System.Serializable]
	public class RemoteConfig
	{
		public string ConfigSource = "local";
		public int ConfigVersion = 0;
		public int OGCrossSellDownloadConfigOnlyAfterXHours = 24;
		public int OGCrossSellShowFirstFullAdAfterXSeconds = 300;
		public int OGCrossSellFullAdPopupIntervalInSeconds = 600;
		public int OGRateUsMaxNumOfFeedbackPrompt = 1;
		public int OGRateUsIncentCoins = 100;
		public int OGRateUsSystemPromptMinimumHighscore = 20;
		public int OGRateUsIncentAlertFirstTimeGapInMinutes = 5;
		public int OGRateUsIncentAlertSubsequentGapInMinutes = 60;
		public int OGMMediaShowFirstBannerAfterXSeconds = 60;
		public int OGMMediaShowFirstInterstitialAfterXSeconds = 180;
		public int MMediaSecondsBeforeNextBannerRefresh = 45;
		public int MMediaSecondsBeforeNextInterstitial = 180;
	}

	public RemoteConfig Config = new RemoteConfig();

	/// <summary>
	/// Raised after each download; true when its source or version differs from the config before.
	/// </summary>
	public System.Action<bool> onRemoteConfigRefreshedDelegate;

	public bool LogEnabled { get; set; }

	private string sku;
	private string hostName;

	string DiskPath
	{
		get { return Path.Combine(Application.persistentDataPath, "OGRemoteConfig.json"); }
	}

	public void Init(string sku, string hostName)
	{
		this.sku = sku;
		this.hostName = hostName;
		if (File.Exists(DiskPath))
		{
			Config = JsonUtility.FromJson<RemoteConfig>(File.ReadAllText(DiskPath));
		}
		else
		{
			LoadLocalConfig();
		}
		if (LogEnabled)
		{
			Debug.Log(string.Format("OGRemote Init successful! Config {0}-v{1}\n\n", Config.ConfigSource, Config.ConfigVersion));
		}
		_DownloadLiveConfig();
	}

	/// <summary>
	/// Puts back the built-in config.
	/// </summary>
	public void LoadLocalConfig()
	{
		Config = new RemoteConfig();
		if (LogEnabled)
		{
			Debug.Log("[ OGRemote ] Built-in config loaded");
		}
	}

	public void _DownloadStagingConfig()
	{
		StartCoroutine(DownloadConfig("staging"));
	}

	public void _DownloadLiveConfig()
	{
		StartCoroutine(DownloadConfig("live"));
	}

	IEnumerator DownloadConfig(string source)
	{
		string url = string.Format("{0}/api/remote-config/{1}/{2}", hostName, sku, source);
		OGUtil.SendStatusWaitingToBackdoor();
		using (WWW www = new WWW(url))
		{
			yield return www;

			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogWarning("[ OGRemote ] Download from " + url + " failed: " + www.error);
				OGUtil.SendStatusToBackdoor("Download failed");
				yield break;
			}

			RemoteConfig downloaded = JsonUtility.FromJson<RemoteConfig>(www.text);
			bool isNewVersion = downloaded.ConfigVersion != Config.ConfigVersion || downloaded.ConfigSource != Config.ConfigSource;
			Config = downloaded;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(DiskPath, www.text);
			if (LogEnabled)
			{
				Debug.Log(string.Format("[ OGRemote ] Downloaded config {0}-v{1}", Config.ConfigSource, Config.ConfigVersion));
			}
			OGUtil.SendStatusToBackdoor(string.Format("Config {0}-v{1} [ DONE ]", Config.ConfigSource, Config.ConfigVersion));

			if (onRemoteConfigRefreshedDelegate != null)
			{
				onRemoteConfigRefreshedDelegate(isNewVersion);
			}
		}
	}

	public void _PrintDiskConfig()
	{
		Debug.Log("[ OGRemote ] Config on disk: " + (File.Exists(DiskPath) ? File.ReadAllText(DiskPath) : "none"));
	}

	public void _PrintConfig()
	{
		Debug.Log("[ OGRemote ] Current config: " + JsonUtility.ToJson(Config, true));
	}

	/// <summary>
	/// Forgets the stored config and goes back to the built-in one.
	/// </summary>
	public void _ClearData()
	{
		File.Delete(DiskPath);
		LoadLocalConfig();
	}
}

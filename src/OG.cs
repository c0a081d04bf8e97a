using UnityEngine;

/// <summary>
/// The little boy who garrentees proper creation of managers.
/// </summary>
public static class OG {
	/// <summary>
	/// These fields are set once when OG is first used, so each manager instance is created at that
	/// point.
	/// </summary>
	public static GameMgr Root = Singleton<GameMgr>.Instance;

	/**
	 * Tech's primary consumer
	 */
	public static ZenneRoMgr Tech = Singleton<ZenneRoMgr>.Instance;

	/**
	 * Storage domain - main data backup in database file and memory cache
	 */
	public static OGDatastore Datastore = Singleton<OGDatastore>.Instance;

	/**
	 * Stats domain - mostly for averaging online KPIs
	 */
	public static OGStats Stats = Singleton<OGStats>.Instance;

	/* * *
	 * Framework companion manager instances
	 * * */
	public static OGNativeShare Share = Singleton<OGNativeShare>.Instance;
	public static OGRemote Remote = Singleton<OGRemote>.Instance;
	public static OGBackdoor Backdoor = Singleton<OGBackdoor>.Instance;
	public static OGAnalytics Analytics = Singleton<OGAnalytics>.Instance;
	public static OGCrossSell CrossSell = Singleton<OGCrossSell>.Instance;
	public static OGRateUs RateUs = Singleton<OGRateUs>.Instance;
	public static OGMmediaAd MmediaAd = Singleton<OGMmediaAd>.Instance;
	public static OGMat Mat = Singleton<OGMat>.Instance;
}

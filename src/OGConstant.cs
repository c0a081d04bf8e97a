/*
 * Central table of fixed game values read by the other classes: hero names and prices, the
 * continue price, app identity and store links, the datastore schema version, share text,
 * analytics settings, rate-us prompt text and ad settings. Several values are built from others
 * when the type initializes, for example BundleId and the store links from Sku and AppleAppId, so
 * changing one source value changes all of them. GameDb sizes its unlock array from heroName and
 * migrates to OGDatastoreAppDsVersion. ResultScene uses ContinueInitPrice and the share strings.
 */
using System.Collections.Generic;
using UnityEngine;
using Rentelor;
using static OG;

public static class OGConstant
{
    #region SECTION0: GLOBAL STATIC VARIABLES
    /// <summary>
    /// Starting coin balance that GameDb writes for a fresh or version-0 store.
    /// </summary>
    public const int initialCoin = 0;
    #endregion  // SECTION0: GLOBAL STATIC VARIABLES

    #region SECTION1: OUR STATIC VARIABLES
    // Major gamedata of this game
    public static string[] heroName  = {"HeroRocketBoy", "HeroWizard", "HeroRanger", "HeroAgent", "HeroRocketGirl", "HeroWitch", "HeroLoveRanger", "HeroAssassin", "HeroMarauder", "HeroReaper"};
    /// <summary>
    /// Parallel to heroName: the price at index i is for hero i, and index 0 is free to match the
    /// hero unlocked by default. Prices do not rise with index, e.g. index 4 costs 750 while index
    /// 3 costs 1000.
    /// </summary>
    public static int[] heroPrice = { 0, 100, 500, 1000, 750, 550, 350, 750, 1500, 1500 };

    // Continue button
    public readonly static int ContinueInitPrice = 50;
    #endregion  // SECTION1: OUR STATIC VARIABLES

    #region SECTION2: OGEDITOR_APP_CONFIG
    // The hostname that our app mostly interacts with; the setting OG_SERVER_HOST points it elsewhere
    public readonly static string OGServerHostName = System.Environment.GetEnvironmentVariable("OG_SERVER_HOST") ?? "http://gameserver.example";

    // The app stuffs
    public readonly static string AppVersion = "2.0";                      // Current app's version
    public readonly static string Sku = "cannonhero";                              // Just the SKU eg. "zenrunner"
    /// <summary>
    /// Also used as the Android package name and in both Google Play links.
    /// </summary>
    public readonly static string BundleId = "com.rentelor." + Sku;          // Just the app bundle id (same for both apple & android)
    public readonly static string AndroidPackageName = BundleId;
    public readonly static string AppleAppId = "YOUR_APPLE_APP_ID";                         // Just the app's apple id
    public readonly static string AppDisplayName = "Cannon Hero";        // The app name shown on device's home screen
    public readonly static string AppstoreAppName = "Cannon Hero Must Die"; // The app name shown on store
    public readonly static int BuildNumber = 4;									    // Manually increase this number
    public readonly static int GameFps = 60;										// Frame rate of the game

    // Common string constants
    public readonly static string DeepLinkScheme = "com" + "rentelor" + Sku;
    /// <summary>
    /// Each store's pair of links differs only in scheme: the web form opens in a browser, and the
    /// device form opens the store app.
    /// </summary>
    public readonly static string ItunesLinkForWeb = "https://itunes.apple.com/us/app/id" + AppleAppId + "?mt=8";
    public readonly static string ItunesLinkForIOSDevice = "itms-apps://itunes.apple.com/us/app/id" + AppleAppId + "?mt=8";
    public readonly static string GooglePlayLinkForWeb = "https://play.google.com/store/apps/details?id=" + BundleId;
    public readonly static string GooglePlayLinkForAndroidDevice = "market://details?id=" + BundleId;
    #endregion  // SECTION2: OGEDITOR_APP_CONFIG

    #region SECTION3: OGEDITOR_DATASTORE_CONFIG
    // Datastore configurations
    // ######################################################## WARNING ########################################################
    // "when increase data structure, increase avoid incompatibility
    // ######################################################## WARNING ########################################################
    public readonly static int OGDatastoreAppDsVersion = 2;
    #endregion  // SECTION3: OGEDITOR_DATASTORE_CONFIG

    #region SECTION4: OGEDITOR_NATIVESHARE_CONFIG
    // Share message for this app
    public readonly static string OGNativeShareMessage = "Brilliant head shots! I got {0} points in Cannon Hero Must Die!";
    public readonly static string OGNativeShareUrl = "http://share.example/cannonhero";
    #endregion  // SECTION4: OGEDITOR_NATIVESHARE_CONFIG
   
    #region SECTION5: OGEDITOR_ANALYTICS_CONFIG
    // OGAnalytics game keys
    public readonly static string OGAnalyticsGameKeyIOS = "YOUR_ANALYTICS_GAME_KEY_IOS";
    public readonly static string OGAnalyticsSecretKeyIOS = "YOUR_ANALYTICS_SECRET_KEY_IOS";

    public readonly static string OGAnalyticsGameKeyAndroid = "YOUR_ANALYTICS_GAME_KEY_ANDROID";
    public readonly static string OGAnalyticsSecretKeyAndroid = "YOUR_ANALYTICS_SECRET_KEY_ANDROID";

    // OGAnalytics level progression
    public readonly static string OGAnalyticsLevelUnit = "Enemy";
    public readonly static int[] OGAnalyticsEndlessLevelIntervals = { 5, 10, 20, 30, 50, 80, 100, 125, 150, 175, 200 };

    // OGAnalytics resource currency and item types configuration
    public readonly static string[] OGAnalyticsResourceCurrencies = { "Coin", "Character", "CrossSellApp", "Minute" };
    public readonly static string[] OGAnalyticsResourceItemTypes = { "CoinEarn", "CoinSpent", "CharacterBuy", "CharacterReward", "AppCrossed", "AppTimeInMins" };

    // OGAnalytics tuning intervals
    public readonly static List<int> OGAnalyticsTuningIntervalsInMinutes = new List<int> { 1, 3, 5, 10, 15, 20, 25, 30, 60, 120, 180, 240, 300, 600, 1200 };

    // OGAnalytics design events
    public readonly static string[] OGAnalyticsCustomDimension01 = { "v01", "v02", "v03", "v04", "v05", "v06", "v07", "v08", "v09", "v10", "v11", "v12", "v13", "v14", "v15", "v16", "v17", "v18", "v19", "v20" };
    #endregion  // SECTION5: OGEDITOR_ANALYTICS_CONFIG

    #region SECTION6: OGEDITOR_RATEUS_CONFIG
    // OGRateUs
    public readonly static string AskTitle = "Love This Game?";
	public readonly static string AskMessage = "Rate us 5★, please?  :)"; 
	public readonly static string ThankTitle = "Greatly Appreciated!";
	public readonly static string ThankMessage = "Thank you for your kind rating!";

	// OGRateUsInc
	public readonly static string AskTitleIncent = "One Time Offer";
	/// <summary>
	/// {0} takes the coin amount, and the message carries its own line breaks.
	/// </summary>
	public readonly static string AskMessageIncent = "Rate Us 5★ and get {0} FREE coins instantly!\n\nOffer limited to this prompt only";
	public readonly static string ThankTitleIncent = "{0} Free Coins";
	public readonly static string ThankMessageIncent = "Thank you for your kind rating! We have added {0} free coins for you.";
    #endregion  // SECTION6: OGEDITOR_RATEUS_CONFIG

    #region SECTION7: OGEDITOR_MMEDIAAD_CONFIG
    // For ios
    public readonly static string MMediaAdIOSBannerApId = "YOUR_MMEDIA_IOS_BANNER_APID";
    public readonly static string MMediaAdIOSRectangleApId = "YOUR_MMEDIA_IOS_RECTANGLE_APID";
    public readonly static string MMediaAdIOSInterstitialApId = "YOUR_MMEDIA_IOS_INTERSTITIAL_APID";

    // For android
    public readonly static string MMediaAdAndroidBannerApId = "YOUR_MMEDIA_ANDROID_BANNER_APID";
    public readonly static string MMediaAdAndroidRectangleApId = "YOUR_MMEDIA_ANDROID_RECTANGLE_APID";
    public readonly static string MMediaAdAndroidInterstitialApId = "YOUR_MMEDIA_ANDROID_INTERSTITIAL_APID";

    // For both ios & android
    public readonly static int MMediaBannerAutoRefreshIntervalInSeconds = 45;
    #endregion  // SECTION7: OGEDITOR_MMEDIAAD_CONFIG

    #region SECTION8: OG-EDITOR HELPER ONLY (DO NOT TOUCH THIS)
    /// <summary>
    /// Returns IS_DEV_BUILD for Unity debug builds and an empty string otherwise, so a caller gets
    /// at most one define.
    /// </summary>
    public static string DefineFlags
    {
        get
        {
            if (Debug.isDebugBuild)
                return "IS_DEV_BUILD";
            return string.Empty;
        }
    }
    #endregion  // SECTION8: OG-EDITOR HELPER ONLY (DO NOT TOUCH THIS)
}

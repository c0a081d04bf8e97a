/*
 * Sets up a group of service wrappers (datastore, stats, remote config, debug backdoor menu,
 * analytics, cross-sell, rate-us, banner and interstitial ads, attribution) and routes game events
 * between them. InitPlugins runs each setup step in a fixed order, each in its own try/catch so a
 * failing step only logs and the next one still runs. Public scene hooks for the home, level,
 * result and settings scenes gate ads, cross-sell popups and rate-us prompts on app time from
 * OG.Stats and thresholds from OG.Remote.Config, with debug builds using short fixed thresholds.
 * The only shared field, isShowInterstitialAd, carries the result of the result-scene ad step to
 * the rate-us step. The backdoor menu wires debug buttons to all of these services and to the
 * scene hooks.
 */
using UnityEngine;
using System.Collections.Generic;
public class ZenneRoMgr : Singleton<ZenneRoMgr> {
   /// <summary>
   /// Runs when Unity creates the component and sets the frame-rate target from OGConstant.GameFps;
   /// Unity treats this as a request that platform vsync settings can override.
   /// </summary>
   void Awake() {
      // Set Framerate
      Application.targetFrameRate = OGConstant.GameFps;
   }

   /// <summary>
   /// Name of the scene root that InstantiatePrefab looks up with GameObject.Find and creates if
   /// absent; every prefab it spawns is parented under this object.
   /// </summary>
   public const string OGTechnologiesGameObjectName = "OGTechnologies";

   /// <summary>
   /// Written by OGMmediaAd_ResultScene_AfterScoreSavedToDb with whether an interstitial was shown,
   /// and read by OGRateUs_ResultScene_AfterScoreSavedToDb to skip the prompt. It starts false and
   /// is only written when that step's time gate passes, so otherwise it keeps its earlier value.
   /// </summary>
   private bool isShowInterstitialAd;

   /// <summary>
   /// Calls the setup steps in order. Remote config is set up before cross-sell and rate-us, whose
   /// setup reads OG.Remote.Config values. Because each step catches its own exceptions, later
   /// steps still run even if an earlier service failed to set up.
   /// </summary>
   public void InitPlugins() {
      Debug.Log("========== ZenneRoMgr Init START! ==========\n(THIS MUST BE YOUR FIRST LOG MESSAGE!)\nIf not, please change your Script Execution Order. See OGConstant.cs.");
      OGDatastoreInit();
      OGStatsInit();
      OGNativeHelperInit();
      OGRemoteInit();
      OGBackdoorInit();
      OGAnalyticsInit();
      OGCrossSellInit();
      OGRateUsInit();
      OGMmediaAdInit();
      OGMatInit();
      Debug.Log("========== ZenneRoMgr Init DONE! ==========\n\n");
   }

   /// <summary>
   /// Logging is on only in debug builds. GameDb.InitDb runs before GameDb.PatchDb, and if
   /// OG.Datastore.Init throws, both GameDb calls are skipped.
   /// </summary>
   void OGDatastoreInit () {
      try {      
         OG.Datastore.LogEnabled = Debug.isDebugBuild;
         OG.Datastore.Init();
         GameDb.InitDb();
         GameDb.PatchDb();
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }      
   }
   /// <summary>
   /// Registers the per-second and per-minute stats callbacks; both handlers here are empty.
   /// OGAnalyticsInit later adds a second per-minute handler to the same delegate.
   /// </summary>
   void OGStatsInit () {
      try {      
         OG.Stats.LogEnabled = Debug.isDebugBuild;
         OG.Stats.Init();
         OG.Stats.onEverySecondDelegate += OnEverySecond;
         OG.Stats.onEveryMinuteDelegate += OnEveryMinute;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }        
   }
   /// <summary>
   /// Subscribes to the in-app store close event; the handler is empty.
   /// </summary>
   void OGNativeHelperInit () {
      try {
         OGNativeAppStore.Instance.onAppStoreCloseDelegate += OGNativeAppStore_OnInAppAppStoreClosed;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }      
   }
   /// <summary>
   /// Starts remote config with the game SKU and server host. This handler on the refresh delegate
   /// is empty; OGBackdoorInit adds another handler to the same delegate.
   /// </summary>
   void OGRemoteInit () {
      try {      
         OG.Remote.LogEnabled = Debug.isDebugBuild;
         OG.Remote.Init(OGConstant.Sku, OGConstant.OGServerHostName);
         OG.Remote.onRemoteConfigRefreshedDelegate += OGRemote_OnRemoteConfigRefreshed;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }      
   }
   /// <summary>
   /// Passes false to Init and hooks the menu-building handler. It also follows remote config
   /// refreshes so the backdoor is told the config source and version. In debug builds the knob is
   /// shown at once; otherwise only OGBackdoor_SettingScene_OnEnable shows it.
   /// </summary>
   void OGBackdoorInit () {
      try {      
         OG.Backdoor.LogEnabled = Debug.isDebugBuild;
         OG.Backdoor.Init(false);
         OG.Backdoor.onShowBackdoorDelegate += OGBackdoor_OnShowBackdoor;

         OG.Remote.onRemoteConfigRefreshedDelegate += OGBackdoor_OnRemoteConfigRefreshed;
         if (Debug.isDebugBuild) {
            OGBackdoor_SettingScene_OnEnable();
         }
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }       
   }
   /// <summary>
   /// Passes keys for both iOS and Android plus the custom dimension and resource lists, with null
   /// for two arguments, then hooks the per-minute tuning snapshot.
   /// </summary>
   void OGAnalyticsInit () {
      try {      
         OG.Analytics.LogEnabled = Debug.isDebugBuild;
         OG.Analytics.Init(OGConstant.OGAnalyticsGameKeyIOS, OGConstant.OGAnalyticsSecretKeyIOS, OGConstant.OGAnalyticsGameKeyAndroid, OGConstant.OGAnalyticsSecretKeyAndroid, OGConstant.OGAnalyticsCustomDimension01, null, null, OGConstant.OGAnalyticsResourceCurrencies, OGConstant.OGAnalyticsResourceItemTypes);
         OG.Stats.onEveryMinuteDelegate += OGAnalytics_OnEveryMinute;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }       
   }   
   /// <summary>
   /// Starts cross-sell on the "live" environment. The download interval is 0 in debug builds and
   /// the remote hours value otherwise. Four popup and install callbacks are hooked.
   /// </summary>
   void OGCrossSellInit () {
      try {      
         OG.CrossSell.LogEnabled = Debug.isDebugBuild;
         OG.CrossSell.Init(OGConstant.Sku, OGConstant.OGServerHostName, "live", Debug.isDebugBuild ? 0 : OG.Remote.Config.OGCrossSellDownloadConfigOnlyAfterXHours, true);
         OG.CrossSell.onAdPopupDelegate += OnCrossSellAdPopup;
         OG.CrossSell.onCrossButtonClickedDelegate += OnCrossSellCrossButtonClicked;
         OG.CrossSell.onTickButtonClickedDelegate += OnCrossSellTickButtonClicked;
         OG.CrossSell.onAppInstalledDelegate += OnCrossSellAppInstalled;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }       
   }
   /// <summary>
   /// Each incent title and message template is passed through string.Format with
   /// OGRateUsIncentCoins as its {0} argument, so the coin amount comes from remote config at setup
   /// time. The feedback prompt cap also comes from remote config.
   /// </summary>
   void OGRateUsInit () {
      try {
         OGRateUs.Instance.LogEnabled = Debug.isDebugBuild;
         OGRateUs.Instance.Init(OGConstant.Sku, OGConstant.AppleAppId, OGConstant.AndroidPackageName, OGConstant.OGServerHostName, OG.Remote.Config.OGRateUsMaxNumOfFeedbackPrompt, OGConstant.AskTitle, OGConstant.AskMessage, OGConstant.ThankTitle, OGConstant.ThankMessage, string.Format(OGConstant.AskTitleIncent, OG.Remote.Config.OGRateUsIncentCoins), string.Format(OGConstant.AskMessageIncent, OG.Remote.Config.OGRateUsIncentCoins), string.Format(OGConstant.ThankTitleIncent, OG.Remote.Config.OGRateUsIncentCoins), string.Format(OGConstant.ThankMessageIncent, OG.Remote.Config.OGRateUsIncentCoins));
         OGRateUs.Instance.onRateUsAlertClosedDelegate += OnRateUsAlertClosed;
         OGRateUs.Instance.onRateUsTutorialShownDelegate += OnRateUsTutorialShown;
         OGRateUs.Instance.onRateUsTutorialClosedDelegate += OnRateUsTutorialClosed;
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }
   }
   /// <summary>
   /// Passes banner, rectangle and interstitial ids for both platforms, false, and the banner
   /// refresh interval. Leaving the app and presenting a screen both route to
   /// OnBannerClickedLeavingApp. The last two calls load a bottom-centred banner and preload an
   /// interstitial.
   /// </summary>
   void OGMmediaAdInit () {
      try {      
         OG.MmediaAd.LogEnabled = Debug.isDebugBuild;
         OG.MmediaAd.Init(OGConstant.MMediaAdIOSBannerApId, OGConstant.MMediaAdIOSRectangleApId, OGConstant.MMediaAdIOSInterstitialApId, OGConstant.MMediaAdAndroidBannerApId, OGConstant.MMediaAdAndroidRectangleApId, OGConstant.MMediaAdAndroidInterstitialApId, false, OGConstant.MMediaBannerAutoRefreshIntervalInSeconds);
         MmediaAdAgent.OnLeaveApplication += OnBannerClickedLeavingApp;
         MmediaAdAgent.OnPresentScreen += OnBannerClickedLeavingApp;
         MmediaAdAgent.OnDismissScreen += OnBannerClickedReturningToApp;
         MmediaAdAgent.OnPresentScreenInterstitial += OnInterstitialShowFullPageAd;
         MmediaAdAgent.OnDismissScreenInterstitial += OnInterstitialCloseFullPageAd;

         OG.MmediaAd.LoadBannerAd(MmediaAd.AdLayout.Bottom_Centered);
         OG.MmediaAd.LoadInterstitialAd();
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }       
   }
   /// <summary>
   /// Starts attribution tracking; the backdoor menu exposes the same Init as a button.
   /// </summary>
   void OGMatInit () {
      try {      
         OG.Mat.LogEnabled = Debug.isDebugBuild;
         OG.Mat.Init();
      } catch (System.Exception e) {
         Debug.LogError("Exception caught: " + e);
      }       
   }

   /// <summary>
   /// Debug builds only: records FPS without the on-screen display. It pairs with
   /// LevelScene_OnDisable, which stops the recording.
   /// </summary>
   public void LevelScene_OnEnable() {
      if (Debug.isDebugBuild) {
         Singleton<OGFpsRecorder>.Instance.EnableOnScreenDisplay(false);
         Singleton<OGFpsRecorder>.Instance.BeginRecording();
      }
   }
   public void LevelScene_OnDisable() {
      if (Debug.isDebugBuild) {
         Singleton<OGFpsRecorder>.Instance.StopRecording();
      }
   }

   // OGDatastoreでのイベント処理
   public void OGDatastore_ResultScene_AfterScoreSavedToDb() {
      // Writes the in-memory database to disk; meant for the result scene after the score has been
      // saved into the db.
      OG.Datastore.SaveDbToDisk();
   }

   /// <summary>
   /// Empty per-second handler registered in OGStatsInit; it receives app time in seconds.
   /// </summary>
   void OnEverySecond (int appTimeInSecond) {
   }
   /// <summary>
   /// Empty per-minute handler registered in OGStatsInit; OGAnalytics_OnEveryMinute runs on the
   /// same delegate.
   /// </summary>
   void OnEveryMinute (int appTimeInMinute) {
   }

   /// <summary>
   /// Empty handlers registered in OGNativeHelperInit and OGRemoteInit.
   /// </summary>
   void OGNativeAppStore_OnInAppAppStoreClosed () {
   }   
   void OGRemote_OnRemoteConfigRefreshed (bool isNewVersion) {
   }

   // OGバックドアでのイベント処理
   public void OGBackdoor_SettingScene_OnEnable() {
      // Called at setup in debug builds and by the settings scene;
      // OGBackdoor_SettingScene_OnDisable hides the knob again.
      OG.Backdoor.ShowKnob();
   }
   public void OGBackdoor_SettingScene_OnDisable() {
      OG.Backdoor.HideKnob();
   }
   /// <summary>
   /// Updates the backdoor only when the refresh reports a new version, passing the current config
   /// source and version.
   /// </summary>
   void OGBackdoor_OnRemoteConfigRefreshed(bool isNewVersion) {
      if (isNewVersion) {
         OG.Backdoor.SetRemoteConfigVersion(OG.Remote.Config.ConfigSource, OG.Remote.Config.ConfigVersion);
      }
   }
   /// <summary>
   /// Handler for onShowBackdoorDelegate. It turns logging on for every service it touches, and
   /// these flags stay on after the menu closes. It then adds one titled section per service whose
   /// buttons call the services' debug methods directly.
   /// </summary>
   void OGBackdoor_OnShowBackdoor() {
      OG.Backdoor.LogEnabled = true;      
      OG.Backdoor.AddTitle("[ OGStarterKit ]");
      OG.Backdoor.AddButton("Print OGConstant", OGConstantUtil._PrintOGConstant);
      OG.Datastore.LogEnabled = true;
      OG.Stats.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGDatastore ]");
      OG.Backdoor.AddButton("Print all Db", OG.Datastore._PrintAllData);
      OG.Backdoor.AddButton("Print OG Stats", OG.Stats.PrintStats);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Reset all Data", OG.Datastore._DeleteAllData);

      OG.Remote.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGRemoteConfig ]");
      OG.Backdoor.AddButton("Load Local", OG.Remote.LoadLocalConfig);
      OG.Backdoor.AddButton("Download Staging", OG.Remote._DownloadStagingConfig);
      OG.Backdoor.AddButton("Download Live", OG.Remote._DownloadLiveConfig);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Print My App's Remote Config", OG.Remote._PrintDiskConfig);
      OG.Backdoor.AddButton("Print Current Config", OG.Remote._PrintConfig);
      OG.Backdoor.AddButton("Reset Data", OG.Remote._ClearData);

      OG.Analytics.LogEnabled = true;

      OG.CrossSell.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGCrossSell ]");
      OG.Backdoor.AddButton("Popup CrossSell Ad", OG.CrossSell._ShowFullAd);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Download Staging Config", OG.CrossSell._DownloadStagingConfig);
      OG.Backdoor.AddButton("Download Live Config", OG.CrossSell._DownloadLiveConfig);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Print My App's CrossSell Config", OG.CrossSell._PrintMyCsConfig);
      OG.Backdoor.AddButton("Test MyApp's DeepLink", OG.CrossSell._TestThisAppDeepLinkSetup);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Print Priority Summary", OG.CrossSell._PrintPriority);
      OG.Backdoor.AddButton("Print Priority Config", OG.CrossSell._PrintPriorityConfig);
      OG.Backdoor.AddButton("Print OGServer Config", OG.CrossSell._PrintCrossSellConfig);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Re-Initialize Data", OG.CrossSell._ClearData);

      OG.RateUs.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGRateUs ]");
      OG.Backdoor.AddButton("Show Incent", OGRateUs.Instance._ShowIncentRateUs);      
      OG.Backdoor.AddButton("Show Incent (with conditions)", OGRateUs.Instance._ShowIncentRateUsWithConditions);      
      OG.Backdoor.AddButton("Show Non-Incent", OGRateUs.Instance._ShowNonincentRateUs);
      OG.Backdoor.AddButton("Feedback", OGRateUs.Instance._ShowFeedback);      
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Reset Data", OGRateUs.Instance._ClearData);

      OG.MmediaAd.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGMmedia Ads ]");
      OG.Backdoor.AddButton("Show Banner Ad", OG.MmediaAd.ShowBannerAd);
      OG.Backdoor.AddButton("Hide Banner Ad", OG.MmediaAd.HideBannerAd);
      OG.Backdoor.AddButton("Refresh Banner Ad", OG.MmediaAd._RefreshBannerAd);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Show Interstitial Ad", OG.MmediaAd._ShowInterstitialAd);

      OG.Mat.LogEnabled = true;
      OG.Backdoor.AddTitle("[ OGMat ]");
      OG.Backdoor.AddButton("Init", OG.Mat.Init);
      OG.Backdoor.AddButton("Send Integration Test Event", OG.Mat._SendIntegrationMeasureEvent);      

      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddTitle("[ OGNativeHelper ]");      
      OG.Backdoor.AddButton("Open InApp AppStore (Tough2)", OGNativeAppStore.Instance._OpenInAppAppStore);
      OG.Backdoor.AddButton("Open Device AppStore (Tough2)", OGNativeAppStore.Instance._OpenDeviceAppStore);

      OG.Backdoor.AddSpacing();

      OG.Backdoor.AddButton("Detect App Installed (Tough2)", OGNativeDeepLink.Instance._DetectAppInstall);
      OG.Backdoor.AddButton("Open App (Tough2)", OGNativeDeepLink.Instance._OpenApp);

      OG.Backdoor.AddSpacing();

      OG.Backdoor.AddButton("Take Screenshot", OGNativeShare.Instance._TakeScreenshot);
      OG.Backdoor.AddButton("Share", OGNativeShare.Instance._Share);
      OG.Backdoor.AddButton("Take Screenshot & Share", OGNativeShare.Instance._TakeScreenshotAndShare);

      OG.Backdoor.AddSpacing();

      OG.Backdoor.AddButton("Show Alert", OGNativeAlert.Instance._ShowAlert);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("Show Keyboard", OGNativeKeyboard.Instance._ShowKeyboard);
      
      // The simulator section calls this class's scene hooks, using fixed sample arguments where a
      // hook needs them.
      OG.Backdoor.AddTitle("[ Game Simulator ]");
      OG.Backdoor.AddButton("LevelScene OnEnable", LevelScene_OnEnable);
      OG.Backdoor.AddButton("LevelScene OnDisable", LevelScene_OnDisable);
      OG.Backdoor.AddSpacing();
      // Sample values: 20 coins earned from "InGame", 10 spent on "Character01", character index 1
      // rewarded, and 10 coins for character 1 bought.
      OG.Backdoor.AddButton("OGAnalytics CoinEarned", () => { OGAnalytics_OnCoinEarned(20, "InGame"); });
      OG.Backdoor.AddButton("OGAnalytics CoinSpent", () => { OGAnalytics_OnCoinSpent(10, "Character01"); });
      OG.Backdoor.AddButton("OGAnalytics AfterRewardedCharacter", () => { OGAnalytics_Result_AfterRewardedCharacter(1); });
      OG.Backdoor.AddButton("OGAnalytics AfterBuyingCharacter", () => { OGAnalytics_CharShop_AfterBuyingCharacter(10, 1); });
      OG.Backdoor.AddButton("OGAnalytics ResultScene AfterScoreSavedToDb", OGAnalytics_ResultScene_AfterScoreSavedToDb);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("OGRateUs ResultScene AfterScoreSavedToDb", OGRateUs_ResultScene_AfterScoreSavedToDb);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("OGCrossSell HomeScene OnEnable", OGCrossSell_HomeScene_OnEnable);
      OG.Backdoor.AddSpacing();
      OG.Backdoor.AddButton("OGMmediaAd HomeScene OnEnable", OGMmediaAd_HomeScene_OnEnable);
      OG.Backdoor.AddButton("OGMmediaAd ResultScene AfterScoreSavedToDb", OGMmediaAd_ResultScene_AfterScoreSavedToDb);
      OG.Backdoor.AddTitle("[ Add Coins]");
      OG.Backdoor.AddSpacing();
      // These buttons add coins straight through coinCounter and send no analytics event.
      OG.Backdoor.AddButton("Add 100 Coins", () => { OG.Root.coinCounter.AddCoin(100); });
      OG.Backdoor.AddButton("Add 500 Coins", () => { OG.Root.coinCounter.AddCoin(500); });
      OG.Backdoor.AddButton("Add 1000 Coins", () => { OG.Root.coinCounter.AddCoin(1000); });
      OG.Backdoor.AddButton("Add 4100 Coins", () => { OG.Root.coinCounter.AddCoin(4100); });
      // Five trailing spacings end the menu.
      for (int i = 0; i < 5; ++i) { OG.Backdoor.AddSpacing(); }
   }
   /// <summary>
   /// Zero or negative amounts are dropped. For example, 20 with "InGame" sends a Coin source event
   /// of 20 under "CoinEarn" with item "InGame".
   /// </summary>
   public void OGAnalytics_OnCoinEarned(int coinsEarned, string earningSource) {
      if (coinsEarned <= 0) { return; }
      OG.Analytics.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "Coin", coinsEarned, "CoinEarn", earningSource);
   }
   /// <summary>
   /// Zero or negative amounts are dropped. A positive amount is sent as a Coin sink under
   /// "CoinSpent", with the item name as the item id.
   /// </summary>
   public void OGAnalytics_OnCoinSpent(int coinsSpent, string itemPurchased) {
      if (coinsSpent <= 0) { return; }
      OG.Analytics.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Coin", coinsSpent, "CoinSpent", itemPurchased);
   }
   /// <summary>
   /// Reports endless progress from the last score and secondLastHighscore in OG.Stats, using the
   /// level unit and interval constants.
   /// </summary>
   public void OGAnalytics_ResultScene_AfterScoreSavedToDb() {
      OG.Analytics.EndlessProgressEvent(OG.Stats.db.LastScore, OG.Stats.db.secondLastHighscore, OGConstant.OGAnalyticsLevelUnit, OGConstant.OGAnalyticsEndlessLevelIntervals);
   }
   /// <summary>
   /// Sends a source event of one Character, then two once-only design events. Their keys use the
   /// raw index ("CharacterShop.RewardCharacter." plus the index), while the event value uses
   /// "Character" plus the index passed through PadZero(2).
   /// </summary>
   public void OGAnalytics_Result_AfterRewardedCharacter(int rewardedCharacterIndex) {
      OG.Analytics.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "Character", 1f, "CharacterReward", string.Format("Character{0}", rewardedCharacterIndex.PadZero(2)));
      OG.Analytics.DesignEventOnlyOnce("CharacterShop.RewardCharacter." + rewardedCharacterIndex, "CharacterShop", "RewardCharacter", string.Format("Character{0}", rewardedCharacterIndex.PadZero(2)), Singleton<OGStats>.Instance.AppTimeInSeconds);
      OG.Analytics.DesignEventOnlyOnce("CharacterShop.Own." + rewardedCharacterIndex, "CharacterShop", "Own", string.Format("Character{0}", rewardedCharacterIndex.PadZero(2)), Singleton<OGStats>.Instance.AppTimeInSeconds);
   }
   /// <summary>
   /// boughtCharacterIndex must be a valid index into OGConstant.heroName, and coinSpent is not
   /// checked for zero or below. Four events go out: a coin sink, a character source, a once-only
   /// buy event keyed by index, and a split "Own" event.
   /// </summary>
   public void OGAnalytics_CharShop_AfterBuyingCharacter(int coinSpent, int boughtCharacterIndex) {
      OG.Analytics.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Coin", coinSpent, "CoinSpent", OGConstant.heroName[boughtCharacterIndex]);
      OG.Analytics.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "Character", 1f, "CharacterBuy", OGConstant.heroName[boughtCharacterIndex]);
      OG.Analytics.DesignEventOnlyOnce("CharacterShop.BuyCharacter." + boughtCharacterIndex, "CharacterShop", "BuyCharacter", OGConstant.heroName[boughtCharacterIndex], Singleton<OGStats>.Instance.AppTimeInSeconds);        
      OG.Analytics.DesignEventSplitNTimes("CharacterShop", "Own", OGConstant.heroName[boughtCharacterIndex], Singleton<OGStats>.Instance.AppTimeInSeconds);
   }

   /// <summary>
   /// Sends a snapshot only for minutes listed in OGAnalyticsTuningIntervalsInMinutes. The prefix
   /// is "AfterMin" plus the minute through PadZero(3), followed by five totals from the stats db.
   /// </summary>
   void OGAnalytics_OnEveryMinute (int appTimeInMinute) {
      if (OGConstant.OGAnalyticsTuningIntervalsInMinutes.Contains(appTimeInMinute)) {
         string designPrefix = "AfterMin" + appTimeInMinute.PadZero(3);
         OG.Analytics.DesignEvent(designPrefix, "Character", "TotalCharactersBuy", OG.Stats.db.totalCharactersBuy);
         OG.Analytics.DesignEvent(designPrefix, "Character", "TotalCharactersReward", OG.Stats.db.totalCharactersRewarded);
         OG.Analytics.DesignEvent(designPrefix, "Coin", "TotalCoinsEarn", OG.Stats.db.totalCoinsEarned);
         OG.Analytics.DesignEvent(designPrefix, "Coin", "TotalCoinsSpent", OG.Stats.db.totalCoinsSpent);
         OG.Analytics.DesignEvent(designPrefix, "Score", "HighscoreReach", OG.Stats.db.highscore);
      }
   }
   
   /// <summary>
   /// Two gates. App time must reach 10 seconds in debug builds, or the remote threshold otherwise.
   /// Then ShowFullAdIfLongerThan uses a 5-second interval in debug builds; its result hides the
   /// banner if a popup was shown and shows it if not. Below the first gate, the banner is left as
   /// it was.
   /// </summary>
   public void OGCrossSell_HomeScene_OnEnable() {
      if (OG.Stats.AppTimeInSeconds >= (Debug.isDebugBuild ? 10 : OG.Remote.Config.OGCrossSellShowFirstFullAdAfterXSeconds)) {
         if (OG.CrossSell.ShowFullAdIfLongerThan(Debug.isDebugBuild ? 5 : OG.Remote.Config.OGCrossSellFullAdPopupIntervalInSeconds)) {
            OG.MmediaAd.HideBannerAd();
         } else {
            OG.MmediaAd.ShowBannerAd();
         }
      }
   }
   /// <summary>
   /// Hides the banner while a cross-sell popup is up.
   /// </summary>
   void OnCrossSellAdPopup () {
      Singleton<OGMmediaAd>.Instance.HideBannerAd();
   }
   /// <summary>
   /// Declining the popup brings the banner back and logs a "No" split event.
   /// </summary>
   void OnCrossSellCrossButtonClicked () {
      Singleton<OGMmediaAd>.Instance.ShowBannerAd();
      Singleton<OGAnalytics>.Instance.DesignEventSplitNTimes("OGCrossSell", "Popup", "No", Singleton<OGStats>.Instance.AppTimeInSeconds);
   }
   /// <summary>
   /// Accepting logs a split "Yes" event every time and a once-only "OGCrossSell.Yes" event.
   /// </summary>
   void OnCrossSellTickButtonClicked () {
      Singleton<OGAnalytics>.Instance.DesignEventSplitNTimes("OGCrossSell", "Popup", "Yes", Singleton<OGStats>.Instance.AppTimeInSeconds);
      Singleton<OGAnalytics>.Instance.DesignEventOnlyOnce("OGCrossSell.Yes", "OGCrossSell", "Popup", "Yes", Singleton<OGStats>.Instance.AppTimeInSeconds);
   }   
   /// <summary>
   /// Each newly installed app gets a resource event and a once-only event keyed by its SKU. The
   /// two popup-level events after the loop run once per call, even for an empty list.
   /// </summary>
   void OnCrossSellAppInstalled (List<CsApp> newInstalledCsApps) {
      foreach (CsApp csApp in newInstalledCsApps) {
         if (OG.CrossSell.LogEnabled) { Debug.LogFormat("CrossSell App installed: [ {0} ({1}) ]\n", csApp.appConfig.appTitle, csApp.appConfig.sku); }
         Singleton<OGAnalytics>.Instance.ResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "CrossSellApp", 1, "AppCrossed", csApp.appConfig.sku);
         Singleton<OGAnalytics>.Instance.DesignEventOnlyOnce("OGCrossSell.InstalledApp." + csApp.appConfig.sku, "OGCrossSell", "InstalledApp", csApp.appConfig.sku, Singleton<OGStats>.Instance.AppTimeInSeconds);            
      }
      Singleton<OGAnalytics>.Instance.DesignEventSplitNTimes("OGCrossSell", "Popup", "InstalledApp", Singleton<OGStats>.Instance.AppTimeInSeconds);      
      Singleton<OGAnalytics>.Instance.DesignEventOnlyOnce("OGCrossSell.InstalledApp", "OGCrossSell", "Popup", "InstalledApp", Singleton<OGStats>.Instance.AppTimeInSeconds);
   }

   /// <summary>
   /// The outer gate passes on a new highscore, or once OnRateUsAlertClosed has raised
   /// showRateusCounter to 1 or more. The inner gate needs the remote minimum highscore, and
   /// isShowInterstitialAd is only current if the ad result step ran first. The time gaps
   /// themselves are checked inside ShowIncentRateUsIfConditions.
   /// </summary>
   public void OGRateUs_ResultScene_AfterScoreSavedToDb() {
      if (OG.Stats.db.lastIsNewHighscore || OG.Datastore.db.showRateusCounter >= 1) {
         if (OG.Stats.db.lastHighscore >= OG.Remote.Config.OGRateUsSystemPromptMinimumHighscore && !isShowInterstitialAd) { // show Rate Us only if no Interstitial was shown
            OGRateUs.Instance.ShowIncentRateUsIfConditions(OG.Remote.Config.OGRateUsIncentAlertFirstTimeGapInMinutes, OG.Remote.Config.OGRateUsIncentAlertSubsequentGapInMinutes);
         }
      }      
   }

   void OnRateUsTutorialShown() {
      // Hide the banner ad so that it does not interfere with my custom rate us dialog
      Singleton<OGMmediaAd>.Instance.HideBannerAd();
   }
   void OnRateUsTutorialClosed() {
      // Show the banner ad again once the rate us tutorial is closed
      Singleton<OGMmediaAd>.Instance.ShowBannerAd();
   }
   /// <summary>
   /// Always logs a split event. A yes also logs a once-only event; for example, isYes true with
   /// isIncent false gives the key "OGRateUs.NonIncent.Yes" and pays no coins.
   /// </summary>
   void OnRateUsAlertClosed (bool isYes, bool isIncent) {
      string designYesNo = isYes ? "Yes" : "No";
      string designAlert = isIncent ? "Incent" : "NonIncent";
      Singleton<OGAnalytics>.Instance.DesignEventSplitNTimes("OGRateUs", designAlert, designYesNo, Singleton<OGStats>.Instance.AppTimeInSeconds);      
      if (isYes) {
         Singleton<OGAnalytics>.Instance.DesignEventOnlyOnce("OGRateUs." + designAlert + ".Yes", "OGRateUs", designAlert, designYesNo, Singleton<OGStats>.Instance.AppTimeInSeconds);            
      }

      // Incentive player if needed      
      if (isYes && isIncent) {
         // Only an incent yes pays out: the stats total, the analytics event and the coin counter
         // all receive the remote coin amount. If that amount is 0 or below,
         // OGAnalytics_OnCoinEarned sends nothing, but the other two lines still run.
         OG.Stats.db.totalCoinsEarned += OG.Remote.Config.OGRateUsIncentCoins;
         OGAnalytics_OnCoinEarned(OG.Remote.Config.OGRateUsIncentCoins, "RateUsIncentive");
         OG.Root.coinCounter.AddCoin(OG.Remote.Config.OGRateUsIncentCoins);
      }

      // Incremented after every answer, yes or no; this is what later opens the outer gate in
      // OGRateUs_ResultScene_AfterScoreSavedToDb.
      OG.Datastore.db.showRateusCounter++;
   }

   /// <summary>
   /// Shows the banner once app time reaches 10 seconds in debug builds or the remote threshold
   /// otherwise; before that, banner state is unchanged.
   /// </summary>
   public void OGMmediaAd_HomeScene_OnEnable() {      
      if (OG.Stats.AppTimeInSeconds >= (Debug.isDebugBuild ? 10 : OG.Remote.Config.OGMMediaShowFirstBannerAfterXSeconds)) {
         OG.MmediaAd.ShowBannerAd();
      }
   }
   /// <summary>
   /// The banner refresh has no time gate. The interstitial is gated on app time and on the remote
   /// interval since the last one, and the result is stored for the rate-us step.
   /// </summary>
   public void OGMmediaAd_ResultScene_AfterScoreSavedToDb() {
      OG.MmediaAd.RefreshBannerAdIfLongerThan(OG.Remote.Config.MMediaSecondsBeforeNextBannerRefresh);
      if (OG.Stats.AppTimeInSeconds >= (Debug.isDebugBuild ? 10 : OG.Remote.Config.OGMMediaShowFirstInterstitialAfterXSeconds)) {
         isShowInterstitialAd = OG.MmediaAd.ShowInterstitialAdIfLongerThan(OG.Remote.Config.MMediaSecondsBeforeNextInterstitial);
      }
   }
   /// <summary>
   /// Empty ad handlers registered in OGMmediaAdInit; this one receives both the leave-app and
   /// present-screen events.
   /// </summary>
   void OnBannerClickedLeavingApp () {
   }
   void OnBannerClickedReturningToApp () {
   }
   void OnInterstitialShowFullPageAd () {
   }
   void OnInterstitialCloseFullPageAd () {
   }

   /// <summary>
   /// On resume (pauseStatus false), debug builds scan every GameObject for missing scripts; the
   /// pause branch does nothing.
   /// </summary>
   void OnApplicationPause(bool pauseStatus) {
      if (pauseStatus) {

      } else {
         if (Debug.isDebugBuild) {
            OGConstantUtil.FindMissingScriptInAllGameObjects();
         }
      }
   }

   /// <summary>
   /// Loads the prefab by name from Resources and returns null after logging if it is absent. The
   /// instance is renamed to prefabName, dropping the "(Clone)" suffix Unity adds. GameObject.Find
   /// only returns active objects, so the root must be active to be reused; otherwise a new root is
   /// created.
   /// </summary>
   public GameObject InstantiatePrefab(string prefabName) {
      GameObject prefab = Resources.Load(prefabName) as GameObject;
      if (prefab == null) { 
         Debug.LogErrorFormat("[ OGUtil ] Failed to instantiate prefab ({0}), kindly check {0} exist in Resources folder.", prefabName);
         return null;
      }
      prefab = Instantiate(prefab);
      prefab.name = prefabName;

      GameObject rootParent = GameObject.Find(OGTechnologiesGameObjectName);
      if (rootParent == null) {
         rootParent = new GameObject();
         rootParent.name = OGTechnologiesGameObjectName;
      }
      prefab.transform.SetParent(rootParent.transform);

      return prefab;
   }
}

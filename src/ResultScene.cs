/*
 * Drives the end-of-run screen. Open slides the side buttons in from the left and right, pulses
 * the retry button, and shows either the new-best banner or the normal score banner. It then
 * updates Datastore.db and Stats.db with the run's score and kills before calling the Tech hooks,
 * so the hooks see the saved values. It also prices a revive from
 * CannonHero.Instance.continueCount and hides the revive button when coins fall short. The click
 * handlers play a sound and hand off to Root, RateUs or Share.
 */
using UnityEngine;
using UnityEngine.UI;
using static OG;
using Rentelor;

public class ResultScene : BaseScene
{
    public GameObject normalBannerGroup;
    public Image normalBannerImage;
    public Text score1Text;
    public Text bestScore1Text;

    public GameObject newBestBannerGroup;
    public Image newBestBannerImage;
    public Text score2Text;
    public Text bestScore2Text;

    public Text revivePriceText;
    public Text titleText;

    public Button reviveButton;
    public Button retryButton;
    public Button rateButton;
    public Button homeButton;
    public Button shareButton;
    public Button shopButton;

    /// <summary>
    /// Rest positions captured in Awake. Open shifts each button off-screen and tweens its X back
    /// to these, so they must be read before the first shift.
    /// </summary>
    Vector3 ori_rate_pos;
    Vector3 ori_shop_pos;
    Vector3 ori_home_pos;
    Vector3 ori_share_pos;

    int revivePrice;

    /// <summary>
    /// Seconds the side-button slide-in takes.
    /// </summary>
    float spd = 0.5f;

    void Awake()
    {
        // Store all ori_XXX_pos
        ori_home_pos = homeButton.transform.localPosition;
        ori_shop_pos = shopButton.transform.localPosition;
        ori_share_pos = shareButton.transform.localPosition;
        ori_rate_pos = rateButton.transform.localPosition;
    }

    public override void Open()
    {
        base.Open();

        // Move buttons
        homeButton.transform.localPosition -= new Vector3(600f, 0f, 0f);
        shopButton.transform.localPosition -= new Vector3(400f, 0f, 0f);
        shareButton.transform.localPosition += new Vector3(400f, 0f, 0f);
        rateButton.transform.localPosition += new Vector3(600f, 0f, 0f);
        LeanTween.moveLocalX(homeButton.gameObject, ori_home_pos.x, spd);
        LeanTween.moveLocalX(shopButton.gameObject, ori_shop_pos.x, spd);
        LeanTween.moveLocalX(shareButton.gameObject, ori_share_pos.x, spd);
        LeanTween.moveLocalX(rateButton.gameObject, ori_rate_pos.x, spd);

        // Pulse retry button
        LeanTween.scale(retryButton.gameObject, new Vector3(1.1f,1.1f,1f), 0.25f).setLoopPingPong();

        // Both banners are hidden first so only the one picked below is visible.
        normalBannerGroup.SetActive(false);
        newBestBannerGroup.SetActive(false);

        // Check me if new high score
        if (CannonHero.Instance.curScore > Datastore.db.bestScore)
        {
            // New high score
            Datastore.db.bestScore = CannonHero.Instance.curScore;
            bestScore2Text.color = new Color(1.0f, 0.9f, 0.45f, 1.0f);
            bestScore2Text.text = "NEW BEST";
            score2Text.text = CannonHero.Instance.curScore.ToString();

            newBestBannerGroup.SetActive(true);
            // The banner starts at y 700 and drops to y 150 over a quarter second. The other
            // branch does the same.
            newBestBannerGroup.transform.localPosition = new Vector3(newBestBannerGroup.transform.localPosition.x, 700, 0);
            LeanTween.moveLocalY(newBestBannerGroup, 150, 0.25f);

            // Touch stats DB (lastHighscore, numOfNewHighscores)
            Stats.db.numOfNewHighscores += 1;
            // The previous highscore is saved before it is overwritten.
            Stats.db.lastHighscore = Stats.db.highscore;
            Stats.db.highscore = Datastore.db.bestScore;
        }
        else
        {
            bestScore1Text.color = Color.white;
            bestScore1Text.text = "BEST " + Datastore.db.bestScore;
            score1Text.text = CannonHero.Instance.curScore.ToString();

            normalBannerGroup.SetActive(true);            
            normalBannerGroup.transform.localPosition = new Vector3(normalBannerGroup.transform.localPosition.x, 700, 0);
            LeanTween.moveLocalY(normalBannerGroup, 150, 0.25f);
        }

        // Integer weighted average that keeps 80% of the old value: an average of 100 and a score
        // of 50 give (800 + 100) / 10 = 90.
        Datastore.db.avgScore = ((Datastore.db.avgScore * 8) + (CannonHero.Instance.curScore * 2)) / 10;

        // Touch stats DB (lastScore, totalEnemyKilled) 
        Stats.db.LastScore = CannonHero.Instance.curScore;
        Stats.db.totalEnemyKilled += CannonHero.Instance.enemyKill;


        // Check for coin availability of revive button
        revivePrice = OGConstant.ContinueInitPrice * (CannonHero.Instance.continueCount + 1);
        revivePriceText.text = revivePrice.ToString();
        // Hidden rather than disabled when the balance is short, so an unaffordable revive is not
        // offered.
        reviveButton.gameObject.SetActive(Datastore.db.curCoin >= revivePrice);

        // TECH: Datastore, after after score saved to db
        Tech.OGDatastore_ResultScene_AfterScoreSavedToDb();

        // TECH: MMediaAd, after score saved to db
        Tech.OGMmediaAd_ResultScene_AfterScoreSavedToDb();

        // TECH: RateUs
        Tech.OGRateUs_ResultScene_AfterScoreSavedToDb();

        // TECH: Store game analytics (coin_earned)
        Tech.OGAnalytics_OnCoinEarned(Stats.db.lastCoinsEarned, "LevelEarnings");
        Tech.OGAnalytics_ResultScene_AfterScoreSavedToDb();
    }

    public override void Close()
    {
        base.Close();
    }

    public void OnReviveClicked()
    {
        // SubCoin reports whether the coins were taken. Only then is the game revived and the
        // spend logged.
        if (Root.coinCounter.SubCoin(revivePrice))
        {
            Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.subCoinSFXAudio, "pitch", 1f, "volume", 1f);
            Root.ReviveGame();

            // Log coin spent revive
            Tech.OGAnalytics_OnCoinSpent(revivePrice, "GameContinue");
        }
        else
        {
            // A half-pitch click plays instead when the coins could not be taken.
            Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 0.5f, "volume", 1f);
        }
    }

    public void OnRetryClicked()
    {
        Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
        Root.RetryGame();
    }

    public void OnHomeClicked() 
    {
        Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
        Root.EnterHome();
    }

    public void OnRateClicked()
    {
        Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		RateUs.ShowNonincentRateUs ();
    }

    public void OnShareClicked()
    {
        Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);

        // Uses Stats.db.LastScore, which Open set to this run's score.
        string msg = string.Format(OGConstant.OGNativeShareMessage, Stats.db.LastScore);
        Share.TakeScreenshotAndShare(msg, OGConstant.OGNativeShareUrl);
    }

    public void OnShopClicked()
    {
        Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
        Root.EnterShop();
    }
}

/*
 * Moves the game between its home, play, pause, result, shop and credit screens, and routes the
 * CannonHero singleton's score, coin and game-end callbacks into the game screen, the coin counter
 * and the stats. Start hides every child screen and then enters home. EnterHome and RetryGame stop
 * the current run and call Reset, which checks the stored hero index, rebinds the callbacks and
 * re-inits CannonHero with that hero's prefab. RetryGame then calls Run to start a new round.
 * ReviveGame skips Reset, so the current score carries on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMgr : Singleton<GameMgr>
{
    public HomeScene homeScene;
    public GameScene gameScene;
    public PauseScene pauseScene;
    public ShopScene shopScene;
    public ResultScene resultScene;
    public CreditScene creditScene;
    public CoinCounter coinCounter;
    public BaseScene[] allScenes;
    public Image black_mask;
    public GameObject[] characterObjList;

    static bool m_logEnabled = false;
	public static bool LogEnabled {
		get {
			return m_logEnabled;
		}
		set {
			m_logEnabled = value;
		}
	}

    void Awake()
    {
		LogEnabled = true;

		OG.Tech.InitPlugins();
    }

    void Start()
    {
        // Rebuilds the list from child components and replaces any array set in the inspector.
        allScenes = GetComponentsInChildren<BaseScene>();
        foreach (BaseScene scene in allScenes)
        {
            scene.HideView();
        }

        EnterHome();
    }

    private void Reset()
    {
        // A stored index that is out of range or points at a locked hero falls back to 0. For
        // example, index 5 with three heroUnlock entries becomes 0. The index is checked only
        // against heroUnlock's length, so characterObjList needs an entry for every valid index.
        if (OG.Datastore.db.heroUsedIdx < 0 || OG.Datastore.db.heroUsedIdx >= OG.Datastore.db.heroUnlock.Length || !OG.Datastore.db.heroUnlock[OG.Datastore.db.heroUsedIdx])
        {
            OG.Datastore.db.heroUsedIdx = 0;
        }

        // Plain assignment replaces the earlier handlers, so repeated resets never stack
        // callbacks.
        Singleton<CannonHero>.Instance.OnScored = Scored;
        Singleton<CannonHero>.Instance.OnCoinPicked = CoinPicked;
        Singleton<CannonHero>.Instance.OnGameEnded = EndGame;
        Singleton<CannonHero>.Instance.Init(0, 0, characterObjList[OG.Datastore.db.heroUsedIdx]);
    }

    public void Scored(int curScore)
    {
        gameScene.SetScore(curScore);
    }

    public void CoinPicked(int coin)
    {
        coinCounter.AddCoin(coin);
    }

    public void StartGame()
    {
        homeScene.Close();
        gameScene.Open();
        Singleton<CannonHero>.Instance.Run();
    }

    public void EndGame(int score, int coin)
    {
        gameScene.Close();
        resultScene.Open();
        OG.Stats.db.lastCoinsEarned = coin;

        OG.Tech.LevelScene_OnDisable();
    }

    public void PauseGame()
    {
        pauseScene.Open();
        // Pausing hides the game screen instead of closing it, and ResumeGame shows it again.
        gameScene.HideView();
        Singleton<CannonHero>.Instance.isPaused = true;
    }

    public void ResumeGame()
    {
        pauseScene.Close();
        gameScene.ShowView();
        Singleton<CannonHero>.Instance.isPaused = false;
    }

    public void StopGame()
    {
        Singleton<CannonHero>.Instance.Stop();
    }

    public void RetryGame()
    {
        pauseScene.Close();
        resultScene.Close();

        gameScene.Open();
        // Stop comes before Reset re-inits the hero, and Run starts the round only after that.
        // numOfRetries rises once per call.
        Singleton<CannonHero>.Instance.Stop();
        Reset();
        Singleton<CannonHero>.Instance.Run();
        Singleton<CannonHero>.Instance.howInfoHUD.ShowTips();

        OG.Stats.db.numOfRetries++;
    }

    public void ReviveGame()
    {
        resultScene.Close();

        gameScene.Open();
        // The reopened game screen shows the score kept from before. continueCount counts every
        // revive.
        gameScene.SetScore(Singleton<CannonHero>.Instance.curScore);
        Singleton<CannonHero>.Instance.isContinue = true;
        Singleton<CannonHero>.Instance.continueCount++;
    }

    public void EnterHome()
    {
        Singleton<CannonHero>.Instance.Stop();
        Reset();
        gameScene.Close();
        pauseScene.Close();
        resultScene.Close();
        shopScene.Close();
        homeScene.Open();
        Singleton<CannonHero>.Instance.howInfoHUD.ShowWords();
    }

    public void EnterShop()
    {
        shopScene.Open();
    }

    public void EnterCredit()
    {
        creditScene.Open();
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }
}

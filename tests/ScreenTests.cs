/*
 * Exercise the screens around a run: pause, the sound and music switches, the result screen with
 * revive, share and rate, the shop, and the credits readout. Several tests seed state first,
 * either with SaveCoins or by writing GameDb.json into DataPath before Play. They then read the
 * saved json back through DataFile to check what the game stored.
 */
using System.IO;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void PauseResumesRetriesAndGoesHome()
    {
        using var game = new Game();
        var screens = Game.Screens(game.Play(Game.Join(Game.StartRun, Game.Shot(0.467),
            new[] { "pause", "show", "click playButton", "show" },
            new[] { "click pauseButton", "click retryButton", "wait 0.1", "show" },
            new[] { "click pauseButton", "click homeButton", "wait 1", "show" })));

        Assert.Contains("text titleText: PAUSED", screens[0]);
        // While paused, the pause button is not listed; playButton resumes the run with the score
        // of 2 from the headshot kept.
        Assert.DoesNotContain("button pauseButton [pauseButton]", screens[0]);
        Assert.DoesNotContain("text titleText: PAUSED", screens[1]);
        Assert.Contains("text scoreText: 2", screens[1]);
        // Retry from pause restarts at 0, and going home from pause then shows BEST 0, so the
        // earlier 2 was never recorded as best.
        Assert.Contains("text scoreText: 0", screens[2]);
        Assert.DoesNotContain("text titleText: PAUSED", screens[2]);
        Assert.Contains("text bestText: BEST 0", screens[3]);
        Assert.Contains("button playButton [playButton]", screens[3]);
    }

    [Fact]
    public void SoundAndMusicSwitchOnHomeAndPauseAndAreSaved()
    {
        using var game = new Game();
        var screens = Game.Screens(game.Play(Game.Join(new[] { "wait 1", "click soundButton", "click musicButton", "show" },
            Game.StartRun, new[] { "click pauseButton", "show", "click soundButton", "show" }, Game.Shot(0.1, 0), new[] { "click playButton", "wait 0.1" }, Game.Shot(0.1))));

        // Both switches turned off on home still read off on the pause screen, so the setting
        // carries over; switching sound there turns it back on.
        Assert.Contains("button soundButton [soundOff]", screens[0]);
        Assert.Contains("button musicButton [musicOff]", screens[0]);
        Assert.Contains("button soundButton [soundOff]", screens[1]);
        Assert.Contains("button musicButton [musicOff]", screens[1]);
        Assert.Contains("button soundButton [soundOn]", screens[2]);
        string save = game.DataFile("GameDb.json");
        // The file holds the final state: sound was switched back on while music stays off.
        Assert.Contains("\"isSoundOff\": false", save);
        Assert.Contains("\"isMusicOff\": true", save);
    }

    [Fact]
    public void ResultShowsNewBestThenTheNormalBannerRevivesForFiftyThenAHundredAndGoesOn()
    {
        using var game = new Game();
        game.SaveCoins(150);
        string output = game.Play(Game.Join(Game.StartRun, Game.Shot(0.467), Game.Shot(0.1), new[] { "show" },
            new[] { "click reviveButton", "wait 0.5", "show" }, Game.Shot(0.1), new[] { "show", "click reviveButton", "wait 0.5", "show" },
            Game.Shot(0.1), new[] { "click retryButton", "wait 0.5" }, Game.Shot(0.1), new[] { "show", "click shareButton", "click rateButton", "click homeButton", "wait 1", "show" }));
        var screens = Game.Screens(output);

        Assert.Contains("text bestScore2Text: NEW BEST", screens[0]);
        Assert.Contains("text score2Text: 2", screens[0]);
        Assert.Contains("text revivePriceText: 50", screens[0]);
        // The new best of 2 is already written to GameDb.json while the result screen is showing.
        Assert.Contains("\"bestScore\": 2", game.DataFile("GameDb.json"));
        Assert.Contains("text scoreText: 2", screens[1]);
        // The counter drops by exactly the shown price: 50 on the first revive and 100 on the
        // second in the same run, both covered by the 150 saved coins.
        Assert.Equal(RunTests.Coins(screens[0]) - 50, RunTests.Coins(screens[1]));
        Assert.Contains("text revivePriceText: 100", screens[2]);
        Assert.Equal(RunTests.Coins(screens[2]) - 100, RunTests.Coins(screens[3]));
        Assert.Contains("text scoreText: 2", screens[3]);
        Assert.Contains("text bestScore1Text: BEST 2", screens[4]);
        Assert.Contains("text score1Text: 0", screens[4]);
        // The share text reports 0 points because retry started a fresh run that ended on a miss.
        Assert.Contains("[ OGNativeShare ] share: Brilliant head shots! I got 0 points in", output);
        Assert.Contains("[ OGRateUs ] alert: Love This Game?", output);
        Assert.Contains("text bestText: BEST 2", screens[5]);
    }

    [Fact]
    public void ShopShowsThePriceBuysWhenCoinsCoverItRefusesWhenShortAndTheSelectedHeroPlays()
    {
        using var game = new Game();
        // With 150 coins the wizard at 100 is affordable and leaves 50, while the ranger at 500 is
        // not, so that select is refused and the coins stay at 50.
        game.SaveCoins(150);
        var screens = Game.Screens(game.Play(Game.Join(new[] { "wait 1", "click shopButton", "click HeroWizardButton", "show" },
            new[] { "click selectButton", "wait 0.1", "show", "click HeroRangerButton", "click selectButton", "wait 0.1", "show" },
            new[] { "click HeroWizardButton", "click selectButton", "wait 1" }, Game.StartRun, Game.Shot(0.45), new[] { "show" })));

        Assert.Contains("button selectButton [shopBtnBuy]", screens[0]);
        Assert.Contains("text priceText: 100", screens[0]);
        Assert.Contains("text selectText: SELECT", screens[1]);
        Assert.Equal(50, RunTests.Coins(screens[1]));
        Assert.Contains("text priceText: 500", screens[2]);
        Assert.Equal(50, RunTests.Coins(screens[2]));
        // The wizard is selected again before the run, and the run played with it scores 1 for
        // this shot.
        Assert.Contains("text scoreText: 1", screens[3]);
    }

    [Fact]
    public void TheCreditsReadoutShowsTheLastHighscoreAndTheAverageWeighsANewScoreByTwoTenths()
    {
        using var game = new Game();
        // Written before Play, so the game starts from this save: average 5, best 41, 100 coins
        // and one hero unlocked.
        File.WriteAllText(Path.Combine(game.DataPath, "GameDb.json"),
            "{\"dbDsVersion\": 2, \"curCoin\": 100, \"bestScore\": 41, \"avgScore\": 5, \"heroUnlock\": [true, false, false, false, false, false, false, false, false, false]}");
        var screens = Game.Screens(game.Play(Game.Join(Game.StartRun, Game.Shot(0.467), Game.Shot(0.1),
            new[] { "click homeButton", "wait 1", "click creditButton", "wait 0.1", "show" })));

        // (5 * 8 + 2 * 2) / 10 = 4; the last highscore is this run's 2, the highscore stays 0.
        Assert.StartsWith("text statDB: \\navgScore: 4\\nhighscore: 0\\nlastHighscore: 2\\n", System.Array.Find(screens[0], l => l.StartsWith("text statDB")));
    }
}

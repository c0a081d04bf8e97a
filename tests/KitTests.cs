/*
 * Exercises the credits knob backdoor, save persistence and upgrade, remote-config switching and
 * timed analytics events, each time against the game running in its own process. Each test makes a
 * Game with a fresh temporary data folder, may write a save or stats file there first, plays a
 * command script and splits the printed output into screens with Game.Screens. Screens are picked
 * by index, so each show in a script adds one entry, and moving a show shifts every later index.
 */
using System.IO;
using Xunit;

public class KitTests
{
    [Fact]
    public void InADevelopmentBuildTheCreditsKnobOpensTheBackdoorWhoseCommandsRun()
    {
        using var game = new Game { DebugBuild = true };
        var screens = Game.Screens(game.Play("wait 1", "click creditButton", "show", "click Knob", "wait 0.1", "show", "click Add 100 Coins", "wait 0.1", "show"));

        Assert.Contains("button Knob", screens[0]);
        Assert.Contains("text Label: Print OGConstant", screens[1]);
        Assert.Contains("text Label: Download Staging", screens[1]);
        // The coins shown on the backdoor page before the command, plus 100, must equal the coins
        // shown after it, whatever the count was at the start.
        Assert.Equal(RunTests.Coins(screens[1]) + 100, RunTests.Coins(screens[2]));
        Assert.Contains("text statusText: Command Sent", screens[2]);
    }

    [Fact]
    public void InAReleaseBuildAClickDoesNothingAndARubbedKnobAsksAPasswordThatTheServerRefuses()
    {
        using var game = new Game();
        // The first show follows a plain click on the knob; the drag then opens the keyboard,
        // secret is typed, and the second show comes a second later.
        string output = game.Play("wait 1", "click creditButton", "click Knob", "wait 0.1", "show", "drag Knob 3100", "type secret", "wait 1", "show");
        var screens = Game.Screens(output);

        Assert.DoesNotContain("text Label: Print OGConstant", screens[0]);
        Assert.Contains("[ OGNativeKeyboard ] keyboard opened", output);
        Assert.Contains("text knobText: App v2.0, Tech v1.0, Config live-v3. ~", screens[1]);
        Assert.DoesNotContain("text Label: Print OGConstant", screens[1]);
    }

    [Fact]
    public void CoinsHeroesAndBestScoreSurviveARestart()
    {
        using var game = new Game();
        game.SaveCoins(100);
        game.Play(Game.Join(Game.Choose("HeroWizard"), Game.StartRun, Game.Shot(0.567), Game.Shot(0.1)));
        var screens = Game.Screens(game.Play("wait 1", "show", "click shopButton", "click HeroWizardButton", "show"));

        Assert.Contains("text bestText: BEST 2", screens[0]);
        // Reads as the 100 saved coins, less 100 spent on the wizard in the first Play, plus 1
        // earned in that run; the second Play restarts on the same data folder.
        Assert.Equal(100 - 100 + 1, RunTests.Coins(screens[0]));
        Assert.Contains("text selectText: SELECT", screens[1]);
    }

    [Fact]
    public void AVersionOneSaveIsUpgradedAndResetAllDataStartsFresh()
    {
        using var game = new Game { DebugBuild = true };
        // A version 1 save with only five heroUnlock entries; after the upgrade the test expects
        // 300 coins and best 41 to carry over, HeroAgent to be selectable and HeroReaper to still
        // cost 1500.
        File.WriteAllText(Path.Combine(game.DataPath, "GameDb.json"),
            "{\"dbDsVersion\": 1, \"curCoin\": 300, \"bestScore\": 41, \"heroUnlock\": [true, true, false, true, false]}");
        var screens = Game.Screens(game.Play("wait 1", "show", "click shopButton", "click HeroAgentButton", "show", "click HeroReaperButton", "show",
            "click shopBackButton", "click creditButton", "wait 0.1", "show", "click Knob", "click Reset all Data", "wait 0.1", "show"));

        Assert.Contains("text bestText: BEST 41", screens[0]);
        Assert.Equal(300, RunTests.Coins(screens[0]));
        Assert.Contains("text selectText: SELECT", screens[1]);
        Assert.Contains("text priceText: 1500", screens[2]);
        // Array.Find takes the statDB line of the credits screen; the line breaks inside that text
        // are printed as a backslash followed by n.
        Assert.StartsWith("text statDB: \\navgScore: 20\\n", System.Array.Find(screens[3], l => l.StartsWith("text statDB")));
        Assert.Equal(0, RunTests.Coins(screens[4]));
        string save = game.DataFile("GameDb.json");
        Assert.Contains("\"dbDsVersion\": 2", save);
        Assert.Contains("\"bestScore\": 0", save);
    }

    [Fact]
    public void TheLiveConfigsVersionReachesTheKnobAndAStagingDownloadReplacesTheValues()
    {
        using var game = new Game { DebugBuild = true };
        string output = game.Play("wait 1", "click creditButton", "show", "click Knob", "click Download Staging", "wait 0.5", "click Print Current Config", "show");
        var screens = Game.Screens(output);

        Assert.Contains("text knobText: App v2.0, Tech v1.0, Config live-v3", screens[0]);
        Assert.Contains("text knobText: App v2.0, Tech v1.0, Config staging-v7", screens[1]);
        // Only output from the Print Current Config line onward is searched, so a value printed
        // earlier cannot satisfy the check.
        Assert.Contains("\"OGRateUsIncentCoins\": 250", output.Substring(output.IndexOf("[ OGRemote ] Current config")));
        Assert.Contains("\"ConfigSource\":\"staging\"", game.DataFile("OGRemoteConfig.json").Replace(" ", ""));
    }

    [Fact]
    public void AppTimeTicksAndTheTuningEventsGoOutAtTheListedMinutesOnly()
    {
        using var game = new Game();
        // The stats read as 115 seconds already run, with minute 1 the last reported; 66 more
        // seconds give 181, past both the 120 and the 180 second marks, yet only minute 3 may
        // report.
        File.WriteAllText(Path.Combine(game.DataPath, "OGStats.json"),
            "{\"accumAppTimeInSeconds\": 115, \"lastCallbackMinute\": 1, \"lastCallbackSecond\": 115, \"highscore\": 7}");
        string output = game.Play("wait 66");

        Assert.DoesNotContain("AfterMin002", output);
        Assert.Contains("[ OGAnalytics ] design AfterMin003:Score:HighscoreReach = 7", output);
        Assert.Contains("[ OGAnalytics ] design AfterMin003:Coin:TotalCoinsSpent = 0", output);
        Assert.Contains("\"lastCallbackMinute\":3", game.DataFile("OGStats.json"));
    }
}

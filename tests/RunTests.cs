/*
 * Drive whole runs through Game by joining scripted step arrays, playing them, splitting the
 * output into screens and checking the score, banner and coin lines that each screen holds.
 * Screens are indexed in the order of the show steps, so a wait placed before a show lets the
 * shown effect settle. Coins reads the coin counter so that tests can compare coin totals across
 * screens.
 */
using Xunit;

public class RunTests
{
    [Fact]
    public void HeadshotScoresTwoAndBodyHitOneWalkingOnAndAMissEndsOnTheResultScreen()
    {
        using var game = new Game();
        var screens = Game.Screens(game.Play(Game.Join(Game.StartRun,
            Game.Shot(0.467, 1), new[] { "show", "wait 2.5" },
            Game.Shot(0.35, 1), new[] { "show", "wait 2.5" },
            Game.Shot(0.1, 1), new[] { "show", "wait 2", "show" })));

        // A headshot adds 2 and a body hit adds 1, so the total reads 2 here and 3 on the next
        // screen.
        Assert.Contains("text info1Text: HEADSHOT +2 pts", screens[0]);
        Assert.Contains("text scoreText: 2", screens[0]);
        Assert.Contains("text info1Text: +1 pt", screens[1]);
        Assert.Contains("text scoreText: 3", screens[1]);
        Assert.Contains("text info1Text: MISS", screens[2]);
        // The miss alone does not end the run: the result title appears only on the show after the
        // further two-second wait.
        Assert.DoesNotContain("text titleText: GAME OVER", screens[2]);
        Assert.Contains("text titleText: GAME OVER", screens[3]);
        Assert.Contains("text score2Text: 3", screens[3]);
    }

    [Fact]
    public void ThirdHeadshotInARowStartsFeverAndTheNextKillIsAnUltraKillWorthFiveThatDropsGems()
    {
        using var game = new Game();
        var screens = Game.Screens(game.Play(Game.Join(Game.StartRun,
            Game.Shot(0.467), Game.Shot(0.517), Game.Shot(0.5, 1), new[] { "show", "wait 3" },
            new[] { "show" }, Game.Shot(0.383, 1), new[] { "show", "wait 3", "show" })));

        Assert.Contains("text info2Text: FEVER !", screens[0]);
        Assert.Contains("text scoreText: 6", screens[0]);
        Assert.Contains("text info2Text: ULTRA KILL +5 pts", screens[2]);
        Assert.Contains("text scoreText: 11", screens[2]);
        // Five coins would be worth 5: more means the chest held gems.
        Assert.True(Coins(screens[3]) - Coins(screens[1]) > 5);
    }

    [Fact]
    public void APickedCoinAddsItsPriceToTheCounterOnceItLands()
    {
        using var game = new Game();
        var screens = Game.Screens(game.Play(Game.Join(Game.StartRun, Game.Shot(0.35, 0.6), new[] { "show", "wait 3", "show" })));

        Assert.Contains("text info1Text: +1 pt", screens[0]);
        Assert.Equal(0, Coins(screens[0]));
        Assert.Equal(1, Coins(screens[1]));
    }

    internal static long Coins(string[] screen)
    {
        // 18 is the length of the prefix "text coinCounter: "; if no line starts with it, Find
        // returns null and Substring throws.
        return long.Parse(System.Array.Find(screen, l => l.StartsWith("text coinCounter: ")).Substring(18));
    }
}

using Xunit;

public class HeroTests
{
    /// <summary>
    /// Each hero's weapon: a shot aimed at the first enemy scores and the run goes on, even for a
    /// volley whose other shots miss; the next, aimed low, misses and the run ends.
    /// </summary>
    [Theory]
    [InlineData("HeroRocketBoy", 0.35)]
    [InlineData("HeroWizard", 0.45)]
    [InlineData("HeroRanger", 0.3)]
    [InlineData("HeroAgent", 0.55)]
    [InlineData("HeroRocketGirl", 0.35)]
    [InlineData("HeroLoveRanger", 0.4)]
    [InlineData("HeroAssassin", 0.35)]
    [InlineData("HeroMarauder", 0.3)]
    [InlineData("HeroReaper", 0.55)]
    [InlineData("HeroWitch", 0.3)]
    public void ShotScoresOnAHitAndTheRunEndsOnAMiss(string hero, double hold)
    {
        using var game = new Game();
        game.SaveCoins(1500);
        var screens = Game.Screens(game.Play(Game.Join(Game.Choose(hero), Game.StartRun,
            Game.Shot(hold), new[] { "show" }, Game.Shot(0.1), new[] { "show" })));

        Assert.Contains("text scoreText: 1", screens[0]);
        Assert.Contains("text score2Text: 1", screens[1]);
    }
}

/*
 * Check the order of the startup log and the first home screen before and after a one-second wait.
 */
using System.Linq;
using Xunit;

public class StartTests
{
    [Fact]
    public void KitInitsInOrderAndHomeOpensWithPlayEnabledAfterTheSlideIn()
    {
        using var game = new Game();
        string output = game.Play("show", "wait 1", "show");

        string[] lines = output.Split('\n');
        Assert.StartsWith("========== ZenneRoMgr Init START!", lines[0]);
        string[] inits = { "[ OGAnalytics ] init", "[ OGCrossSell ] init", "[ OGMmediaAd ] init", "[ OGMat ]", "========== ZenneRoMgr Init DONE!" };
        int[] at = inits.Select(i => System.Array.FindIndex(lines, l => l.StartsWith(i))).ToArray();
        // FindIndex gives -1 for a missing line, so i > 0 requires every marker to come after the
        // START line, and sorting must leave the indices unchanged, so the markers appear in the
        // listed order.
        Assert.True(at.All(i => i > 0) && at.SequenceEqual(at.OrderBy(i => i)), output);
        Assert.DoesNotContain("Exception", output);
        Assert.DoesNotContain("Error", output);

        var screens = Game.Screens(output);
        Assert.Contains("text bestText: BEST 0", screens[0]);
        Assert.Contains("text coinCounter: 0", screens[0]);
        // Play starts disabled and is enabled one second later.
        Assert.Contains("button playButton [playButton] (disabled)", screens[0]);
        Assert.Contains("button playButton [playButton]", screens[1]);
    }
}

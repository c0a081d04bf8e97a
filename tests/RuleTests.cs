/*
 * Checks game rules in process by calling the game's classes directly, with no game process; the
 * audio test builds its objects on the stub engine.
 */
using Rentelor;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void OnlyAStrictlyHigherLastScoreMovesTheHighscoreChain()
    {
        var db = new OGStatsDb();
        // 5 comes first; 9 is higher, so it becomes the highscore, 5 moves to second and the flag
        // is set; a second 9 is not strictly higher, so only the flag clears.
        db.LastScore = 5;
        db.LastScore = 9;
        Assert.Equal((9, 5, true), (db.lastHighscore, db.secondLastHighscore, db.lastIsNewHighscore));
        db.LastScore = 9;
        Assert.Equal((9, 5, false), (db.lastHighscore, db.secondLastHighscore, db.lastIsNewHighscore));
    }

    [Fact]
    public void RoundingUpTakesTheFirstStepNotBelowTheValueAndStopsAtTheLast()
    {
        // 7 rounds up to 10, the first step not below it; 5 equals a step and stays 5; 99 exceeds
        // every step and gets the last one, 20.
        Assert.Equal(10, OGUtil.RoundUpToNearestNumber(7, 5, 10, 20));
        Assert.Equal(5, OGUtil.RoundUpToNearestNumber(5, 5, 10, 20));
        Assert.Equal(20, OGUtil.RoundUpToNearestNumber(99, 5, 10, 20));
    }

    [Fact]
    public void MusicAndSoundPlayOnlyWhileTheirKindIsEnabled()
    {
        OGAudioMgr audio = new GameObject("audio").AddComponent<OGAudioMgr>();
        AudioClip clip = new AudioClip();
        audio.playBGM(clip, true);
        AudioSource bgm = audio.GetComponent<AudioSource>();
        Assert.True(bgm.isPlaying);
        audio.pauseBGM();
        Assert.False(bgm.isPlaying);
        audio.resumeBGM();
        Assert.True(bgm.isPlaying);
        audio.setEnabledBGM(false);
        Assert.False(bgm.isPlaying);
        audio.setEnabledBGM(true);
        Assert.True(bgm.isPlaying);

        audio.setEnabledSFX(false);
        audio.playSFX(clip, "pitch", 1.5f, "volume", 0.5f);
        Assert.DoesNotContain(audio.GetComponents<AudioSource>(), s => s != bgm && s.isPlaying);
        audio.setEnabledSFX(true);
        audio.playSFX(clip, "pitch", 1.5f, "volume", 0.5f);
        AudioSource sfx = Assert.Single(audio.GetComponents<AudioSource>(), s => s != bgm && s.isPlaying);
        Assert.Equal((1.5f, 0.5f), (sfx.pitch, sfx.volume));
    }
}

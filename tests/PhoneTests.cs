// Job 19: the phone platforms, their layouts and touch zones, and the sign-in stand-in.
using System.Linq;
using UnityEngine;
using Xunit;

public class PhoneTests
{
    [Fact]
    public void TouchZonesSteerAndJumpInThePhoneLayout()
    {
        // Runs on the iPhone platform, so the how-to-play shows touch zones instead of key
        // prompts.
        Play p = new Play(2, RuntimePlatform.IPhonePlayer);
        p.Do("wait 1.5");
        Assert.Contains(Engine.screen, d => d.text == "Play" && d.style == "gsMenuBtn");
        p.Do("click Play");
        p.Until(() => MasterManager.mode == "howToPlayRun", 6);
        Assert.Contains("Touch to / Move Left\nTouch to / Jump\nTouch to / Move Right\n- touch anywhere to begin -", p.Screen);
        // On the phone a key press does not leave the how-to-play; only the touch on the next step
        // starts the run.
        p.Do("press Jump");
        Assert.Equal("howToPlayRun", MasterManager.mode);
        p.Do("touch 512 700");
        Assert.Equal("run", MasterManager.mode);
        // A left touch at height 700 leaves the lane at 6, while the same side at height 300
        // steers left to 5 and the right side at 300 steers back to 6.
        p.Do("touch 100 700", "wait 0.5");
        Assert.Equal(6, DrumMajorRun.currentLane);
        p.Do("touch 100 300", "wait 0.5");
        Assert.Equal(5, DrumMajorRun.currentLane);
        p.Do("touch 900 300", "wait 0.5");
        Assert.Equal(6, DrumMajorRun.currentLane);
        // A touch in the middle of the lower zone jumps instead of steering.
        p.Do("touch 512 300");
        Assert.Equal("jumping", DrumMajorRun.behavior);
    }

    [Fact]
    public void GameOverOnIPhoneReportsTheScoresThroughTheSignInStandIn()
    {
        // The search accepts only a run that ends in gameover within 30 seconds, so the reports
        // made at game over can be checked.
        Play p = Play.Seeking(s => s.StartRun().Wait(() => MasterManager.mode != "run", 30) && MasterManager.mode == "gameover", RuntimePlatform.IPhonePlayer);
        Assert.Contains("log: Failed to authenticate", p.Reports);
        Assert.Contains("log: Reporting score " + MasterManager.totalScore + " on leaderboard nfos_bestScore", p.Reports);
        Assert.Contains("log: Reporting score 1 on leaderboard nfos_gamesPlayed", p.Reports);
        // Exactly five report failures are logged after the failed sign-in.
        Assert.Equal(5, p.Reports.Count(r => r == "log: Failed to report score"));
        p.Do("wait 1", "click gsGameCenterBtn");
        // The button's click must be the latest report, an opened URL.
        Assert.Equal("url: gamecenter:", p.Reports[^1]);
    }

    /// <summary>
    /// Three rounds played by touch on Android, up to the how-to-play of the bonus round that
    /// follows, when it is the one asked for.
    /// </summary>
    private static Play PhoneBonus(string howToPlay)
    {
        return Play.Seeking(s =>
        {
            s.StartRun();
            // The && chain stops at the first round that fails to finish, and the final mode check
            // accepts only the bonus kind asked for.
            return s.NextRound() && s.NextRound() && s.NextRound() && MasterManager.mode == howToPlay;
        }, RuntimePlatform.Android);
    }

    [Fact]
    public void ThePhoneBatonRoundCatchesWithTheTwoHalvesOfTheScreen()
    {
        Play p = PhoneBonus("howToPlayFT");
        Assert.Contains("Touch to / Juggle\nTouch to / Juggle", p.Screen);
        // Two touches on the right half keep the round waiting; play begins only once the left
        // half is touched too.
        p.Do("touch 900 300");
        Assert.Equal("bonusFTWait", MasterManager.mode);
        p.Do("touch 900 300");
        Assert.Equal("bonusFTWait", MasterManager.mode);
        p.Do("touch 100 300");
        Assert.Equal("bonusFTPlay", MasterManager.mode);
        BonusTests.Juggle(p, () => Play.All<Baton>().Sum(b => b.numThrows) >= 3, 10);
        // The snare plays exactly three times by the time the batons total three throws.
        Assert.Equal(3, p.Reports.Count(r => r == "sound: snareDrum"));
    }

    [Fact]
    public void ThePhonePiccoloRoundPlaysTheThreeLanesByTouch()
    {
        Play p = PhoneBonus("howToPlayPicc");
        Assert.Contains("Touch the circles / when notes enter", p.Screen);
        // A touch in the centre leaves the how-to-play and starts the notes.
        p.Do("touch 512 300");
        Assert.Equal("bonusPiccPlay", MasterManager.mode);
        BonusTests.Pipe(p, () => MasterManager.currentScore == 30, 5);
        // The three piccolo sounds must be the only ones and must come in this order.
        Assert.Equal(new[] { "sound: picc As7", "sound: picc B3", "sound: picc C16" }, p.Reports.Where(r => r.StartsWith("sound: picc ")).ToArray());
    }
}

// Jobs 2 to 7 and 10: the run, boost, flip, next round, game over, pause and whiteout.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void ARoundGoesFromWhistleThroughHowToPlayToTheRunAndItsRows()
    {
        // Uses the default platform, so the how-to-play asks for a key instead of a touch.
        Play p = new Play();
        p.Do("wait 1.5", "click Play");
        p.Until(() => MasterManager.mode == "howToPlayRun", 6);
        Assert.Contains("sound: whistle", p.Reports);
        Assert.Contains("- press any key to begin -", p.Screen);
        // Any key, here GoRight, starts the run, and the drums must be the latest sound.
        p.Do("press GoRight");
        Assert.Equal("run", MasterManager.mode);
        Assert.Equal("sound: drums", p.Reports[^1]);
        p.Do("press GoLeft", "wait 1");
        Assert.Equal(5, DrumMajorRun.currentLane);
        // The runner's x is the lane offset plus the lane number, so lane 5 sits at LaneOffsetX +
        // 5.
        Assert.Equal(SceneBuilder.LaneOffsetX + 5, Play.Runner.transform.position.x);
        // The score grows by at least 2.5 per unit of distance, with 0.01 of slack; for example, a
        // distRun of 2 needs a score of at least 4.99. The message prints both values if the check
        // fails.
        Assert.True(MasterManager.currentScore >= DrumMajorRun.distRun * 2.5f - 0.01f && DrumMajorRun.distRun > 0.5f, MasterManager.currentScore + " " + DrumMajorRun.distRun);
        // Dodging until the flip means every row of the round was used; the next lines check that
        // nothing older than 8 units for marcher rows, or 12.5 for field rows, is still behind the
        // runner.
        p.Dodge(() => MasterManager.mode == "flip", 30);
        Assert.Equal(MarcherManager.rowsInThisRound, MarcherManager.rowsUsed);
        Assert.True(Play.All<MarcherRow>().All(r => r.transform.position.z > DrumMajorRun.distRun - 8));
        Assert.True(Play.All<Row>().Max(r => r.transform.position.z) > DrumMajorRun.distRun);
        Assert.True(Play.All<Row>().All(r => r.transform.position.z > DrumMajorRun.distRun - 12.5f), Play.All<Row>().Min(r => r.transform.position.z) + " " + DrumMajorRun.distRun + " " + Play.All<Row>().Count);

        // A second Play reuses the first one's prefs file, and from it Play now reaches the run on
        // its own, where the first game stopped at the how-to-play until a key was pressed.
        Play again = new Play(prefsFile: p.prefs);
        again.Do("wait 1.5", "click Play");
        again.Until(() => MasterManager.mode == "run", 6);
    }

    [Fact]
    public void JumpingAFootballerScoresWithAPiccoloNote()
    {
        // The search accepts a run where a threat comes within 0.3 of the runner's lane while the
        // run is still going, so a jump can clear it.
        Play p = Play.Seeking(s => s.StartRun().Wait(() => Play.Threat(DrumMajorRun.currentLane, 0.3f) || MasterManager.mode != "run", 20) && MasterManager.mode == "run");
        float before = MasterManager.currentScore;
        p.Do("press Jump", "wait 0.7");
        Assert.Equal("run", MasterManager.mode);
        Assert.Contains("sound: piccNoteBflat", p.Reports);
        Assert.Equal(1, DrumMajorRun.numFootballersJumped);
        // The gain, less the distance points for 22/30 of a second (vel.z × 2.5 × 22/30), must be
        // 10 within 0.1; at vel.z 2 that is about 3.67 of distance, so about 13.67 in all.
        Assert.InRange(MasterManager.currentScore - before - Play.Runner.vel.z * 2.5f * 22 / 30, 9.9f, 10.1f);
    }

    [Fact]
    public void AMusicNoteScoresFillsTheMeterStartsABoostAndPlaysItsNote()
    {
        // Play.NoteLane steers toward notes until one is collected, and the run must still be
        // going then.
        Play p = Play.Seeking(s => s.StartRun().Drive(() => DrumMajorRun.numMusicNotesCollected > 0 || MasterManager.mode != "run", 40, Play.NoteLane) && MasterManager.mode == "run");
        Assert.Equal("sound: noteD", p.Reports.Last(r => r.StartsWith("sound")));
        // One note sets the jump meter to 70.
        Assert.Equal(70, DrumMajorRun.jumpMeter);
        p.Do("wait 0.1");
        // The boost and its particles start within 0.1 s and are gone by 1.3 s.
        Assert.True(DrumMajorRun.hasBoost);
        Assert.True(Play.Runner.GetComponent<ParticleSystem>().isPlaying);
        p.Do("wait 1.2");
        Assert.False(DrumMajorRun.hasBoost);
    }

    [Fact]
    public void TouchingAFootballerWhileBoostedKnocksItAway()
    {
        // Play.Charge steers into footballers until a snare sound shows that one was knocked while
        // boosted.
        Play p = Play.Seeking(s => s.StartRun().Drive(() => s.Reports.Contains("sound: snareDrum") || MasterManager.mode != "run", 40, Play.Charge) && MasterManager.mode == "run");
        Assert.Equal("run", MasterManager.mode);
        // Exactly one footballer is marked as hit; Single throws if there are none or several.
        Footballer hit = FootballerManager.footballers.Select(t => t.GetComponent<Footballer>()).Single(f => f.wasHit);
        // A knocked footballer is sent backward at a z speed of -18.
        Assert.Equal(-18, hit.vel.z);
        Assert.True(DrumMajorRun.shouldCameraShake);
    }

    [Fact]
    public void TouchingAFootballerWithoutABoostEndsTheGame()
    {
        Play p = Play.Seeking(s => s.StartRun().Wait(() => MasterManager.mode != "run", 30) && MasterManager.mode == "gameover");
        Assert.Equal("sound: gameover", p.Reports[^1]);
    }

    /// <summary>
    /// Starts a run with the given seed and dodges until the flip, failing if it takes over 30
    /// seconds.
    /// </summary>
    private static Play RunToFlip(int seed)
    {
        Play p = new Play(seed).StartRun();
        p.Dodge(() => MasterManager.mode == "flip", 30);
        return p;
    }

    [Fact]
    public void TheFlipPromptComesAfterTheWaitAndTheLandingRowGivesTheMultiplier()
    {
        Play p = RunToFlip(2);
        // The flip prompt must still be hidden at 1.5 s and shown by 2.1 s.
        p.Do("wait 1.5");
        Assert.DoesNotContain("imgStyleDAF", p.Screen);
        p.Do("wait 0.6");
        Assert.Contains("imgStyleDAF", p.Screen);
        p.Do("press GoLeft");
        p.Until(() => MasterManager.mode == "roundComplete", 10);
        // The multiplier comes from the field row under the landing point.
        Assert.Equal(FieldManager.getMultiplier(Play.Runner.transform.position.z), MasterManager.multiplier);
        float m = MasterManager.multiplier;
        // The multiplier string uses invariant culture, so 1.5 reads "1.5" and never "1,5".
        Assert.Equal(m.ToString(System.Globalization.CultureInfo.InvariantCulture), MasterManager.multiplierString);
        p.Do("wait 1");
        int score = (int)Mathf.Round(MasterManager.currentScore);
        // The total is the rounded round score times the multiplier; for example, a score of 40 at
        // 1.5 gives 60.
        Assert.Equal((int)Mathf.Round(score * m), MasterManager.totalScore);
        // Round 1 starts from an old score of 0.
        Assert.Contains("Round 1 Complete!\nOld Score:\nThis Round:\n0\n" + score + " x " + MasterManager.multiplierString + "\nTotal:\n" + MasterManager.totalScore + "\n[Continue]", p.Screen);
    }

    [Fact]
    public void WithoutAFlipTheRoundCompletesAfterElevenSecondsAtOne()
    {
        Play p = RunToFlip(2);
        // With no key pressed, the game is still in the flip at 10.5 s and completes the round by
        // 11.1 s at a multiplier of 1.
        p.Do("wait 10.5");
        Assert.Equal("flip", MasterManager.mode);
        p.Do("wait 0.6");
        Assert.Equal("roundComplete", MasterManager.mode);
        Assert.Equal("1", MasterManager.multiplierString);
        Assert.Equal((int)Mathf.Round(MasterManager.currentScore), MasterManager.totalScore);
    }

    [Fact]
    public void ContinueStartsAFasterLongerRoundAndEveryThirdRoundABonusRoundComesFirst()
    {
        Play p = new Play(2).StartRun();
        Assert.True(p.FinishRound(), MasterManager.mode);
        // The first round has 10 rows and the second 12, with the top speed raised to 2.6 (checked
        // to 3 decimals).
        Assert.Equal(10, MarcherManager.rowsInThisRound);
        p.Do("wait 1", "click Continue");
        p.Until(() => MasterManager.mode == "run", 8);
        Assert.Equal(2, MasterManager.numRounds);
        Assert.Equal(12, MarcherManager.rowsInThisRound);
        Assert.Equal(2.6f, Play.Runner.maxVel.z, 3);
        Assert.True(p.FinishRound(), MasterManager.mode);
        // Space, like the Continue click and the Jump key later on, moves on from the
        // round-complete screen.
        p.Do("press Space");
        p.Until(() => MasterManager.mode == "run", 8);
        Assert.Equal(3, MasterManager.numRounds);
        Assert.True(p.FinishRound(), MasterManager.mode);
        int total = MasterManager.totalScore;
        p.Do("press Jump");
        // After the third round a bonus round fades in first, with the round count still 3, the
        // total carried over and the round score cleared.
        p.Until(() => MasterManager.mode == "fadeInBonusFT" || MasterManager.mode == "fadeInBonusPicc", 3);
        Assert.Equal(3, MasterManager.numRounds);
        Assert.Equal(total, MasterManager.totalScore);
        Assert.Equal(0, MasterManager.currentScore);
    }

    [Fact]
    public void GameOverShowsAndSavesTheFiguresAndItsButtonsWork()
    {
        Play p = Play.Seeking(s => s.StartRun().Wait(() => MasterManager.mode != "run", 30) && MasterManager.mode == "gameover");
        float yards = DrumMajorRun.distRun;
        int score = MasterManager.totalScore;
        // At game over in round 1 the total is just the rounded round score, because no multiplier
        // was applied.
        Assert.Equal((int)Mathf.Round(MasterManager.currentScore), score);
        p.Do("wait 1");
        Assert.Contains("Game Over!\nScore:\n" + score + "\nRound:\n1\nBest Score:\n" + score + "\nHighest Round:\n1\n[Play Again]\n[Main Menu]\n[Give to THON]\n[gsTwitterBigBtn]\n[gsLeaderboardBtn]", p.Screen);
        Assert.Contains("imgStyleBestScore", p.Screen);
        string saved = File.ReadAllText(p.prefs);
        Assert.Contains("\"bestScore\":" + score, saved);
        Assert.Contains("\"pointsAccumulated\":" + score, saved);
        // Saved yards are the rounded distance times 2.5; a distRun of 10.3 saves 26.
        Assert.Contains("\"totalYardsRun\":" + Mathf.RoundToInt(yards * 2.5f), saved);
        Assert.Contains("\"highestRound\":1", saved);
        Assert.Contains("\"gamesPlayed\":1", saved);

        p.Do("click Give to THON", "click gsTwitterBigBtn");
        // The two clicks each add a URL report, so the donation link is second to last and the
        // share link, which carries the score, is last.
        Assert.Equal("url: http://giving.example/donate/index.aspx?sid=1218&gid=3&pgid=1112", p.Reports[^2]);
        Assert.Equal("url: http://twitter.com/intent/tweet?text=I+scored+" + score + "+points+in+%23NFOS!+Can+you+do+better%3F+http%3A%2F%2Fwww.studio.example%2Fp%2Fnfos.html&lang=en", p.Reports[^1]);
        p.Do("click Play Again");
        p.Until(() => MasterManager.mode == "run", 6);
        Assert.Equal(1, MasterManager.numRounds);
        Assert.Equal(0, MasterManager.totalScore);
        // The second game counts as played as soon as its run starts.
        Assert.Equal(2, Progress.gamesPlayed);
        p.Until(() => MasterManager.mode == "gameover", 30);
        p.Do("wait 0.1");
        // The best-score image shows only if the second game beat the first, and the saved best is
        // the larger of the two.
        Assert.Equal(MasterManager.totalScore > score, p.Screen.Contains("imgStyleBestScore"));
        Assert.Equal(Math.Max(score, MasterManager.totalScore), Progress.bestScore);
        // Returning to the main menu takes up to 2.2 seconds.
        p.Do("wait 1", "click Main Menu", "wait 2.2");
        Assert.Equal("mainMenu", MasterManager.mode);
    }

    [Fact]
    public void PauseStopsTheRunAndResumeStartOverAndMainMenuWork()
    {
        Play p = new Play(2).StartRun();
        p.Do("wait 1", "press Escape");
        Assert.Equal("pause", MasterManager.mode);
        float z = DrumMajorRun.distRun;
        p.Do("wait 1");
        // Distance stays frozen for the whole second of the pause.
        Assert.Equal(z, DrumMajorRun.distRun);
        Assert.Equal("[Resume]\n[Start Over]\n[Main Menu]\nimages: imgStyleTransRect", p.Screen);
        p.Do("click Resume", "wait 0.5");
        Assert.Equal("run", MasterManager.mode);
        Assert.True(DrumMajorRun.distRun > z);
        // Start Over from the pause button restarts the run, with the distance back under 0.1.
        p.Do("click imgStylePauseBtn", "wait 0.1", "click Start Over");
        p.Until(() => MasterManager.mode == "run", 6);
        Assert.True(DrumMajorRun.distRun < 0.1f);
        p.Do("wait 0.5", "press Escape", "click Main Menu", "wait 2.2");
        Assert.Equal("mainMenu", MasterManager.mode);
    }

    [Fact]
    public void WhiteoutBringsFogSnowSnowmenAndDoubleScore()
    {
        Play p = new Play(2);
        // Holding B while clicking the Twitter button turns the whiteout on, with fog, before the
        // round starts.
        p.Do("wait 1.5", "hold B", "click imgStyleTwitterBtn", "release B");
        Assert.True(MasterManager.isWhiteout);
        Assert.True(RenderSettings.fog);
        p.Until(() => MasterManager.mode == "howToPlayRun", 6);
        p.Do("press Jump", "wait 3");
        Assert.True(Play.Find<Snow>().GetComponent<ParticleSystem>().isPlaying);
        Assert.NotEmpty(FootballerManager.footballers);
        // In a whiteout every footballer spawned is a snowman.
        Assert.All(FootballerManager.footballers, t => Assert.Equal("snowman", t.GetComponent<Footballer>().footballerType));
        Assert.Contains(" x 2", p.Screen);
        Assert.True(p.FinishRound(), MasterManager.mode);
        int score = (int)Mathf.Round(MasterManager.currentScore);
        // Whiteout doubles the total; for example, 40 at a multiplier of 1.5 gives 120.
        Assert.Equal((int)Mathf.Round(score * MasterManager.multiplier * 2), MasterManager.totalScore);
        p.Do("wait 1");
        Assert.Contains(score + " x " + MasterManager.multiplierString + " x 2", p.Screen);
    }

    [Fact]
    public void AKnockedSnowmanStandsStillWhenReused()
    {
        Play p = new Play(2);
        p.Do("wait 1.5", "hold B", "click imgStyleTwitterBtn", "release B");
        p.Until(() => MasterManager.mode == "howToPlayRun", 6);
        p.Do("press Jump");
        p.Until(() => FootballerManager.footballers.Count > 0 && FootballerManager.footballers[0].GetComponent<Footballer>().isAlive, 5);
        Footballer snowman = FootballerManager.footballers[0].GetComponent<Footballer>();
        // Knocks, removes and resets the same snowman directly; after the reset it must not keep
        // the knocked speed, so its z stays put for 0.3 s.
        snowman.hitByDM();
        snowman.remove();
        snowman.reset();
        float z = snowman.transform.position.z;
        p.Do("wait 0.3");
        Assert.Equal(z, snowman.transform.position.z);
    }

    [Fact]
    public void HoldingJumpDrainsTheMeterAndAnEmptyMeterCannotJump()
    {
        Play p = Play.Seeking(s =>
        {
            s.StartRun();
            // At most six holds, each lasting until the runner is back to running or the run ends,
            // to drain the meter.
            for (int i = 0; i < 6 && DrumMajorRun.jumpMeter > 0 && MasterManager.mode == "run"; i++)
            {
                s.Do("hold Jump");
                s.Wait(() => DrumMajorRun.behavior == "running" || MasterManager.mode != "run", 5);
                s.Do("release Jump");
            }
            // Only a run whose meter drained exactly to 0 with the game still running is accepted.
            return MasterManager.mode == "run" && DrumMajorRun.jumpMeter == 0;
        });
        float meter = DrumMajorRun.jumpMeter;
        string before = DrumMajorRun.behavior;
        p.Do("press Jump");
        // With an empty meter a jump press leaves the runner running; the message prints the
        // meter, the behaviour and the position for diagnosis.
        Assert.True(DrumMajorRun.behavior == "running", meter + " " + before + " " + DrumMajorRun.jumpMeter + " " + Play.Runner.transform.position);
    }

    [Fact]
    public void EachFieldRowUnderTheLandingGivesItsMultiplier()
    {
        Play p = RunToFlip(2);
        p.Do("wait 3");
        // Row types map by index to multipliers, so a red row's z must give 2 and a blue row's 3.
        float[] expected = { 1, 1.5f, 2, 3 };
        string[] types = { "normal", "yellow", "red", "blue" };
        foreach (Row row in Play.All<Row>().Where(r => Array.IndexOf(types, r.rowType) >= 0))
        {
            Assert.Equal(expected[Array.IndexOf(types, row.rowType)], FieldManager.getMultiplier(row.transform.position.z));
        }
        // At least one yellow row must be present, so the loop checked more than normal rows.
        Assert.Contains(Play.All<Row>(), r => r.rowType == "yellow");
    }

    [Fact]
    public void WhiteoutComesAtRandomFromRoundFour()
    {
        Play.Seeking(s =>
        {
            s.StartRun();
            // Up to round 4, the whiteout must stay off at every step.
            while (MasterManager.numRounds < 4)
            {
                Assert.False(MasterManager.isWhiteout);
                if (!s.NextRound())
                {
                    return false;
                }
                // Bonus rounds are played through to their end and continued from, so the loop can
                // reach the next run.
                if (MasterManager.mode == "howToPlayFT")
                {
                    s.Do("press Jump", "press GoLeft");
                    BonusTests.Juggle(s, () => MasterManager.mode == "bonusFTEnd", 45);
                    s.Do("wait 1", "press Jump");
                    s.Until(() => MasterManager.mode == "run", 8);
                }
                else if (MasterManager.mode == "howToPlayPicc")
                {
                    s.Do("press Jump");
                    BonusTests.Pipe(s, () => MasterManager.mode == "bonusPiccEnd", 45);
                    s.Do("wait 1", "press Jump");
                    s.Until(() => MasterManager.mode == "run", 8);
                }
            }
            // The search needs a seed where round 4 starts in a whiteout with fog and falling
            // snow.
            return MasterManager.isWhiteout && RenderSettings.fog && Play.Find<Snow>().GetComponent<ParticleSystem>().isPlaying;
        });
    }
}

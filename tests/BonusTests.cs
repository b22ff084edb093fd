// Jobs 8, 9 and 18: the baton and piccolo bonus rounds, reached by the secret buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests
{
    /// <summary>
    /// Holding B while clicking THON is the secret way in: instead of a url report, the last report
    /// must be the nittanyLion sound. The round then goes through its how-to-play screen and a wait
    /// mode, each left by one button press, before play starts.
    /// </summary>
    private static Play BatonRound()
    {
        Play p = new Play(2);
        p.Do("wait 1.5", "hold B", "click THON", "release B");
        Assert.Equal("sound: nittanyLion", p.Reports[^1]);
        p.Until(() => MasterManager.mode == "howToPlayFT", 2);
        Assert.Contains("imgBonusFTHowToPlay", p.Screen);
        p.Do("press Jump");
        Assert.Equal("bonusFTWait", MasterManager.mode);
        p.Do("press GoLeft");
        Assert.Equal("bonusFTPlay", MasterManager.mode);
        return p;
    }

    /// <summary>
    /// Catches the batons that fall to a hand with that hand's button; gives the score of each
    /// catch.
    /// </summary>
    public static List<float> Juggle(Play p, Func<bool> until, float seconds)
    {
        List<float> gains = new List<float>();
        // One pass is one engine frame at an assumed 30 a second, so 25 seconds allows at most 750
        // frames; the loop also stops as soon as the condition holds.
        for (int i = 0; i < seconds * 30 && !until(); i++)
        {
            // At most one key is pressed per frame. It goes to the first live, falling baton that
            // has a target hand and reaches the catch window in the next frame.
            Baton ready = Play.All<Baton>().FirstOrDefault(b => b.isAlive && !b.isBouncing && b.toHand != string.Empty && Worth(b));
            if (ready != null)
            {
                // The hand's name decides the key, so leftStart and left both give LeftArrow.
                p.Press(ready.toHand.StartsWith("left") ? KeyCode.LeftArrow : KeyCode.RightArrow);
            }
            float before = MasterManager.currentScore;
            Engine.Frame();
            // Any change of score across the frame counts as a catch, measured from just before
            // the frame ran.
            if (MasterManager.currentScore != before)
            {
                gains.Add(MasterManager.currentScore - before);
            }
        }
        // Running out of frames fails the test and reports the mode at that moment.
        Assert.True(until(), "not reached; mode " + MasterManager.mode);
        return gains;
    }

    /// <summary>
    /// Follows the baton's fall by one frame: true when it can be caught in the next frame.
    /// </summary>
    private static bool Worth(Baton b)
    {
        // One step at 1/30 s, with accel.y subtracted from the speed. With vel.y -3 and accel.y 9,
        // v = -3.3; from a height of 0.9 the next y is 0.9 - 0.11 = 0.79, inside the window, while
        // from 1.0 it would be 0.89, too high.
        float v = b.vel.y - b.accel.y / 30;
        float y = b.transform.position.y + v / 30;
        return y > 0 && v < 0 && y < 0.8f;
    }

    [Fact]
    public void BatonRoundCatchesBurnsAddsBatonsAndEndsOnTheClock()
    {
        Play p = BatonRound();
        Baton first = Play.Find<Baton>();
        p.Until(() => first.transform.position.y > 1.8f, 1.5f);
        List<float> gains = Juggle(p, () => BonusFTManager.timeLeft < 20, 25);
        // Each catch is heard exactly once as a snare drum.
        Assert.Equal(gains.Count, p.Reports.Count(r => r == "sound: snareDrum"));
        Assert.Contains(10f, gains);
        Assert.Contains(20f, gains);
        // Catches are worth 10 or 20, and both values must occur during the juggling.
        Assert.All(gains, g => Assert.True(g == 10 || g == 20));
        Assert.True(Play.All<Baton>().Count(b => b.isAlive) >= 4);
        Assert.Contains(Play.All<Baton>(), b => b.isOnFire && b.numThrows >= 5);
        // The loop stopped on the first frame under 20 seconds, and the clock already reads 19
        // there.
        Assert.Contains("Time\n19", p.Screen);

        // With no more keys pressed, a baton is missed: the trombone sounds and that baton
        // bounces.
        p.Until(() => p.Reports.Contains("sound: trombone"), 5);
        Assert.Contains(Play.All<Baton>(), b => b.isBouncing);
        p.Until(() => MasterManager.mode == "bonusFTEnd", 21);
        int bonus = (int)Mathf.Round(MasterManager.currentScore);
        // The old score was 0, so the total equals the round's score rounded to a whole number.
        Assert.Equal(bonus, MasterManager.totalScore);
        p.Do("wait 1");
        Assert.Contains("Bonus Complete!\nOld Score:\nThis Round:\n0\n" + bonus + "\nTotal:\n" + bonus + "\n[Continue]", p.Screen);
        p.Do("press Jump");
        p.Until(() => MasterManager.mode == "whistle", 3);
        Assert.Equal(2, MasterManager.numRounds);
    }

    [Fact]
    public void AnExtraBatonOfTheFirstRoundIsCaughtWithItsHandsButton()
    {
        Play p = BatonRound();
        Juggle(p, () => Play.All<Baton>().Count > 1, 20);
        Baton extra = Play.All<Baton>()[1];
        string hand = extra.toHand;
        // An added baton first heads to one of the start hands; one catch sends it on to the other
        // hand for 10 points.
        Assert.True(hand == "leftStart" || hand == "rightStart", hand);
        List<float> gains = Juggle(p, () => extra.numThrows > 0 || extra.isBouncing, 10);
        Assert.Equal(1, extra.numThrows);
        Assert.Equal(hand == "leftStart" ? "right" : "left", extra.toHand);
        Assert.Equal(10f, gains.Last());
    }

    [Fact]
    public void PausingTheBatonRoundResumesIt()
    {
        Play p = BatonRound();
        p.Do("wait 0.5", "click imgStylePauseBtn", "wait 0.5");
        Assert.Equal("bonusFTPause", MasterManager.mode);
        float left = BonusFTManager.timeLeft;
        Assert.Contains("[Resume]\n[Start Over]\n[Main Menu]", p.Screen);
        p.Do("click Resume", "wait 0.5");
        Assert.Equal("bonusFTPlay", MasterManager.mode);
        // Play goes on after Resume: half a second later the clock is below what it read while
        // paused.
        Assert.True(BonusFTManager.timeLeft < left);
    }

    /// <summary>
    /// Indexed by a note's lane: lane 0 is the left arrow, 1 up, 2 right.
    /// </summary>
    private static readonly KeyCode[] PiccKeys = { KeyCode.LeftArrow, KeyCode.UpArrow, KeyCode.RightArrow };

    /// <summary>
    /// Plays each rising note when it is inside the hit window, until the condition holds.
    /// </summary>
    public static void Pipe(Play p, Func<bool> until, float seconds)
    {
        for (int i = 0; i < seconds * 30 && !until(); i++)
        {
            // The hit window is 100 units either side of targetY; only the first live, unplayed
            // note inside it gets a key.
            PiccNote note = BonusPiccManager.piccNotes.FirstOrDefault(n => n.isAlive && !n.wasPlayed && Math.Abs(n.yPos - BonusPiccManager.targetY) < 100);
            if (note != null)
            {
                p.Press(PiccKeys[note.lane]);
            }
            Engine.Frame();
        }
        Assert.True(until(), "not reached; mode " + MasterManager.mode);
    }

    [Fact]
    public void PiccoloRoundPlaysNotesInTheirLanesAndMissesCost()
    {
        Play p = new Play(2);
        p.Do("wait 1.5", "hold B", "click imgStyleFacebookBtn", "release B");
        p.Until(() => MasterManager.mode == "howToPlayPicc", 2);
        Assert.Contains("press the arrow keys when / notes enter the circles", p.Screen);
        p.Do("press GoRight");
        Assert.Equal("bonusPiccPlay", MasterManager.mode);
        // A key before any note arrives costs nothing and plays no trombone.
        p.Do("wait 1", "press GoLeft");
        Assert.Equal(0, MasterManager.currentScore);
        Assert.DoesNotContain("sound: trombone", p.Reports);

        PiccNote first = BonusPiccManager.piccNotes[0];
        // A key while the first note is still just under 170 below the target does not play it.
        p.Until(() => BonusPiccManager.targetY - first.yPos < 170, 3);
        p.Do("press GoLeft");
        Assert.False(first.wasPlayed);
        Pipe(p, () => MasterManager.currentScore > 0, 3);
        Assert.Equal(10, MasterManager.currentScore);
        Assert.Equal("sound: picc As7", p.Reports[^1]);
        Assert.NotEqual("pose1", Michelle.prevAnim);
        Assert.True(Play.Find<Michelle>().animation.IsPlaying(Michelle.prevAnim));
        p.Do("wait 0.2", "press GoRight");
        // A stray key after the hit takes 5 off, and two more from 5 leave 0, not -5.
        Assert.Equal(5, MasterManager.currentScore);
        Assert.Equal("sound: trombone", p.Reports[^1]);
        p.Do("press GoRight", "press GoRight");
        Assert.Equal(0, MasterManager.currentScore);

        Pipe(p, () => MasterManager.mode == "bonusPiccEnd", 40);
        // The total equals the round's score, there being no earlier one to add.
        Assert.Equal(580, MasterManager.currentScore);
        Assert.Equal(580, MasterManager.totalScore);
        p.Do("wait 1");
        Assert.Contains("Bonus Complete!", p.Screen);
        p.Do("press Jump");
        p.Until(() => MasterManager.mode == "whistle", 3);
    }
}

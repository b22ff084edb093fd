// Drives the scene that example/ builds, through the start's own commands, from clean statics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly string prefs;
    private readonly bool phone;

    public Play(int seed = 1, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, string prefsFile = null)
    {
        foreach (Type t in typeof(MasterManager).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly)
                {
                    f.SetValue(null, null);
                }
            }
        }
        phone = platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android;
        prefs = prefsFile ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        SceneBuilder.Build(platform, prefs, seed);
        Engine.Frame();
    }

    /// <summary>
    /// Menu, Play, whistle and (the first time) how-to-play, up to the run.
    /// </summary>
    public Play StartRun()
    {
        Do("wait 1.5", "click Play");
        Until(() => MasterManager.mode == "howToPlayRun" || MasterManager.mode == "run", 6);
        if (MasterManager.mode == "howToPlayRun")
        {
            Press(KeyCode.UpArrow);
            Engine.Frame();
        }
        Assert.Equal("run", MasterManager.mode);
        return this;
    }

    /// <summary>
    /// Runs the round to its flip, flips, and waits for the round-complete screen; false when the
    /// game ends on the way.
    /// </summary>
    public bool FinishRound()
    {
        if (!Drive(() => MasterManager.mode != "run", 40) || MasterManager.mode != "flip")
        {
            return false;
        }
        Do("wait 2.1");
        Press(KeyCode.UpArrow);
        Engine.Frame();
        Until(() => MasterManager.mode == "roundComplete", 10);
        return true;
    }

    /// <summary>
    /// Finishes the round and continues from the round-complete screen to what comes next.
    /// </summary>
    public bool NextRound()
    {
        if (!FinishRound())
        {
            return false;
        }
        Do("wait 1", "click Continue");
        Until(() => MasterManager.mode == "run" || MasterManager.mode.StartsWith("howToPlay"), 8);
        return true;
    }

    /// <summary>
    /// A key on the desktop; on a phone a touch on the same side: left, middle or right.
    /// </summary>
    public void Press(KeyCode key)
    {
        if (!phone)
        {
            Engine.Press(key);
        }
        else
        {
            Engine.Touch(key == KeyCode.LeftArrow ? 80 : (key == KeyCode.RightArrow ? 944 : 512), 300);
        }
    }

    public Play Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Assert.Null(Program.Run(c));
        }
        return this;
    }

    public string Screen
    {
        get { return Program.Show(Engine.screen); }
    }

    public List<string> Reports
    {
        get { return Engine.reports; }
    }

    /// <summary>
    /// Runs frames until the condition holds, failing after the given seconds.
    /// </summary>
    public void Until(Func<bool> condition, float seconds)
    {
        Assert.True(Wait(condition, seconds), "not reached; mode " + MasterManager.mode + "\n" + Screen);
    }

    public bool Wait(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 30 && !condition(); i++)
        {
            Engine.Frame();
        }
        return condition();
    }

    /// <summary>
    /// Plays the run as a player would until the condition holds: steps into a free lane when a
    /// footballer comes at the runner, jumps when it can't, and otherwise heads for the lane that
    /// target names, if any.
    /// </summary>
    public void Dodge(Func<bool> condition, float seconds, Func<int> target = null)
    {
        Assert.True(Drive(condition, seconds, target), "not reached; mode " + MasterManager.mode + "\n" + Screen);
    }

    public bool Drive(Func<bool> condition, float seconds, Func<int> target = null)
    {
        for (int i = 0; i < seconds * 30 && !condition(); i++)
        {
            int lane = DrumMajorRun.currentLane;
            int goal = target == null ? -1 : target();
            if (MasterManager.mode == "run" && DrumMajorRun.behavior == "running" && lane == DrumMajorRun.nextLane)
            {
                if (!DrumMajorRun.hasBoost && Threat(lane, 0.8f))
                {
                    if (lane > 0 && !Threat(lane - 1, 1.2f))
                    {
                        Press(KeyCode.LeftArrow);
                    }
                    else if (lane < 13 && !Threat(lane + 1, 1.2f))
                    {
                        Press(KeyCode.RightArrow);
                    }
                    else if (Threat(lane, 0.3f))
                    {
                        Press(KeyCode.UpArrow);
                    }
                }
                else if (goal >= 0 && goal != lane && (DrumMajorRun.hasBoost || !Threat(lane + Math.Sign(goal - lane), 1.2f)))
                {
                    Press(goal < lane ? KeyCode.LeftArrow : KeyCode.RightArrow);
                }
            }
            Engine.Frame();
        }
        return condition();
    }

    /// <summary>
    /// Plays seeds 1, 2, ... until one reaches what the test needs.
    /// </summary>
    public static Play Seeking(Func<Play, bool> reach, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        for (int seed = 1; seed <= 12; seed++)
        {
            Play p = new Play(seed, platform);
            if (reach(p))
            {
                return p;
            }
        }
        Assert.Fail("no seed reached it");
        return null;
    }

    public static List<T> All<T>() where T : Component
    {
        return Engine.Active<T>().ToList();
    }

    public static T Find<T>() where T : Component
    {
        return All<T>().First();
    }

    public static DrumMajorRun Runner
    {
        get { return Camera.main.transform.parent.GetComponent<DrumMajorRun>(); }
    }

    public static int LaneOf(Transform t)
    {
        return (int)Math.Round(t.position.x - SceneBuilder.LaneOffsetX);
    }

    /// <summary>
    /// The lane of the nearest live music note ahead that stands in a lane, or -1.
    /// </summary>
    public static int NoteLane()
    {
        float z = Runner.transform.position.z;
        Transform next = Engine.Active<MusicNote>().Where(n => n.isAlive).Select(n => n.transform).Where(n => n.position.z > z + 0.5f && Math.Abs(n.position.x - SceneBuilder.LaneOffsetX - LaneOf(n)) < 0.1f)
            .OrderBy(n => n.position.z).FirstOrDefault();
        return next == null ? -1 : LaneOf(next);
    }

    /// <summary>
    /// The lane of the nearest footballer (or snowman) ahead, or -1.
    /// </summary>
    public static int FootballerLane()
    {
        float z = Runner.transform.position.z;
        Transform next = FootballerManager.footballers.Where(t => t.GetComponent<Footballer>().isAlive && !t.GetComponent<Footballer>().wasHit && t.position.z > z + 0.3f)
            .OrderBy(t => t.position.z).FirstOrDefault();
        return next == null ? -1 : LaneOf(next);
    }

    /// <summary>
    /// Heads for notes, and while boosted for the nearest footballer.
    /// </summary>
    public static int Charge()
    {
        return DrumMajorRun.hasBoost ? FootballerLane() : NoteLane();
    }

    /// <summary>
    /// Whether a footballer in the lane reaches the runner within the given seconds.
    /// </summary>
    public static bool Threat(int lane, float seconds)
    {
        Vector3 dm = Runner.transform.position;
        foreach (Transform t in FootballerManager.footballers)
        {
            Footballer f = t.GetComponent<Footballer>();
            float gap = t.position.z - dm.z;
            if (f.isAlive && !f.wasHit && LaneOf(t) == lane && gap > -0.5f && gap / (Runner.vel.z + f.vel.z) < seconds)
            {
                return true;
            }
        }
        return false;
    }
}

/*
 * Acts as a global hub for game phases. Components add parameterless handlers to its static
 * events, and any code calls the matching Trigger method to notify all of them at once. Each
 * Trigger method invokes its event only when at least one handler is attached, so raising a phase
 * with no listeners does nothing. Handlers run synchronously in the order they were added, so a
 * Trigger call returns only after every subscriber has reacted.
 */
using UnityEngine;

public static class GameEventManager 
{
    /// <summary>
    /// Shared signature for every event here: no arguments and no return value, so subscribers
    /// learn only that a phase began and must read any details from other static state, such as
    /// MasterManager.mode.
    /// </summary>
    public delegate void GameEvent ();
    public static event GameEvent GameStart;
    public static event GameEvent GameOver;
    public static event GameEvent RoundStart;
    public static event GameEvent WhistleStart;
    public static event GameEvent RunStart;
    public static event GameEvent FlipStart;
    public static event GameEvent RoundComplete;
    public static event GameEvent Pause;
    public static event GameEvent Resume;
    public static event GameEvent BonusFTStart;
    public static event GameEvent BonusFTPlay;
    public static event GameEvent BonusFTEnd;
    public static event GameEvent BonusFTPause;
    public static event GameEvent HowToPlayRun;
    public static event GameEvent Freeze;
    public static event GameEvent HowToPlayFT;
    public static event GameEvent BonusPiccStart;
    public static event GameEvent BonusPiccEnd;
    public static event GameEvent BonusPiccPause;
    public static event GameEvent RoundEnded;

    public static void TriggerGameStart()
    {
        // Invoking a null event would throw NullReferenceException, so this check lets a phase be
        // raised before anyone subscribes; every Trigger method below repeats the same pattern.
        if (GameStart != null) { GameStart(); }
    }

    public static void TriggerGameOver()
    {
        if (GameOver != null) { GameOver(); }
    }

    public static void TriggerRoundStart()
    {
        if (RoundStart != null) { RoundStart(); }
    }

    public static void TriggerWhistleStart()
    {
        if (WhistleStart != null) { WhistleStart(); }
    }

    public static void TriggerRunStart()
    {
        if (RunStart != null) { RunStart(); }
    }

    /// <summary>
    /// Raised from MarcherManager's run update once the round's rows are all used and no live row
    /// is ahead of DrumMajorRun.distRun.
    /// </summary>
    public static void TriggerFlipStart()
    {
        if (FlipStart != null) { FlipStart(); }
    }

    public static void TriggerRoundComplete()
    {
        if (RoundComplete != null) { RoundComplete(); }
    }

    public static void TriggerPause()
    {
        if (Pause != null) { Pause(); }
    }

    public static void TriggerBonusFTStart()
    {
        if (BonusFTStart != null) { BonusFTStart(); }
    }

    public static void TriggerResume()
    {
        if (Resume != null) { Resume(); }
    }

    public static void TriggerBonusFTPlay()
    {
        if (BonusFTPlay != null) { BonusFTPlay(); }
    }

    public static void TriggerBonusFTEnd()
    {
        if (BonusFTEnd != null) { BonusFTEnd(); }
    }

    public static void TriggerBonusFTPause()
    {
        if (BonusFTPause != null) { BonusFTPause(); }
    }

    public static void TriggerHowToPlayRun()
    {
        if (HowToPlayRun != null) { HowToPlayRun(); }
    }

    public static void TriggerFreeze()
    {
        if (Freeze != null) { Freeze(); }
    }

    public static void TriggerHowToPlayFT()
    {
        if (HowToPlayFT != null) { HowToPlayFT(); }
    }

    public static void TriggerBonusPiccStart()
    {
        if (BonusPiccStart != null) { BonusPiccStart(); }
    }

    public static void TriggerBonusPiccEnd()
    {
        if (BonusPiccEnd != null) { BonusPiccEnd(); }
    }

    public static void TriggerBonusPiccPause()
    {
        if (BonusPiccPause != null) { BonusPiccPause(); }
    }

    public static void TriggerRoundEnded()
    {
        if (RoundEnded != null) { RoundEnded(); }
    }
}

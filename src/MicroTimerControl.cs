/*
 * Wraps a TickLoop as a ComponentBase so the program can start, pause, resume and stop a
 * microsecond-interval tick source. Round starts are recorded as clock-tick counts.
 */
using Timer;

public sealed class MicroTimerControl : ComponentBase
{
    private TickLoop mT;

    public MicroTimerControl()
    {
        // The round start is held as a boxed long, the same type MarkRoundStart stores from
        // GetClockTicks.
        SetRoundStart(0L);
        long intervalmicroseconds = Config.NbIntervalMicroTimer;
        // Integer division sets the first tick at half the interval: the default 18269 gives 9134.
        long firstTickMicroseconds = intervalmicroseconds / 2;
        mT = new TickLoop();
        mT.SetInterval(intervalmicroseconds);
        mT.SetFirstTick(firstTickMicroseconds);
    }

    public long GetTicks() => mT.GetClockTicks();

    public void AddTickHandler(TickLoop.TickEventHandler handler)
    {
        mT.AddTickHandler(handler);
    }

    public void RemoveTickHandler(TickLoop.TickEventHandler handler)
    {
        mT.RemoveTickHandler(handler);
    }

    public bool IsRunning() => mT.IsThreadAlive();

    public override void Start(bool skipLate = false)
    {
        mT.Start(skipLate);
    }

    public override void Pause()
    {
        mT.Pause();
    }

    public override void Resume()
    {
        mT.Resume();
    }

    public override void Reset()
    {
        mT.RequestStop();
        SetRoundPending(false);
        SetRoundStart(0L);
    }

    /// <summary>
    /// Reset asks the loop to stop, while Clear aborts its thread; both clear the pending round and
    /// zero the round start. Dispose goes through Clear.
    /// </summary>
    public void Clear()
    {
        mT.AbortThread();
        SetRoundPending(false);
        SetRoundStart(0L);
    }

    public override void Dispose()
    {
        Clear();
    }

    public override void MarkRoundStart(object time = null)
    {
        // When no time is given, the round start is the tick loop's current clock ticks.
        SetRoundStart(time ?? mT.GetClockTicks());
    }
}

using Timer;

public sealed class MicroTimerControl : ComponentBase
{
    private TickLoop mT;

    public MicroTimerControl()
    {
        SetRoundStart(0L);
        long intervalmicroseconds = Config.NbIntervalMicroTimer;
        // Integer division; an odd interval rounds down, for example 18269 gives 9134.
        long initialdelayms = intervalmicroseconds / 2;
        mT = new TickLoop();
        mT.SetElapsedTicks(intervalmicroseconds);
        mT.SetTargetInterval(initialdelayms);
    }

    public long GetTicks() => mT.GetClockTicks();

    public void SetInterval(TickLoop.TickEventHandler handler)
    {
        mT.AddTickHandler(handler);
    }

    public void SetOffset(TickLoop.TickEventHandler handler)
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

using Timer;

public sealed class MicroTimerControl : ComponentBase
{
    private TickLoop mT;

    public MicroTimerControl()
    {
        SetState(0L);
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

    public override void ExecuteWithFlag(bool condition = false)
    {
        mT.Start(condition);
    }

    public override void Execute()
    {
        mT.Pause();
    }

    public override void Pause()
    {
        mT.Resume();
    }

    public override void Continue()
    {
        mT.RequestStop();
        SetActive(false);
        SetState(0L);
    }

    public void Clear()
    {
        mT.AbortThread();
        SetActive(false);
        SetState(0L);
    }

    public override void Dispose()
    {
        Clear();
    }

    public override void ExecuteWith(object NonTimerSource = null)
    {
        // When no source is given, the state is the tick loop's current clock ticks.
        SetState(NonTimerSource ?? mT.GetClockTicks());
    }
}

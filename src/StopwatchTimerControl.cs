/*
 * Measures elapsed time with a Stopwatch. While it runs, a WaitRegistration calls back on a fixed
 * period, so every subscribed ElapsedHandler receives the current elapsed time in a
 * StopwatchTimerEventArgs. Start, Pause and Resume also notify subscribers at once, so listeners
 * see the new state without waiting for a tick. The subscriber delegate is changed with
 * compare-and-swap loops instead of a lock.
 */
using System;
using System.Diagnostics;
using Timer;

public sealed class StopwatchTimerControl : ComponentBase
{
    public delegate void ElapsedHandler(object sender, StopwatchTimerEventArgs e);

    private Stopwatch sw;

    private WaitRegistration mt;

    private ElapsedHandler Callback;

    public StopwatchTimerControl()
    {
        SetRoundStart(TimeSpan.Zero);
        sw = new Stopwatch();
        mt = new WaitRegistration();
        mt.SetPeriod(Config.NbIntervalTimer);
        // Ticks go through the EventArgs overload of CallCallback, which Dispose removes again by
        // the same method group.
        mt.SetDueTime(1);
        mt.AddTickHandler(CallCallback);
    }

    public void AddElapsed(ElapsedHandler cb)
    {
        ElapsedHandler curcb = Callback, assumedcb;
        // The combined delegate is stored only if Callback still equals the value read. If another
        // thread changed it meanwhile, CompareExchange returns the newer value and the combine is
        // retried on it, so no concurrent add or remove is lost.
        do
        {
            assumedcb = curcb;
            ElapsedHandler newcb = (ElapsedHandler)Delegate.Combine(assumedcb, cb);
            curcb = System.Threading.Interlocked.CompareExchange(ref Callback, newcb, assumedcb);
        }
        while (curcb != assumedcb);
    }

    public void RemoveElapsed(ElapsedHandler cb)
    {
        ElapsedHandler curcb = Callback, assumedcb;
        do
        {
            assumedcb = curcb;
            // Removing a handler that is not subscribed leaves the delegate unchanged, and
            // removing the last one sets Callback to null.
            ElapsedHandler newcb = (ElapsedHandler)Delegate.Remove(assumedcb, cb);
            curcb = System.Threading.Interlocked.CompareExchange(ref Callback, newcb, assumedcb);
        }
        while (curcb != assumedcb);
    }

    private void CallCallback(object sender, EventArgs e)
    {
        CallCallback();
    }

    /// <summary>
    /// Callback is copied into a local before the check, so another thread that removes the last
    /// handler cannot make the call null.
    /// </summary>
    private void CallCallback()
    {
        var cb = Callback;
        if (cb != null)
        {
            var args = new StopwatchTimerEventArgs();
            args.SetElapsed(sw.Elapsed);
            // sender is always null, so subscribers get the elapsed value only from args.
            cb(null, args);
        }
    }

    public TimeSpan GetElapsed()
    {
        return sw.Elapsed;
    }

    public override void Start(bool skipLate = false)
    {
        // The round start is marked before the stopwatch starts, so it holds the elapsed time as it
        // was before this run.
        MarkRoundStart(null);
        sw.Start();
        mt.Register();
        CallCallback();
    }

    public override void Pause()
    {
        // The stopwatch stops before the notification, so subscribers receive the frozen elapsed
        // time.
        sw.Stop();
        mt.Unregister();
        CallCallback();
    }

    public override void Resume()
    {
        sw.Start();
        mt.Register();
        CallCallback();
    }

    public override void Reset()
    {
        // Unlike Pause, Reset notifies no subscriber of the zeroed time.
        sw.Stop();
        sw.Reset();
        mt.Unregister();
        SetRoundPending(false);
        SetRoundStart(TimeSpan.Zero);
    }

    public override void Dispose()
    {
        mt.Unregister();
        mt.RemoveTickHandler(CallCallback);
        mt.Dispose();
        sw.Reset();
    }

    public override void MarkRoundStart(object time = null)
    {
        // With no time given, the round start is the Stopwatch's current elapsed value, stored as
        // a boxed TimeSpan.
        SetRoundStart(time ?? sw.Elapsed);
    }
}

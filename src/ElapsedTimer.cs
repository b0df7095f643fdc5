using System;
using System.Diagnostics;
using Timer;

public sealed class ElapsedTimer : ComponentBase
{
    public delegate void ElapsedHandler(object sender, ElapsedTimerEventArgs e);
    private System.Diagnostics.Stopwatch _stopwatch;
    private WaitRegistration _timer;
    private ElapsedHandler _methodUpdateTime;
    public ElapsedTimer()
    {
        // The round start is zero so readers see a value before the first start.
        SetRoundStart(TimeSpan.Zero);
        this._stopwatch = new System.Diagnostics.Stopwatch();
        this._timer = new WaitRegistration();
        // The period comes from configuration and the first tick waits 1000 ms.
        _timer.SetPeriod(Config.NbIntervalSecondsTimer);
        _timer.SetDueTime(1000);
        _timer.AddTickHandler(timer_Tick);
    }

    public void AddElapsed(ElapsedHandler f)
    {
        _methodUpdateTime += f;
    }

    public void RemoveElapsed(ElapsedHandler f)
    {
        _methodUpdateTime -= f;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
        UpdateChange();
    }

    private void UpdateChange()
    {
        // A local copy taken before the null check means a handler removed meanwhile cannot leave
        // a null delegate to invoke.
        ElapsedHandler handler = _methodUpdateTime;
        if (handler != null)
        {
            var args = new ElapsedTimerEventArgs();
            args.SetElapsed(_stopwatch.Elapsed);
            // Subscribers get a null sender.
            handler(null, args);
        }
    }


    public TimeSpan GetElapsed()
    {
        return this._stopwatch.Elapsed;
    }

    public override void Start(bool skipLate = false)
    {
        // With null, the round start is set to the current elapsed time before the clock resumes.
        this.MarkRoundStart(null);
        this._stopwatch.Start();
        this._timer.Register();
        UpdateChange();
    }

    public override void Pause()
    {
        this._stopwatch.Stop();
        this._timer.Unregister();
        UpdateChange();
    }

    public override void Resume()
    {
        this._stopwatch.Start();
        this._timer.Register();
        UpdateChange();
    }

    public override void Reset()
    {
        this._stopwatch.Stop();
        // Reset clears the elapsed time and the round-pending flag and sets the round start back to
        // zero.
        this._stopwatch.Reset();
        this._timer.Unregister();
        SetRoundPending(false);
        SetRoundStart(TimeSpan.Zero);
    }

    public override void Dispose()
    {
        this._timer.Unregister();
        // The handler is detached before disposal so no tick reaches a disposed instance.
        this._timer.RemoveTickHandler(timer_Tick);
        this._timer.Dispose();
        this._stopwatch.Reset();
    }

    public override void MarkRoundStart(object time = null)
    {
        SetRoundStart(time ?? this._stopwatch.Elapsed);
    }
}

using System;
using System.Diagnostics;
using Timer;

public sealed class ElapsedTimer : ComponentBase
{
    public delegate void ElapsedHandler(object sender, ElapsedEventArgs2 e);
    private System.Diagnostics.Stopwatch _stopwatch;
    private WaitRegistration _timer;
    private ElapsedHandler _methodUpdateTime;
    public ElapsedTimer()
    {
        // State starts at zero so readers see a value before the first start.
        SetState(new TimeSpan(0, 0, 0));
        this._stopwatch = new System.Diagnostics.Stopwatch();
        this._timer = new WaitRegistration();
        // The period comes from configuration and the first tick waits 1000 ms.
        _timer.SetPeriod(Config.NbIntervalSecondsTimer);
        _timer.SetDueTime(1000);
        _timer.AddCompletedHandler(timer_Tick);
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
            var args = new ElapsedEventArgs2();
            args.SetElapsed(_stopwatch.Elapsed);
            // Subscribers get a null sender.
            handler(null, args);
        }
    }


    public TimeSpan GetElapsed()
    {
        return this._stopwatch.Elapsed;
    }

    public override void ExecuteWithFlag(bool stopping = false)
    {
        // With null, the state is set to the current elapsed time before the clock resumes.
        this.ExecuteWith(null);
        this._stopwatch.Start();
        this._timer.Register();
        UpdateChange();
    }

    public override void Execute()
    {
        this._stopwatch.Stop();
        this._timer.Unregister();
        UpdateChange();
    }

    public override void Pause()
    {
        this._stopwatch.Start();
        this._timer.Register();
        UpdateChange();
    }

    public override void Continue()
    {
        this._stopwatch.Stop();
        // Continue clears the elapsed time, deactivates the timer and sets the state back to zero.
        this._stopwatch.Reset();
        this._timer.Unregister();
        SetActive(false);
        SetState(new TimeSpan(0, 0, 0));
    }

    public override void Dispose()
    {
        this._timer.Unregister();
        // The handler is detached before disposal so no tick reaches a disposed instance.
        this._timer.RemoveCompletedHandler(timer_Tick);
        this._timer.Dispose();
        this._stopwatch.Reset();
    }

    public override void ExecuteWith(object times = null)
    {
        SetState(times ?? this._stopwatch.Elapsed);
    }
}

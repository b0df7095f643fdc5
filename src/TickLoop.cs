using System;
using System.Threading;

/// <summary>
/// The micro timer's engine: a background thread that raises a tick every interval, all in
/// microseconds measured on a PrecisionStopwatch. The clock stops while paused, so the ticks
/// keep their spacing in running time.
/// </summary>
public sealed class TickLoop
{
    public delegate void TickEventHandler(object sender, TickEventArgs e);

    private readonly PrecisionStopwatch clock = new PrecisionStopwatch();
    private TickEventHandler tickHandlers;
    private Thread thread;
    private volatile bool stopRequested;
    private long interval;
    private long firstTick;
    private bool skipLateTicks;

    public void SetInterval(long microseconds)
    {
        this.interval = microseconds;
    }

    public void SetFirstTick(long microseconds)
    {
        this.firstTick = microseconds;
    }

    public long GetClockTicks()
    {
        return this.clock.ElapsedMicroseconds();
    }

    public void AddTickHandler(TickEventHandler handler)
    {
        this.tickHandlers += handler;
    }

    public void RemoveTickHandler(TickEventHandler handler)
    {
        this.tickHandlers -= handler;
    }

    public bool IsThreadAlive()
    {
        return this.thread != null && this.thread.IsAlive;
    }

    /// <summary>
    /// Starts the clock from zero and a new tick thread; an older thread ends on its next pass.
    /// With skipLate, ticks missed by more than one interval are dropped instead of raised in a
    /// burst.
    /// </summary>
    public void Start(bool skipLate)
    {
        this.skipLateTicks = skipLate;
        this.stopRequested = false;
        this.clock.Restart();
        this.thread = new Thread(this.Run) { IsBackground = true, Priority = ThreadPriority.Highest };
        this.thread.Start();
    }

    public void Pause()
    {
        this.clock.Stop();
    }

    public void Resume()
    {
        this.clock.Start();
    }

    /// <summary>
    /// Ends the tick thread after its current pass and zeroes the clock.
    /// </summary>
    public void RequestStop()
    {
        this.stopRequested = true;
        this.clock.Reset();
    }

    public void AbortThread()
    {
        this.stopRequested = true;
        this.thread?.Abort();
    }

    private void Run()
    {
        Thread self = Thread.CurrentThread;
        long next = this.firstTick;
        while (!this.stopRequested && this.thread == self)
        {
            long now = this.clock.ElapsedMicroseconds();
            if (!this.clock.IsRunning || now < next)
            {
                // Sleeps while a tick is far off and yields for the last millisecond.
                if (!this.clock.IsRunning || next - now > 1500)
                    Thread.Sleep(1);
                else
                    Thread.Yield();
                continue;
            }

            next += this.interval;
            if (this.skipLateTicks && now - next >= this.interval)
                next = now + this.interval;

            this.tickHandlers?.Invoke(this, new TickEventArgs(now));
        }
    }
}

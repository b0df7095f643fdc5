/*
 * Carries one elapsed TimeSpan from StopwatchTimerControl to its ElapsedHandler subscribers.
 */
using System;

public sealed class StopwatchTimerEventArgs : EventArgs
{
    private TimeSpan elapsed;

    public TimeSpan GetElapsed()
    {
        return elapsed;
    }

    public void SetElapsed(TimeSpan value)
    {
        elapsed = value;
    }
}

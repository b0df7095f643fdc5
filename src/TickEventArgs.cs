/*
 * Carries one long tick count, set once in the constructor and then read only through GetTicks.
 */
using System;

public sealed class TickEventArgs : System.EventArgs
{
    private long _Elapsed;
    public TickEventArgs(long elapsed)
    {
        SetTicks(elapsed);
    }
    public long GetTicks()
    {
        return this._Elapsed;
    }
    private void SetTicks(long value)
    {
        this._Elapsed = value;
    }
}

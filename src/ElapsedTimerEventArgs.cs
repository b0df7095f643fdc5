using System;

/// <summary>
/// Custom Event (Event Argument) class carrying an elapsed time
/// </summary>
public sealed class ElapsedTimerEventArgs : EventArgs
{
    /// <summary>
    /// Stays TimeSpan.Zero until SetElapsed is called.
    /// </summary>
    TimeSpan pcElapsed;

    public ElapsedTimerEventArgs()
    {
    }

    #region Public Methods

    public TimeSpan GetElapsed()
    {
        return pcElapsed;
    }

    public void SetElapsed(TimeSpan aoValue)
    {
        this.pcElapsed = aoValue;
    }

    #endregion Public Methods
}

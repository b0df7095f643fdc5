using System;

/// <summary>
/// Custom Event (Event Argument) class carrying an elapsed time
/// </summary>
public sealed class ElapsedEventArgs2 : EventArgs
{
    /// <summary>
    /// Stays TimeSpan.Zero until SetElapsed is called.
    /// </summary>
    TimeSpan pcT1;

    public ElapsedEventArgs2()
    {
    }

    #region Pubic Methods

    public TimeSpan GetElapsed()
    {
        return pcT1;
    }

    public void SetElapsed(TimeSpan aoValue)
    {
        this.pcT1 = aoValue;
    }

    #endregion Pubic Methods
}

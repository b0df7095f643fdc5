using System;

/// <summary>
/// Abstract base class of the timers, with a round-pending flag, the current round's start and a
/// tag
/// </summary>
public abstract class ComponentBase : IDisposable
{
    private bool pcRoundPending = false;
    private object pcRoundStart;
    private object pcTag;

    public abstract void Start(bool abSkipLate);
    public abstract void Pause();
    public abstract void Resume();
    public abstract void Reset();
    public abstract void Dispose();
    public abstract void MarkRoundStart(object aoTime);

    protected ComponentBase()
    {
    }

    #region Properties

    public bool IsRoundPending()
    {
        return this.pcRoundPending;
    }

    /// <summary>
    /// Set when a round is taken while paused, so that the round's start is marked on resume;
    /// it only stores the flag.
    /// </summary>
    public void SetRoundPending(bool aoValue)
    {
        this.pcRoundPending = aoValue;
    }

    public object GetRoundStart()
    {
        return this.pcRoundStart;
    }
    public void SetRoundStart(object aoValue)
    {
        this.pcRoundStart = aoValue;
    }


    public object GetTag()
    {
        return this.pcTag;
    }

    public void SetTag(object aoValue)
    {
        this.pcTag = aoValue;
    }

    #endregion Properties
}

using System;

/// <summary>
/// Abstract base class for components with an active flag, a state and a tag
/// </summary>
public abstract class ComponentBase : IDisposable
{
    private bool pcRegistered = false;
    private object pcState;
    private object pcTag;

    public abstract void ExecuteWithFlag(bool abValue);
    public abstract void Execute();
    public abstract void Pause();
    public abstract void Continue();
    public abstract void Dispose();
    public abstract void ExecuteWith(object aoData);

    protected ComponentBase()
    {
    }

    #region Properties

    public bool IsActive()
    {
        return this.pcRegistered;
    }

    /// <summary>
    /// Only stores the flag; it does not start or stop anything.
    /// </summary>
    public void SetActive(bool aoValue)
    {
        this.pcRegistered = aoValue;
    }

    public object GetState()
    {
        return this.pcState;
    }
    public void SetState(object aoValue)
    {
        this.pcState = aoValue;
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

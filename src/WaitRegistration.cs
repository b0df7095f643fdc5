/*
 * Wraps a native multimedia timer whose callback raises a .NET event on the timer's own thread.
 * Register starts the timer with the stored period and due time, killing any earlier one first,
 * and Unregister or Dispose kill it. The static WaitAsync builds a separate one-off timer that
 * completes a Task, which lets waits finer than the standard timers be awaited.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

public sealed partial class WaitRegistration : IDisposable
{
    private bool disposed;
    private int period;
    private int dueTime;
    private volatile uint handle;
    /// <summary>
    /// The callback delegate is kept in a field for the object's lifetime, so it stays reachable
    /// while native code can call it.
    /// </summary>
    private readonly TimerCallback callback;
    private EventHandler onTimerTick;

    public WaitRegistration()
    {
        this.callback = new TimerCallback(this.OnTimerTick);
        this.SetDueTime(1);
        this.SetPeriod(10);
    }

    private static readonly Task CompletedTask = Task.FromResult<object>(null);

    ~WaitRegistration()
    {
        this.Dispose(false);
    }

    public int GetPeriod()
    {
        return this.period;
    }

    /// <summary>
    /// The due time is capped at the period. With the defaults of due time 1 and period 10,
    /// SetPeriod(5) keeps 1; if the due time were 8, it would drop to 5.
    /// </summary>
    public void SetPeriod(int value)
    {
        this.ThrowIfDisposed();
        this.period = value;
        if (this.GetDueTime() > this.GetPeriod())
        {
            this.SetDueTime(value);
        }
    }

    public int GetDueTime()
    {
        return this.dueTime;
    }

    public void SetDueTime(int value)
    {
        this.ThrowIfDisposed();
        this.dueTime = value;
    }

    public bool IsRegistered()
    {
        return this.handle != 0U;
    }

    /// <summary>
    /// A delay of 0 completes at once without touching the native timer.
    /// </summary>
    public static Task WaitAsync(int delay, CancellationToken cancellationToken)
    {
        WaitRegistration.TaskCompletionState state = new WaitRegistration.TaskCompletionState();
        if (delay == 0)
        {
            return CompletedTask;
        }

        // The callback is stored as the task's AsyncState through holder, so it stays reachable
        // from the task while the native timer may still call it.
        object[] holder = new object[1];
        state.completion = new TaskCompletionSource<object>(holder);
        TimerCallback timerCallback = new TimerCallback(state.Complete);
        holder[0] = timerCallback;
        // Cancelling the token ends the wait at once; the native timer's later tick then finds the
        // task already completed.
        cancellationToken.Register(() => state.completion.TrySetCanceled());
        uint user = 0;
        // A return of 0 means no timer was created; the task then faults instead of never
        // finishing.
        if (NativeTimer.TimeSetEvent((uint)delay, 0U, timerCallback, ref user, 0U) == 0U)
        {
            state.completion.TrySetException(new InvalidOperationException("timeSetEvent failed"));
        }
        return state.completion.Task;
    }

    public void Register()
    {
        this.ThrowIfDisposed();
        // A timer still registered is killed first, so its handle is not lost while it runs on.
        if (this.IsRegistered())
        {
            this.StopInternal();
        }
        uint user = 0;
        this.handle = NativeTimer.TimeSetEvent((uint)this.GetPeriod(), (uint)this.GetDueTime(), this.callback, ref user, 1U);
    }

    public void Unregister()
    {
        this.ThrowIfDisposed();
        this.StopInternal();
    }

    private void StopInternal()
    {
        NativeTimer.TimeKillEvent(this.handle);
        this.handle = 0U;
    }

    /// <summary>
    /// A lock-free add: if another thread changed the handler between the read and the swap, the
    /// loop retries with the value it found. RemoveTickHandler works the same way.
    /// </summary>
    public void AddTickHandler(EventHandler onTimerTickItem)
    {
        EventHandler ExchangeValue = this.onTimerTick;
        EventHandler ComparandValue;
        do
        {
            ComparandValue = ExchangeValue;
            EventHandler CombinedValue = (EventHandler) Delegate.Combine(ComparandValue, onTimerTickItem);
            ExchangeValue = Interlocked.CompareExchange<EventHandler>(ref this.onTimerTick, CombinedValue,
                ComparandValue);
        }
        while (ExchangeValue != ComparandValue);
    }

    public void RemoveTickHandler(EventHandler onTimerTickItem)
    {
        EventHandler ExchangeValue = this.onTimerTick;
        EventHandler ComparandValue;
        do
        {
            ComparandValue = ExchangeValue;
            EventHandler RemovedValue = (EventHandler) Delegate.Remove(ComparandValue, onTimerTickItem);
            ExchangeValue = Interlocked.CompareExchange<EventHandler>(ref this.onTimerTick, RemovedValue, ComparandValue);
        }
        while (ExchangeValue != ComparandValue);
    }

    public void Dispose()
    {
        this.Dispose(true);
    }

    /// <summary>
    /// The handler is copied to a local variable first, so a concurrent removal that sets the field
    /// to null can't happen between the check and the call.
    /// </summary>
    private void OnTimerTick(uint uTimerID, uint uMsg, ref uint dwUser, uint dw1, uint dw2)
    {
        EventHandler eventHandler = this.onTimerTick;
        if (eventHandler == null)
        {
            return;
        }

        eventHandler(this, EventArgs.Empty);
    }

    private void ThrowIfDisposed()
    {
    }

    /// <summary>
    /// The disposed flag makes repeated calls no-ops. The finalizer path only kills the native
    /// timer, while an explicit Dispose also clears the handlers and suppresses finalization.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (this.disposed)
        {
            return;
        }

        this.disposed = true;
        if (this.IsRegistered())
        {
            this.StopInternal();
        }

        if (!disposing)
        {
            return;
        }

        this.onTimerTick = null;
        GC.SuppressFinalize(this);
    }

    private sealed partial class TaskCompletionState
    {
        public TaskCompletionSource<object> completion;

        /// <summary>
        /// TrySetResult is used because a cancellation may have completed the task before the tick
        /// arrives.
        /// </summary>
        public void Complete(uint uTimerID, uint uMsg, ref uint dwUser, uint dw1, uint dw2)
        {
            completion.TrySetResult(null);
        }
    }
}

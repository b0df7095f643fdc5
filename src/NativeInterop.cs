using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
public interface IMediaControl
{
    /// <summary>
    /// ComImport members carry InternalCall so the runtime supplies their bodies; declaration order
    /// must follow the COM vtable, which is why reserved slots stay.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    void Run();

    /// <summary>
    /// Placeholder that keeps later members at their vtable positions; removing or reordering it
    /// would shift Stop and RenderFile onto the wrong native entries.
    /// </summary>
    [DispId(1610743809)]
    void ReservedSlot1();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    void Stop();

    [DispId(1610743811)]
    void ReservedSlot2();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743812)]
    void RenderFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);
}

[ComImport]
[Guid("56A868B3-0AD4-11CE-B03A-0020AF0BA770")]
public interface IBasicAudio
{
    [DispId(1610743808)]
    int Volume
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        [param: In]
        set;
    }
}

[ComImport]
[Guid("56A868B2-0AD4-11CE-B03A-0020AF0BA770")]
public interface IMediaPosition
{
    [DispId(1610743808)]
    void ReservedSlot1();

    [DispId(1610743809)]
    double CurrentPosition
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        [param: In]
        set;
    }
}

/// <summary>
/// The COM filter graph that plays a sound; created through COM from its class id and used
/// through IMediaControl, IBasicAudio and IMediaPosition.
/// </summary>
[ComImport]
[Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
public interface FilgraphManager : IMediaControl
{
}

public enum PlaybackState
{
    /// <summary>
    /// Zero is the default value, so an unset state reads as Zero.
    /// </summary>
    Zero = 0,
    Running = 1,
    Paused = 2
}

internal static class NativeTimer
{
    [DllImport("winmm.dll", EntryPoint = "timeSetEvent", SetLastError = true)]
    internal static extern uint TimeSetEvent(uint uDelay, uint uResolution, TimerCallback lpTimeProc, ref uint dwUser, uint fuEvent);

    [DllImport("winmm.dll", EntryPoint = "timeKillEvent", SetLastError = true)]
    internal static extern void TimeKillEvent(uint uTimerID);
}

/// <summary>
/// The delegate must stay referenced while the timer runs, or collection leaves winmm calling a
/// freed thunk.
/// </summary>
internal delegate void TimerCallback(uint uTimerID, uint uMsg, ref uint dwUser, uint dw1, uint dw2);

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class HotkeyTests
{
    /// <summary>
    /// Needs Xvfb started with -noreset: xdotool's keys stay down only while the display lives on
    /// between clients.
    /// </summary>
    [Fact]
    public void KeysHeldOnTheDisplayRaiseThePressedHandlerOnce()
    {
        Hotkey action = new Hotkey
        {
            Name = "Action",
            Keys = new List<HotkeyKey> { new HotkeyKey { Key = Keys.Control }, new HotkeyKey { Key = Keys.F9 } }
        };
        // Another monitor's disposal leaves this one's events flowing.
        new HotkeyMonitor().Dispose();

        ConcurrentQueue<Hotkey> pressed = new ConcurrentQueue<Hotkey>();
        HotkeyMonitor monitor = new HotkeyMonitor();
        monitor.AddPressedHandler(hotkey => pressed.Enqueue(hotkey));
        monitor.AddHotkey(action);
        monitor.StartPolling();
        try
        {
            Display.Xdotool("keydown ctrl F9");
            Stopwatch waited = Stopwatch.StartNew();
            while (pressed.IsEmpty && waited.Elapsed < TimeSpan.FromSeconds(5))
            {
                Thread.Sleep(20);
            }

            // Held for many more polls, and released: still one press.
            Thread.Sleep(300);
            Display.Xdotool("keyup F9 ctrl");
            Thread.Sleep(300);
        }
        finally
        {
            Display.Xdotool("keyup F9 ctrl");
            monitor.StopPolling();
            monitor.ClearHotkeys();
        }

        Assert.Same(action, Assert.Single(pressed));
    }
}

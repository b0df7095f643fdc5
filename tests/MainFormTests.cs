/*
 * Runs the program's main window on a UI thread: the first test lets AppController own the message
 * loop while a worker task clicks buttons, presses hotkeys and reads controls through Invoke, then
 * closes the form; the second drives the form directly and checks that a round format that fails
 * to evaluate is reported and adds nothing. Both set Config inside a ConfigScope before any window
 * is built.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer;
using Xunit;

public class MainFormTests
{
    /// <summary>
    /// The time text after a reset or at start, in the hh:mm:ss.fff layout that TimePattern
    /// matches.
    /// </summary>
    private const string ZeroTime = "00:00:00.000";
    private const string TimePattern = @"^\d\d:\d\d:\d\d\.\d\d\d$";

    /// <summary>
    /// The program's AppController on a real main window, driven with the window's buttons as a
    /// user would (PerformClick through Invoke), then with the global hotkeys held on the display.
    /// </summary>
    [Fact]
    public async Task ButtonsAndHotkeysRunTheStopwatchAndItsRounds()
    {
        using (new ConfigScope())
        {
            Config.RadUseMicroTimer = Config.RadUseSecondsTimer = false;
            // Picks the 15ms timer with the per-round time shown, so rounds take their label from
            // TbRoundTime2String below.
            Config.RadUseTimer = Config.CkUseTimerSub = Config.CkAllowHotkeys = true;
            Config.CkShowTimerInWindowTitle = true;
            // An interpolated string, so the two rounds taken in Drive are labelled "round 1" and
            // "round 2".
            Config.TbRoundTime2String = "$\"round {RunCount}\"";

            Task drive = null;
            UiThread.Run(() =>
            {
                MainForm form = new MainForm();
                form.Shown += (s, e) =>
                {
                    // Drive runs off the UI thread so its Sleep calls and Invoke round trips do
                    // not block the loop that serves them.
                    drive = Task.Run(() => Drive(form));
                    // Whether Drive passes or throws, the form is closed through its own thread,
                    // which ends the message loop and lets UiThread.Run return.
                    drive.ContinueWith(t => form.BeginInvoke(new MethodInvoker(form.Close)));
                };
                // Runs the window's message loop until the form closes.
                new AppController(form);
            });

            // A null task means Shown never fired; an unfinished one means the window closed
            // before Drive ended.
            Assert.True(drive != null && drive.IsCompleted, "the window closed before the test ended");
            // Rethrows any assertion that failed inside Drive.
            await drive;
        }
    }

    /// <summary>
    /// A round format that does not evaluate is reported and adds no round.
    /// </summary>
    [Fact]
    public void ABadRoundFormatIsReportedAndAddsNoRound()
    {
        using (new ConfigScope())
        {
            Config.RadUseMicroTimer = Config.RadUseSecondsTimer = Config.CkUseTimerSub = false;
            Config.RadUseTimer = true;
            // An expression cut short after the plus sign, which cannot evaluate.
            Config.TbRoundTimeString = "RunCount +";
            int reported = 0;
            bool added = true;

            UiThread.Run(() =>
            {
                using (MainForm form = new MainForm())
                using (Display.AnswerMessageBoxes(form, DialogResult.OK, () => reported++))
                {
                    form.Show();
                    // As at start: Zero empties the rounds.
                    form.SetPlaybackState(PlaybackState.Zero);
                    form.SetPlaybackState(PlaybackState.Running);
                    // Fails on the bad format, so it returns false and the message box answered OK
                    // raises reported once.
                    added = form.AddSplit(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
                }
            });

            Assert.False(added);
            Assert.Equal(1, reported);
            Assert.Empty(TimingCalculator.GetInstance().GetEntries());
        }
    }

    private static void Drive(MainForm form)
    {
        Click(form, "StartButton");
        Assert.Equal("Pause", Read(form, () => Find(form, "StartButton").Text));
        Thread.Sleep(300);
        // After 300 ms of running the label must have left ZeroTime.
        string running = Read(form, () => Find(form, "TimeLabel").Text);
        Assert.Matches(TimePattern, running);
        Assert.NotEqual(ZeroTime, running);
        // With CkShowTimerInWindowTitle on, the title carries the running time in the same layout.
        Assert.Matches(TimePattern, Read(form, () => form.Text));

        Click(form, "RoundButton");
        Thread.Sleep(100);
        Click(form, "RoundButton");
        ListBox rounds = (ListBox)Read(form, () => Find(form, "RoundList"));
        Assert.Equal(2, Read(form, () => rounds.Items.Count));
        // The newest round is the one selected.
        Assert.Equal(1, Read(form, () => rounds.SelectedIndex));
        Assert.Equal(new[] { "round 1", "round 2" }, Read(form, () => TimingCalculator.GetInstance().GetEntries().Select(entry => entry.Label).ToArray()));

        // Paused, the shown time holds.
        Click(form, "StartButton");
        Assert.Equal("Resume", Read(form, () => Find(form, "StartButton").Text));
        Thread.Sleep(100);
        string paused = Read(form, () => Find(form, "TimeLabel").Text);
        Thread.Sleep(300);
        Assert.Equal(paused, Read(form, () => Find(form, "TimeLabel").Text));

        Click(form, "ResetButton");
        Assert.Equal(ZeroTime, Read(form, () => Find(form, "TimeLabel").Text));
        Assert.Equal(ZeroTime, Read(form, () => Find(form, "RoundTimeLabel").Text));
        Assert.Equal(0, Read(form, () => rounds.Items.Count));
        Assert.Empty(Read(form, () => TimingCalculator.GetInstance().GetEntries().ToArray()));
        Assert.Equal("Start", Read(form, () => Find(form, "StartButton").Text));
        Assert.False(Read(form, () => Find(form, "RoundButton").Enabled));
        // Without a running time the title falls back to its plain text.
        Assert.Equal("Stopwatch", Read(form, () => form.Text));

        // The hotkeys reach the same handlers through HotkeyMonitor and HotkeyContext.Handle.
        PressHotkey(form, "F9", () => Find(form, "StartButton").Text == "Pause");
        // Ctrl+F10 takes one round on the restarted stopwatch; Ctrl+F12 then resets and empties
        // the list.
        PressHotkey(form, "F10", () => rounds.Items.Count == 1);
        PressHotkey(form, "F12", () => Find(form, "StartButton").Text == "Start" && rounds.Items.Count == 0);

        // Micro timer values are microseconds: 1 h 2 min 3.004005 s.
        form.Invoke(new MethodInvoker(() => form.ShowTime(3723004005L, 1234567L)));
        // 3723004005 µs is 3723 s (1 h 2 min 3 s) plus 4005 µs, shown as 004 ms; the round value
        // 1234567 µs shows as 00:00:01.234.
        Assert.Equal("01:02:03.004", Read(form, () => Find(form, "TimeLabel").Text));
        Assert.Equal("00:00:01.234", Read(form, () => Find(form, "RoundTimeLabel").Text));
    }

    private static Control Find(Form form, string name)
    {
        // Single throws when no control or more than one has the name.
        return form.Controls.Find(name, true).Single();
    }

    private static T Read<T>(Form form, Func<T> read)
    {
        // Invoke runs the delegate on the UI thread and returns its result boxed, hence the cast.
        return (T)form.Invoke(read);
    }

    private static void Click(Form form, string button)
    {
        // Invoke waits for the click handler, so the next assertion sees its effects.
        form.Invoke(new MethodInvoker(() => ((Button)Find(form, button)).PerformClick()));
    }

    /// <summary>
    /// Holds Ctrl and the key on the display until the window shows the expected change.
    /// </summary>
    private static void PressHotkey(Form form, string key, Func<bool> done)
    {
        Display.Xdotool("keydown ctrl " + key);
        try
        {
            Stopwatch waited = Stopwatch.StartNew();
            // Polls the window up to 5 seconds, every 20 ms, while the keys stay held.
            while (!Read(form, done) && waited.Elapsed < TimeSpan.FromSeconds(5))
            {
                Thread.Sleep(20);
            }
        }
        finally
        {
            // The keys are released even when a read throws, so no held key joins the next
            // combination.
            Display.Xdotool("keyup " + key + " ctrl");
        }

        // Checked once more after the loop, so a timeout fails with the key named.
        Assert.True(Read(form, done), "Ctrl+" + key + " did not reach the controller");
    }
}

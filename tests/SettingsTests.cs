/*
 * Covers the settings dialog, settings persistence, the default round formats and the hotkey
 * message filter. Each test that touches Config sets it inside a ConfigScope; the dialog tests run
 * SettingsForm on a UI thread and reach its private save handler through reflection. The dialog
 * tests check both directions: Config values shown in the controls, and control edits written back
 * to Config on save. Message boxes are answered by Display.AnswerMessageBoxes, which also counts
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Timer;
using Timer.Views;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Returns a new instance on each call, so the asserts below compare content with the saved
    /// value and not the same object.
    /// </summary>
    private static Hotkey CtrlShiftF5()
    {
        return new Hotkey
        {
            Name = "Start",
            Keys = new List<HotkeyKey> { new HotkeyKey { Key = Keys.Control }, new HotkeyKey { Key = Keys.Shift }, new HotkeyKey { Key = Keys.F5 } }
        };
    }

    [Fact]
    public void DialogShowsConfigAndSaveWritesItsEditsBack()
    {
        using (new ConfigScope())
        {
            Config.TbPipeNamePrefix = "watch";
            Config.RadUseTimer = false;
            Config.RadUseSecondsTimer = true;
            Config.DDValignTimer = "Top";
            Config.HkAction = CtrlShiftF5();
            Config.TbLowResTimerString = "CurMinSec";
            // With the per-round time off, the shared format box shows the plain format, not the
            // ...2 one.
            Config.CkUseTimerSub = false;
            string shownPrefix = null, shownFormat = null, shownHotkey = null;
            bool shownSecondsTimer = false;
            SettingsForm form = null;

            UiThread.Run(() =>
            {
                form = new SettingsForm(false);
                // Queued on the message loop, so it runs after the Shown handlers have returned.
                form.Shown += (s, e) => form.BeginInvoke(new MethodInvoker(() =>
                {
                    shownPrefix = form._TbPipeNamePrefix;
                    shownSecondsTimer = form._RadUseSecondsTimer;
                    // The seconds timer is chosen, so the shared box shows TbLowResTimerString.
                    shownFormat = form.Controls.Find("TbRoundTimeString", true)[0].Text;
                    shownHotkey = form.Controls.Find("TbHotkeyAction", true)[0].Text;
                    form._TbPipeNamePrefix = "edited";
                    form._NbIntervalTimer = 44;
                    // Typed digits stay as typed, though "1" alone is below the micro timer's
                    // minimum of 2.
                    TextBox micro = (TextBox)form.Controls.Find("NbIntervalMicroTimer", true)[0].Controls[0];
                    micro.Text = "1";
                    // Typed as "1" and then "15"; the saved value must be 15.
                    micro.Text += "5";
                    // Switching to the 15ms timer first makes the shared box edit
                    // TbRoundTimeString.
                    form._RadUseTimer = true;
                    form.Controls.Find("TbRoundTimeString", true)[0].Text = "CurMinMS";
                    // The save handler is private, so it is reached through reflection.
                    typeof(SettingsForm).GetMethod("BtSave_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { form, EventArgs.Empty });
                }));
                new SettingsPresenter(form);
            });

            Assert.Equal("watch", shownPrefix);
            Assert.True(shownSecondsTimer);
            Assert.Equal("CurMinSec", shownFormat);
            Assert.Equal("Control + Shift + F5", shownHotkey);
            // A successful save leaves the dialog result at OK.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("edited", Config.TbPipeNamePrefix);
            Assert.Equal(44, Config.NbIntervalTimer);
            Assert.Equal(15, Config.NbIntervalMicroTimer);
            Assert.True(Config.RadUseTimer);
            Assert.False(Config.RadUseSecondsTimer);
            // The shared box edits the format of the timer chosen when the text changed.
            Assert.Equal("CurMinMS", Config.TbRoundTimeString);
            // The low-res format was not the one in the box when its text changed, so it keeps its
            // value.
            Assert.Equal("CurMinSec", Config.TbLowResTimerString);
            Assert.Equal(CtrlShiftF5(), Config.HkAction);
        }
    }

    /// <summary>
    /// With pipes on, an empty prefix is refused with a warning and nothing is saved; closing
    /// without saving asks first, and "No" keeps the dialog open.
    /// </summary>
    [Fact]
    public void SaveRefusesAnEmptyPipePrefixAndClosingAsksFirst()
    {
        using (new ConfigScope())
        {
            Config.CkUseIpcPipes = true;
            // An empty prefix while pipes are on is what the save must refuse.
            Config.TbPipeNamePrefix = "";
            int asked = 0, saved = 0;
            bool openAfterNo = false;

            UiThread.Run(() =>
            {
                SettingsForm form = new SettingsForm(false);
                form.SaveSettings += (s, e) => saved++;
                // Fills the controls from Config when the dialog loads.
                form.LoadSettings += (s, e) => UiHelpers.ApplyConfigProperties(form);
                // Answers each message box with No (the warning closes the same way).
                System.Windows.Forms.Timer answer = Display.AnswerMessageBoxes(form, DialogResult.No, () => asked++);
                form.Show();
                // Refused: the warning is answered and SaveSettings never fires, so saved stays 0.
                typeof(SettingsForm).GetMethod("BtSave_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { form, EventArgs.Empty });
                // Unsaved changes make Close ask; the No answer keeps the form open.
                form.Close();
                // Read before the form is disposed below.
                openAfterNo = form.Visible && !form.IsDisposed;
                answer.Dispose();
                form.Dispose();
            });

            Assert.Equal(0, saved);
            // One warning from the refused save and one close question.
            Assert.Equal(2, asked);
            Assert.True(openAfterNo);
        }
    }

    [Fact]
    public void SavedSettingsLoadBackAndAFileOfOtherFieldsIsIgnored()
    {
        using (new ConfigScope())
        {
            Config.TbPipeNamePrefix = "saved";
            Config.TrackSoundsVolume = 70;
            Config.HkRound = CtrlShiftF5();
            Config.UICFullscreen = true;
            // True means the file was written.
            Assert.True(SettingsPersistence.SaveSettings());

            Config.TbPipeNamePrefix = "changed";
            Config.TrackSoundsVolume = 10;
            Config.HkRound = null;
            Config.UICFullscreen = false;
            Assert.True(SettingsPersistence.LoadSettings());
            Assert.Equal("saved", Config.TbPipeNamePrefix);
            Assert.Equal(70, Config.TrackSoundsVolume);
            Assert.Equal(CtrlShiftF5(), Config.HkRound);
            // Window layout stays out of the file.
            Assert.False(Config.UICFullscreen);

            // One field more than Config has: nothing is applied.
            string json = File.ReadAllText(SettingsPersistence.SettingsPath);
            // Changes one value and adds a field Config lacks; the whole load is refused, so the
            // prefix stays "saved", not "other".
            File.WriteAllText(SettingsPersistence.SettingsPath, json.Replace("\"TbPipeNamePrefix\": \"saved\",", "\"TbPipeNamePrefix\": \"other\", \"Extra\": 1,"));
            Assert.False(SettingsPersistence.LoadSettings());
            Assert.Equal("saved", Config.TbPipeNamePrefix);

            File.Delete(SettingsPersistence.SettingsPath);
            // With the file gone, loading reports false.
            Assert.False(SettingsPersistence.LoadSettings());
        }
    }

    /// <summary>
    /// "Set to default" puts these in the box; each evaluates with its mode's variables to the
    /// round number and the time (n(y)), the ...2 forms with the round's own time after it.
    /// </summary>
    [Theory]
    [InlineData("15ms", false, "3(1:02:03.456)")]
    [InlineData("15ms", true, "3(1:02:03.456) +0:00:07.008")]
    [InlineData("seconds", false, "3(1:02:03)")]
    [InlineData("seconds", true, "3(1:02:03) +0:00:07")]
    [InlineData("micro", false, "3(1:02:03.456789)")]
    [InlineData("micro", true, "3(1:02:03.456789) +0:00:07.008009")]
    public void DefaultRoundFormatsEvaluateInTheirMode(string mode, bool sub, string expected)
    {
        using (new ConfigScope())
        {
            Config.RadUseTimer = mode == "15ms";
            Config.RadUseSecondsTimer = mode == "seconds";
            // Exactly one mode flag is true for each row.
            Config.RadUseMicroTimer = mode == "micro";
            Config.CkUseTimerSub = sub;
            // All six defaults are set, so each mode finds its own plain and ...2 format.
            Config.TbRoundTimeString = Res.CfgTimerTextDefault;
            Config.TbRoundTime2String = Res.CfgTimerText2Default;
            Config.TbLowResTimerString = Res.CfgLowResTimerTextDefault;
            Config.TbLowResTimer2String = Res.CfgLowResTimerText2Default;
            Config.TbHighResTimerString = Res.CfgHighResTimerTextDefault;
            Config.TbHighResTimer2String = Res.CfgHighResTimerText2Default;

            object time, elapsed;
            if (mode == "micro")
            {
                // Micro timer values are microseconds: 3723456789 is 1 h 2 min 3.456789 s and
                // 7008009 is 7.008009 s.
                time = 3723456789L;
                elapsed = 7008009L;
            }
            else
            {
                // Days, hours, minutes, seconds, milliseconds: 1:02:03.456 and 0:00:07.008.
                time = new TimeSpan(0, 1, 2, 3, 456);
                elapsed = new TimeSpan(0, 0, 0, 7, 8);
            }
            // The round number printed before the parenthesis, as in "3(".
            int run = 3;

            // Time, elapsed time and run count go in by reference.
            Assert.Equal(expected, TimingCalculator.GetInstance().EvaluateTimings(ref time, ref elapsed, ref run));
        }
    }

    [Fact]
    public void HotkeyFilterBuildsTheKeysOfTheMessages()
    {
        HotkeyMessageFilter filter = new HotkeyMessageFilter();
        Hotkey built = null;
        // Keeps the newest Hotkey the filter raises.
        filter.AddHandler(hotkey => built = hotkey);

        Message controlDown = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.LControlKey, IntPtr.Zero);
        // Key-down messages carry the key in the first parameter; the left Control key is shown as
        // Control.
        Message f9Down = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.F9, IntPtr.Zero);
        // False lets each message go on to its normal handling.
        Assert.False(filter.PreFilterMessage(ref controlDown));
        Assert.False(filter.PreFilterMessage(ref f9Down));
        Assert.Equal("Control + F9", UiHelpers.FormatHotkey(built));

        // A released key leaves the next Hotkey; the release itself raises none, so the dialog
        // that closes on it keeps the whole combination.
        Message f9Up = Message.Create(IntPtr.Zero, 0x101, (IntPtr)Keys.F9, IntPtr.Zero);
        Message f10Down = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.F10, IntPtr.Zero);
        // The release raises nothing, so built still holds Control + F9.
        filter.PreFilterMessage(ref f9Up);
        Assert.Equal("Control + F9", UiHelpers.FormatHotkey(built));
        // F9 is gone and Control is still held, so the next key gives Control + F10.
        filter.PreFilterMessage(ref f10Down);
        Assert.Equal("Control + F10", UiHelpers.FormatHotkey(built));

        // The second extra mouse button is named in the high word.
        Message xButton = Message.Create(IntPtr.Zero, 0x20B, (IntPtr)(2 << 16), IntPtr.Zero);
        filter.PreFilterMessage(ref xButton);
        // The mouse button joins the keys still held.
        Assert.Equal("Control + F10 + XButton2", UiHelpers.FormatHotkey(built));
    }
}

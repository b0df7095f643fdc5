/*
 * Static helpers for the WinForms interface: screen and open-form checks, recursive changes to
 * controls, reflection-based copying between form properties and Config's static fields, and an
 * update check. That check runs in steps: CheckForUpdates fetches on the thread pool, then
 * UpdateFormOnResult compares versions and marshals the prompt onto the form's thread.
 * ApplyConfigProperties reads Config and SaveConfigProperties writes it back, both matching Config
 * fields to form properties that start with "_". The rest converts microsecond counts, normalises
 * modifier keys and formats hotkeys.
 */
using CodingSeb.ExpressionEvaluator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Timer;

public static partial class UiHelpers
{
    public static Color DarkGrayColor = Color.DarkGray;
    public static Color LightGrayColor = Color.FromArgb(230, 230, 230);

    /// <summary>
    /// Returns true only when a single screen's working area holds the whole rectangle, so a window
    /// spanning two monitors or overlapping the taskbar gives false.
    /// </summary>
    public static bool IsRectangleOnScreen(Rectangle bounds)
    {

        foreach (var screen in Screen.AllScreens)
        {
            if (screen.WorkingArea.Contains(bounds))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Children are changed before their parent, and every level of nesting is reached.
    /// </summary>
    public static void SetEnabledRecursive(Control control, bool enabled)
    {
        foreach (Control c in control.Controls)
        {
            SetEnabledRecursive(c, enabled);
        }
        control.Enabled = enabled;
    }

    public static void CheckForUpdates(MainForm form)
    {
        // The continuation also runs off the UI thread, which is why UpdateFormOnResult goes
        // through form.Invoke.
        Task.Run(() => GetLatestAppInfo()).ContinueWith(t => UpdateFormOnResult(form, t.Result));
    }

    public static VersionInfo GetLatestAppInfo()
    {
        // Blocks the calling pool thread until the asynchronous fetch completes.
        return UpdateChecker.FetchLatestVersionAsync(Application.ProductName).Result;
    }

    /// <summary>
    /// When info names a version above the running one, written as UpdateChecker sends it
    /// (Major.MinorBuildRevision), asks on the form's thread whether to open its Url.
    /// </summary>
    public static void UpdateFormOnResult(MainForm form, VersionInfo info)
    {
        Version current = Assembly.GetExecutingAssembly().GetName().Version;
        decimal running = decimal.Parse(current.Major + "." + current.Minor + current.Build + current.Revision, CultureInfo.InvariantCulture);
        if (info == null || info.version <= running)
        {
            return;
        }

        form.Invoke(new MethodInvoker(() =>
        {
            string text = "Version " + info.version.ToString(CultureInfo.InvariantCulture) + " is available:\n\n"
                + string.Join("\n", info.Logs ?? new List<string>()) + "\n\nOpen its download page?";
            if (MessageBox.Show(form, text, "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(info.Url);
            }
        }));
    }

    /// <summary>
    /// Returns whether Stopwatch is high-resolution. The warnings appear only when
    /// Config.RadUseMicroTimer is true: an error box if the resolution is low, a single-processor
    /// warning otherwise.
    /// </summary>
    public static bool IsMicroTimerAvailable()
    {
        if (System.Diagnostics.Stopwatch.IsHighResolution == false)
        {
            if (Config.RadUseMicroTimer is true)
            {
                MessageBox.Show("WarningHighResTimer1", "WarningHighResTimer2", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
        else
        {
            if (Config.RadUseMicroTimer is true)
                WarnIfSingleProcessor();

            return true;
        }
    }

    public static void WarnIfSingleProcessor()
    {
        if (Environment.ProcessorCount == 1)
        {
            MessageBox.Show("WarningMultipleProcessors1", "WarningMultipleProcessors2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Drops the fractional seconds, for example 1:02:03.456 becomes 1:02:03.
    /// </summary>
    public static TimeSpan TruncateToSeconds(this TimeSpan ts)
    {
        return new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds, 0);
    }

    /// <summary>
    /// Keeps whole milliseconds but drops the sub-millisecond ticks, for example 00:00:01.2345678
    /// becomes 00:00:01.234.
    /// </summary>
    public static TimeSpan TruncateToMilliseconds(this TimeSpan ts)
    {
        return new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
    }

    /// <summary>
    /// Compares Control.Name, not the title, with a case-sensitive match.
    /// </summary>
    public static bool IsFormOpen(string name)
    {
        foreach (Form f in Application.OpenForms)
        {
            if (f.Name == name)
                return true;
        }
        return false;
    }

    /// <summary>
    /// DoubleBuffered is protected on Control, so reflection is the only way to set it from
    /// outside. The loop sets it on direct children and the recursion goes down to deeper levels.
    /// </summary>
    public static void EnableDoubleBuffering(Control c)
    {
        PropertyInfo prop = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
        prop.SetValue(c, true, null);
        foreach (Control cc in c.Controls)
        {
            prop.SetValue(cc, true, null);
            if (cc.Controls.Count > 0)
                EnableDoubleBuffering(cc);
        }
    }

    /// <summary>
    /// Each public property named "_Foo" is filled from Config's public static field "Foo". If that
    /// field does not exist, GetField returns null and the call throws.
    /// </summary>
    public static void ApplyConfigProperties(object objectForm) 
    {
        foreach(PropertyInfo prop in objectForm.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if(prop.Name.StartsWith("_"))
            {
                // A property marked JsonIgnore on the form is left untouched.
                if (!prop.CustomAttributes.Any(_ => _.AttributeType == typeof(JsonIgnoreAttribute)))
                {
                    // Substring(1, ...) drops the leading underscore to get the Config field name.
                    // The field's value must be assignable to the property's type.
                    prop.SetValue(objectForm, typeof(Config).GetField(prop.Name.Substring(1, prop.Name.Length - 1), BindingFlags.Public | BindingFlags.Static).GetValue(null));
                }
            }
        }
    }

    /// <summary>
    /// This is the reverse of ApplyConfigProperties. Config fields with no matching "_" property on
    /// the form are skipped instead of throwing.
    /// </summary>
    public static void SaveConfigProperties(object objectForm)
    {
        foreach (FieldInfo prop in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            // Here JsonIgnore is checked on the Config field, not on the form property.
            if (!prop.CustomAttributes.Any(_ => _.AttributeType == typeof(JsonIgnoreAttribute)))
            {
                var formProp = objectForm.GetType().GetProperty("_" + prop.Name);
                if (formProp != null)
                    prop.SetValue(null, formProp.GetValue(objectForm));
            }
        }
    }

    public static void SeekOnMouseEvent(SliderControl slider, MouseEventArgs e)
    {
        slider.SetValue(slider.GetValueAtX(e.X));
    }

    /// <summary>
    /// Example: 3,723,004,005 gives 5 µs, 3,723,004 ms in total so 4 ms, then 3,723 s giving 3 s,
    /// then 62 min giving 2 min, and 1 hour, that is 1:02:03.004005. Hours are not wrapped.
    /// </summary>
    public static (long hours, long minutes, long seconds, long milliseconds, long microseconds) SplitMicroseconds(long total)
    {
        long microseconds = (total % 1000);
        long milliseconds = ((total / 1000) % 1000);
        long seconds = (((total / 1000) - milliseconds) / 1000) % 60;
        long minutes = ((((total / 1000) - milliseconds) / 1000) - seconds) / 60 % 60;
        long hours = (((((total / 1000) - milliseconds) / 1000) - seconds) / 60 - minutes) / 60;
        return (hours, minutes, seconds, milliseconds, microseconds);
    }

    /// <summary>
    /// Each MicrosTo* helper divides by a double, so fractions are kept, for example 90,000,000 µs
    /// is 1.5 minutes.
    /// </summary>
    public static double MicrosToHours(long microseconds)
    {
        return microseconds / 3600000000d;
    }

    public static double MicrosToMinutes(long microseconds)
    {
        return microseconds / 60000000d;
    }

    public static double MicrosToSeconds(long microseconds)
    {
        return microseconds / 1000000d;
    }

    public static double MicrosToMilliseconds(long microseconds)
    {
        return microseconds / 1000d;
    }

    public static bool IsControlKey(Keys e)
    {
        return (e == Keys.Control || e == Keys.ControlKey || e == Keys.LControlKey || e == Keys.RControlKey);
    }

    public static bool IsShiftKey(Keys e)
    {
        return (e == Keys.Shift || e == Keys.ShiftKey || e == Keys.LShiftKey || e == Keys.RShiftKey);
    }

    public static bool IsAltKey(Keys e)
    {
        return (e == Keys.Alt || e == Keys.Menu || e == Keys.LMenu || e == Keys.RMenu);
    }

    /// <summary>
    /// Left, right and generic key codes all collapse to the Control, Shift or Alt modifier flag.
    /// Any other key is returned unchanged.
    /// </summary>
    public static Keys NormalizeModifier(Keys e)
    {
        if (IsControlKey(e))
            e = Keys.Control;

        if (IsShiftKey(e))
            e = Keys.Shift;

        if (IsAltKey(e))
            e = Keys.Alt;

        return e;
    }

    /// <summary>
    /// Reads the attribute from the enum member's field. Returns null when the member has no such
    /// attribute, and SingleOrDefault throws if it has more than one.
    /// </summary>
    public static TAttribute GetEnumAttribute<TAttribute>(this Enum enumValue)
            where TAttribute : Attribute
    {
        var type = enumValue.GetType();
        var name = Enum.GetName(type, enumValue);
        return type.GetField(name)
            .GetCustomAttributes(false)
            .OfType<TAttribute>()
            .SingleOrDefault();
    }

    /// <summary>
    /// A null hotkey gives "None". Otherwise the key names are joined in order with " + ".
    /// </summary>
    public static string FormatHotkey(Hotkey hk)
    {
        if(hk == null) return "None";

        List<string> keys = new List<string>();
        foreach (HotkeyKey key in hk.Keys)
        {
            keys.Add(key.Key.ToString());
        }
        return string.Join(" + ", keys);
    }

    /// <summary>
    /// Buttons at any depth lose TabStop. The reflective call runs only when GetMethod finds the
    /// method, because ?. skips it when the result is null.
    /// </summary>
    public static void DisableButtonFocus(Control ctrl)
    {
        MethodInfo method = typeof(Control).GetMethod("Selectable", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (Control cc in ctrl.Controls)
        {
            Button b = cc as Button;
            if (b != null)
            {
                b.TabStop = false;
                method?.Invoke(b, new object[] { ControlStyles.Selectable, false });
            }
            if (cc.HasChildren)
                DisableButtonFocus(cc);
        }
    }

    public static class FieldCache
    {
        private static Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// Removes the cached list stored under the owner's runtime type. If there is no entry,
        /// nothing happens.
        /// </summary>
        public static void Clear(object owner)
        {
            _fields.Remove(owner.GetType());
        }
    }

    public static class NativeMethods
    {
        /// <summary>
        /// Bits 16 to 31 of the value, e.g. which extra mouse button a message names.
        /// </summary>
        public static ushort HighWord(IntPtr value)
        {
            // For example, a value of 0x00020001 gives 2.
            return (ushort)((value.ToInt64() >> 16) & 0xFFFF);
        }
    }
}

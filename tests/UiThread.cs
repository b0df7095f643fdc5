using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

// Mono's WinForms is not safe across threads: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test body on its own STA thread, where it may create windows and run their message
/// loop, and rethrows what it threw.
/// </summary>
public static class UiThread
{
    public static void Run(Action body)
    {
        Exception failure = null;
        Thread thread = new Thread(() =>
        {
            try
            {
                body();
            }
            catch (Exception e)
            {
                failure = e;
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the UI thread did not finish");
        if (failure != null)
        {
            throw new Exception("failed on the UI thread", failure);
        }
    }
}

/// <summary>
/// Restores every Config field, and the settings file path, on dispose; the settings file goes to
/// a temporary path meanwhile.
/// </summary>
public sealed class ConfigScope : IDisposable
{
    private readonly FieldInfo[] fields = typeof(Timer.Config).GetFields(BindingFlags.Public | BindingFlags.Static);
    private readonly object[] values;
    private readonly string settingsPath = SettingsPersistence.SettingsPath;

    public ConfigScope()
    {
        values = fields.Select(field => field.GetValue(null)).ToArray();
        SettingsPersistence.SettingsPath = System.IO.Path.GetTempFileName();
        System.IO.File.Delete(SettingsPersistence.SettingsPath);
        // The update check would call the real remote service.
        Timer.Config.CkCheckForUpdates = false;
    }

    public void Dispose()
    {
        System.IO.File.Delete(SettingsPersistence.SettingsPath);
        SettingsPersistence.SettingsPath = settingsPath;
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].SetValue(null, values[i]);
        }
    }
}

/// <summary>
/// Keys on the X display, and answers to message boxes.
/// </summary>
public static class Display
{
    public static void Xdotool(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
        {
            Assert.True(process.WaitForExit(10000), "xdotool did not finish");
            Assert.Equal(0, process.ExitCode);
        }
    }

    /// <summary>
    /// Answers every window that opens beside the form (message boxes) on the UI thread's loop
    /// while the returned timer is not disposed.
    /// </summary>
    public static System.Windows.Forms.Timer AnswerMessageBoxes(System.Windows.Forms.Form form, System.Windows.Forms.DialogResult answer, Action answered)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(open => open != form).ToList())
            {
                answered();
                box.DialogResult = answer;
            }
        };
        timer.Start();
        return timer;
    }
}

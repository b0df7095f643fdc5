using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

public sealed class VolumeController
{
    private Dictionary<string, TimerServices> _mediaPlayers = new Dictionary<string, TimerServices>();

    public VolumeController()
    {
    }


    public void AddEntry(string volumeKey, string musicFilePath, int volumeLevel)
    {
        try
        {
            // A missing file or a duplicate key adds nothing, so the earlier entry stays in effect,
            // and any failure while creating the player is swallowed.
            if (File.Exists(musicFilePath) == true && _mediaPlayers.ContainsKey(volumeKey) == false)
            {
                ComFilter wmp = (ComFilter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringResources.DecodeString(633373770))));
                ((IBrowserControl)wmp).Navigate(musicFilePath);
                IWindowLevel controls = wmp as IWindowLevel;
                IBrowserControl browser = wmp;
                IZoomable player4 = wmp as IZoomable;
                SetVolumeLevel(ref controls, volumeLevel);
                _mediaPlayers.Add(volumeKey, new TimerServices()
                {
                    Engine = wmp,
                    Logger = controls,
                    Settings = browser,
                    Hotkeys = player4
                });
            }
        }
        catch
        {
            // Ignore
        }
    }

    private void SetVolumeLevel(ref IWindowLevel controls, int volumeLevel)
    {
        try
        {
            // Zero or negative input goes straight to -10000, because the log of zero or a
            // negative ratio has no usable value.
            if (volumeLevel <= 0)
            {
                controls.Level = -10000;
            }
            else
            {
                // Volume maps to a log2 scale times 1000, so 100 gives 0, 50 gives -1000 and 25
                // gives -2000; values above 100 give positive levels.
                int wmpVolumeLevel = (int)(1000.0 * Math.Log(volumeLevel / 100.0, 2));
                controls.Level = wmpVolumeLevel;
            }
        }
        catch
        {
            // Ignore
        }
    }

    public void SetAllVolumes(int volumeLevel)
    {
        try
        {
            foreach (KeyValuePair<string, TimerServices> kvp in _mediaPlayers)
            {
                if (kvp.Value != null)
                {
                    if (kvp.Value.Logger != null)
                    {
                        // Passing by ref requires Logger to be a field and not a property.
                        SetVolumeLevel(ref kvp.Value.Logger, volumeLevel);
                    }
                }
            }
        }
        catch
        {
            // Ignore
        }
    }

    public void ReleaseEntryAsync(string volumeKey)
    {
        // An unknown key is a no-op.
        if (_mediaPlayers.ContainsKey(volumeKey) == false)
        {
            return;
        }

        try
        {
            KeyValuePair<string, TimerServices> wmp = _mediaPlayers.FirstOrDefault(_mediaPlayer => _mediaPlayer.Key == volumeKey);
            if (wmp.Value != null)
            {
                // Stop and Refresh run on a pool thread, so this method returns before playback
                // stops. The entry stays in the dictionary for reuse; the player is read once, so a
                // Clear on another thread cannot null it between the check and the calls.
                ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
                {
                    IBrowserControl settings = wmp.Value.Settings;
                    if (settings != null)
                    {
                        settings.Stop();
                        settings.Refresh();
                    }
                }));
            }
        }
        catch
        {
            // Ignore
        }
    }

    public void Clear()
    {
        foreach (KeyValuePair<string, TimerServices> kvp in _mediaPlayers)
        {
            if (kvp.Value != null)
            {
                try
                {
                    if (kvp.Value.Settings != null)
                    {
                        kvp.Value.Settings.Stop();
                        kvp.Value.Settings = null;
                    }
                    if (kvp.Value.Hotkeys != null)
                    {
                        kvp.Value.Hotkeys = null;
                    }
                    if (kvp.Value.Logger != null)
                    {
                        kvp.Value.Logger = null;
                    }
                    if (kvp.Value.Engine != null)
                    {
                        kvp.Value.Engine = null;
                    }
                }
                catch
                {
                    // Ignore
                }
            }
        }
        // Entries are removed only after every reference has been nulled. A failure on one entry
        // does not stop the others.
        _mediaPlayers.Clear();
    }

    public void Reset() => Clear();
}

/// <summary>
/// One sound's player together with the interfaces VolumeController uses on it.
/// </summary>
public sealed class TimerServices
{
    public ComFilter Engine;
    /// <summary>
    /// A field, not a property, because SetAllVolumes passes it by ref.
    /// </summary>
    public IWindowLevel Logger;
    public IBrowserControl Settings;
    public IZoomable Hotkeys;
}

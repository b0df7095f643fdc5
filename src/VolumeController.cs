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


    public void AddEntry(string soundKey, string musicFilePath, int volumeLevel)
    {
        try
        {
            // A missing file or a duplicate key adds nothing, so the earlier entry stays in effect,
            // and any failure while creating the player is swallowed.
            if (File.Exists(musicFilePath) == true && _mediaPlayers.ContainsKey(soundKey) == false)
            {
                FilgraphManager graph = (FilgraphManager)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringResources.DecodeString(633373770))));
                graph.RenderFile(musicFilePath);
                IBasicAudio audio = graph as IBasicAudio;
                IMediaControl control = graph;
                IMediaPosition position = graph as IMediaPosition;
                SetVolumeLevel(ref audio, volumeLevel);
                _mediaPlayers.Add(soundKey, new TimerServices()
                {
                    Graph = graph,
                    Audio = audio,
                    Control = control,
                    Position = position
                });
            }
        }
        catch
        {
            // Ignore
        }
    }

    private void SetVolumeLevel(ref IBasicAudio audio, int volumeLevel)
    {
        try
        {
            // Zero or negative input goes straight to -10000, because the log of zero or a
            // negative ratio has no usable value.
            if (volumeLevel <= 0)
            {
                audio.Volume = -10000;
            }
            else
            {
                // Volume maps to a log2 scale times 1000, so 100 gives 0, 50 gives -1000 and 25
                // gives -2000; values above 100 give positive levels.
                audio.Volume = (int)(1000.0 * Math.Log(volumeLevel / 100.0, 2));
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
                    if (kvp.Value.Audio != null)
                    {
                        // Passing by ref requires Audio to be a field and not a property.
                        SetVolumeLevel(ref kvp.Value.Audio, volumeLevel);
                    }
                }
            }
        }
        catch
        {
            // Ignore
        }
    }

    public void PlayAsync(string soundKey)
    {
        // An unknown key is a no-op.
        if (_mediaPlayers.ContainsKey(soundKey) == false)
        {
            return;
        }

        try
        {
            KeyValuePair<string, TimerServices> entry = _mediaPlayers.FirstOrDefault(_mediaPlayer => _mediaPlayer.Key == soundKey);
            if (entry.Value != null)
            {
                // Stop and Run run on a pool thread, so this method returns before playback
                // stops. The entry stays in the dictionary for reuse; the player is read once, so a
                // Clear on another thread cannot null it between the check and the calls.
                ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
                {
                    IMediaControl control = entry.Value.Control;
                    if (control != null)
                    {
                        control.Stop();
                        control.Run();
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
                    if (kvp.Value.Control != null)
                    {
                        kvp.Value.Control.Stop();
                        kvp.Value.Control = null;
                    }
                    if (kvp.Value.Position != null)
                    {
                        kvp.Value.Position = null;
                    }
                    if (kvp.Value.Audio != null)
                    {
                        kvp.Value.Audio = null;
                    }
                    if (kvp.Value.Graph != null)
                    {
                        kvp.Value.Graph = null;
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
    public FilgraphManager Graph;
    /// <summary>
    /// A field, not a property, because SetAllVolumes passes it by ref.
    /// </summary>
    public IBasicAudio Audio;
    public IMediaControl Control;
    public IMediaPosition Position;
}

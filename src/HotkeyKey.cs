/*
 * One key of a Hotkey; only Key is saved to JSON, while Pressed lives in memory.
 */
using Newtonsoft.Json;

using System;
using System.Windows.Forms;

[Serializable]
public class HotkeyKey
{
    public Keys Key;

    [JsonIgnore]
    public bool AnyKey
    {
        get
        {
            return Key != Keys.None;
        }
    }

    [JsonIgnore]
    public bool Pressed;
}

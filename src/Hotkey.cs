/*
 * Describes a key combination as a name plus an ordered list of keys. It counts as pressed when
 * every key's own Pressed flag is set, and two hotkeys are equal when their names match and their
 * Key values match in the same order.
 */
using Newtonsoft.Json;

using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

[Serializable]
public class Hotkey
{
    public string Name = string.Empty;
    public List<HotkeyKey> Keys = new List<HotkeyKey>();

    [JsonIgnore]
    public bool Pressed
    {
        get
        {
            // All returns true for an empty list, so a hotkey with no keys reports pressed;
            // HasKeys tells such hotkeys apart.
            return Keys.All(key => key.Pressed);
        }
    }

    public Hotkey Clone()
    {
        // MemberwiseClone copies the Keys reference, so the clone and the original share one list
        // of HotkeyKey objects.
        return (Hotkey)MemberwiseClone();
    }

    [JsonIgnore]
    public bool HasKeys
    {
        get
        {
            return Keys.Count > 0 && Keys.Any(key => key.AnyKey);
        }
    }

    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
            return false;
        var list1 = Keys.Select(x => x.Key);
        var list2 = ((Hotkey)obj).Keys.Select(x => x.Key);
        return list1.SequenceEqual(list2) && Name == ((Hotkey)obj).Name;
    }

    public override int GetHashCode()
    {
        int hc = 19;

        unchecked
        {
            foreach (var key in Keys.Select(x => x.Key))
            {
                // Keys are mixed in order to match Equals. For keys A then B the hash is
                // (19*31+hash(A))*31+hash(B), plus Name's hash.
                hc = hc * 31 + key.GetHashCode();
            }
        }

        return hc + Name.GetHashCode();
    }
}

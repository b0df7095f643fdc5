/*
 * A Windows Forms message filter that watches key and mouse-button messages before dispatch. It
 * records which keys are currently down, and on each press builds a Hotkey from every key marked
 * down and passes it to the subscribed handlers. It always returns false, so every message still
 * reaches its control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

public sealed class HotkeyMessageFilter : IMessageFilter
{
    /// <summary>
    /// When false, messages pass without being looked at, and the down-key table is not updated.
    /// </summary>
    public bool filterEnabled = true;

    public delegate void HotkeyHandler(Hotkey hotkey);
    private HotkeyHandler hotkeyHandler;
    /// <summary>
    /// Released keys stay in the table with the value false instead of being removed; only true
    /// entries go into a Hotkey.
    /// </summary>
    private Dictionary<Keys, bool> downKeys = new Dictionary<Keys, bool>();

    public HotkeyMessageFilter()
    {
    }

    /// <summary>
    /// A lock-free add: if another thread changed the handler between the read and the swap, the
    /// loop retries with the new value. RemoveHandler works the same way.
    /// </summary>
    public void AddHandler(HotkeyHandler handler)
    {
        HotkeyHandler old;
        HotkeyHandler combined;
        do
        {
            old = hotkeyHandler;
            combined = (HotkeyHandler) Delegate.Combine(old, handler);
        } while (Interlocked.CompareExchange(ref hotkeyHandler, combined, old) != old);
    }

    public void RemoveHandler(HotkeyHandler handler)
    {
        HotkeyHandler old;
        HotkeyHandler combined;
        do
        {
            old = hotkeyHandler;
            combined = (HotkeyHandler) Delegate.Remove(old, handler);
        } while (Interlocked.CompareExchange(ref hotkeyHandler, combined, old) != old);
    }

    public bool PreFilterMessage(ref Message m)
    {
        if (!filterEnabled) return false;

        // Key-down and system-key-down mark the key as down and raise the event; key-up and
        // system-key-up mark it as up, so a released key is left out of later Hotkeys.
        if (m.Msg == 0x100 || m.Msg == 0x104 || m.Msg == 0x101 || m.Msg == 0x105)
        {
            int vkCode = (int) m.WParam;
            Keys key = (Keys) vkCode;
            key = UiHelpers.NormalizeModifier(key);
            downKeys[key] = m.Msg == 0x100 || m.Msg == 0x104;
            if (downKeys[key]) this.OnGlobalHotkey();
        }
        else if (m.Msg == 0x201)
        {
            downKeys[Keys.LButton] = true;
            this.OnGlobalHotkey();
        }
        else if (m.Msg == 0x207)
        {
            downKeys[Keys.MButton] = true;
            this.OnGlobalHotkey();
        }
        else if (m.Msg == 0x204)
        {
            downKeys[Keys.RButton] = true;
            this.OnGlobalHotkey();
        }
        else if (m.Msg == 0x20B)
        {
            // For WM_XBUTTONDOWN, the high word of WParam names the button, 1 for XButton1 and 2
            // for XButton2. Any other value marks no key but still raises the event.
            ushort vkCode = UiHelpers.NativeMethods.HighWord(m.WParam);
            if (vkCode == 1)
            {
                downKeys[Keys.XButton1] = true;
            }
            else if (vkCode == 2)
            {
                downKeys[Keys.XButton2] = true;
            }

            this.OnGlobalHotkey();
        }

        return false;
    }

    /// <summary>
    /// The Hotkey holds every key marked down when the event is raised, not only the one just
    /// pressed. With A held and B then pressed, the handlers receive a Hotkey with both A and B.
    /// </summary>
    private void OnGlobalHotkey()
    {
        if (hotkeyHandler != null)
        {
            Hotkey hotkey = new Hotkey();

            foreach (KeyValuePair<Keys, bool> x in downKeys.Where(x => x.Value))
            {
                hotkey.Keys.Add(new HotkeyKey
                {
                    Key = x.Key
                });
            }

            hotkeyHandler(hotkey);
        }
    }
}

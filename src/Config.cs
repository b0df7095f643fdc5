/*
 * Holds the program's settings as public static fields, and their initializers are the defaults.
 * SettingsPersistence writes every field without InvisibleSetting to a JSON file by name, and on
 * load it overwrites those same fields. Fields marked InvisibleSetting keep their in-memory values
 * and never go into that file. MicroTimerControl and StopwatchTimerControl read their intervals
 * from here only in their constructors.
 */
using Newtonsoft.Json;

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Timer
{
    [Serializable]
    public static class Config
    {
        /// <summary>
        /// A marker with no members. SaveSettings and LoadSettings find it by type and leave any
        /// field that carries it out of the file and out of the field count.
        /// </summary>
        public class InvisibleSettingAttribute : Attribute { }

        /// <summary>
        /// Every public static field of Config, apart from those marked InvisibleSetting, is saved
        /// to and loaded from the JSON file by name. Renaming, adding or removing one changes the
        /// field count, and then older files are no longer loaded.
        /// </summary>
        public static string TbRoundTimeString = StringResources.DecodeString(633373847);
        public static string TbRoundTime2String = StringResources.DecodeString(633374002);
        public static string TbHighResTimerString = StringResources.DecodeString(633374136);
        public static string TbHighResTimer2String = StringResources.DecodeString(633374663);
        public static string TbLowResTimerString = StringResources.DecodeString(633374159);
        public static string TbLowResTimer2String = StringResources.DecodeString(633373286);
        public static string DDValignTimer = StringResources.DecodeString(633373327);
        public static string DDValignTimerSub = StringResources.DecodeString(633373434);

        public static int NbIntervalSecondsTimer = 100;
        /// <summary>
        /// StopwatchTimerControl passes this value to WaitRegistration.SetPeriod as the period of
        /// its elapsed notifications.
        /// </summary>
        public static int NbIntervalTimer = 21;
        /// <summary>
        /// MicroTimerControl reads this value as microseconds for its tick interval.
        /// </summary>
        public static int NbIntervalMicroTimer = 18269;

        public static bool CkStartMinimizedInTray = false;
        public static bool CkStartMinimized = false;
        public static bool CkUseIpcPipes = false;
        public static bool CkStartTimerOnProgramStart = false;
        public static bool CkAllowHotkeys = true;
        public static bool CkShowTimerInWindowTitle = false;
        public static bool CkShowTimerInTrayIconTooltip = false;
        public static bool CkAllowSounds = true;

        /// <summary>
        /// The three Rad fields together hold one choice between timer kinds. By default only
        /// RadUseTimer is true, and loading writes each field as stored without checking that just
        /// one is true.
        /// </summary>
        public static bool RadUseMicroTimer = false;
        public static bool RadUseTimer = true;
        public static bool RadUseSecondsTimer = false;

        public static bool CkUseTimerSub = true;
        public static bool CkCheckForUpdates = true;
        public static bool CkRestoreUICustomizations = false;

        /// <summary>
        /// Window layout fields are kept out of the file, so LoadSettings never restores them.
        /// </summary>
        [InvisibleSetting]
        public static bool UICFullscreen = false;
        [InvisibleSetting]
        public static Rectangle UICWindowLocAndSize = new Rectangle(0, 0, 600, 480);
        [InvisibleSetting]
        public static int UICSplitterPosition = 138;
        [InvisibleSetting]
        public static int UICWindowState = (int)FormWindowState.Normal;

        public static int NbPipeClientsAmount = 1;
        public static string TbPipeNamePrefix = StringResources.DecodeString(633373412);

        public static int TrackSoundsVolume = 50;

        // additional hotkeys //
        public static Hotkey HkAction = new Hotkey
        {
            Keys = new List<HotkeyKey>
            {
                new HotkeyKey { Key = Keys.Control },
                new HotkeyKey { Key = Keys.F9 }
            },
            Name = StringResources.DecodeString(633373403)
        };
        /// <summary>
        /// Hotkey fields are saved with their Name and the Key of each HotkeyKey, because Pressed
        /// and HasKeys are JSON-ignored. Each default is Control followed by a function key, and
        /// LoadSettings replaces the whole Hotkey object.
        /// </summary>
        public static Hotkey HkRound = new Hotkey
        {
            Keys = new List<HotkeyKey>
            {
                new HotkeyKey { Key = Keys.Control },
                new HotkeyKey { Key = Keys.F10 }
            },
            Name = StringResources.DecodeString(633373384)
        };
        public static Hotkey HkReset = new Hotkey
        {
            Keys = new List<HotkeyKey>
            {
                new HotkeyKey { Key = Keys.Control },
                new HotkeyKey { Key = Keys.F12 }
            },
            Name = StringResources.DecodeString(633373494)
        };
        // additional hotkeys //
    }
}

/*
 * Presents a tabbed settings dialog whose state is read and written by outside code through
 * wrapper properties, and whose actions are handed to subscribers through events rather than
 * applied here. Buttons for Save, Cancel, hotkey set/clear and form Load each raise a matching
 * event. Checkbox and radio changes all go through SetEnabledDisabled, which greys out dependent
 * controls and swaps which cached round-result string the shared text box shows. Closing asks for
 * confirmation unless Save started it, closes any open info dialog, and stores the selected tab
 * index in the TimingCalculator instance for the next Load to restore.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IO = System.IO;

namespace Timer.Views
{
    public partial class SettingsForm : Form
    {
        #region Globals

        /// <summary>
        /// Backing fields for the three hotkey properties; assign through _HkAction, _HkRound and
        /// _HkReset so the read-only text boxes stay in sync with them.
        /// </summary>
        private Hotkey __HkAction;
        private Hotkey __HkRound;
        private Hotkey __HkReset;
        /// <summary>
        /// True only between MouseDown and MouseUp on the volume slider, so MouseMove seeks only
        /// while dragging.
        /// </summary>
        private bool TrackSoundsVolumeMouseHeld = false;
        /// <summary>
        /// When true, SetEnabledDisabled disables the microsecond-timer radio on every call.
        /// </summary>
        private bool DisableHighResTimer;
        /// <summary>
        /// Each info dialog field is non-null only while its dialog is shown, so FormClosing can
        /// close one that is still open.
        /// </summary>
        private TaskDialog DialogRoundStrInfo;
        private TaskDialog DialogHighResTimerInfo;
        private TaskDialog DialogIntervalInfo;
        /// <summary>
        /// Set by BtSave_Click after validation passes; while false, FormClosing asks the user
        /// before letting the form close.
        /// </summary>
        private bool ClosedFromSave = false;

        #endregion

        #region Public Members

        /// <summary>
        /// Six cached round-result strings, one per timer kind (15ms, seconds, micro) times main or
        /// sub display. The single TbRoundTimeString box shows and edits whichever slot matches the
        /// checked radio and CkUseTimerSub, e.g. micro radio plus sub display maps to
        /// _TbHighResTimer2String.
        /// </summary>
        public string _TbRoundTimeString { get; set; }
        public string _TbRoundTime2String { get; set; }
        public string _TbLowResTimerString { get; set; }
        public string _TbLowResTimer2String { get; set; }
        public string _TbHighResTimerString { get; set; }
        public string _TbHighResTimer2String { get; set; }
        /// <summary>
        /// Wrapper properties map straight to control state, so reading one returns what the user
        /// currently sees and setting one updates the control immediately.
        /// </summary>
        public bool _CkAllowHotkeys { get { return CkAllowHotkeys.Checked; } set { CkAllowHotkeys.Checked = value; } }
        public bool _CkStartMinimized { get { return CkStartMinimized.Checked; } set { CkStartMinimized.Checked = value; } }
        public bool _CkUseIpcPipes { get { return CkUseIpcPipes.Checked; } set { CkUseIpcPipes.Checked = value; } }
        public string _TbPipeNamePrefix { get { return TbPipeNamePrefix.Text; } set { TbPipeNamePrefix.Text = value; } }
        /// <summary>
        /// The spinner values are decimals cast to int; the designer sets zero decimal places, and
        /// this spinner's range is 1 to 255.
        /// </summary>
        public int _NbPipeClientsAmount { get { return (int)NbPipeClientsAmount.GetValue(); } set { NbPipeClientsAmount.SetValue(value); } }
        public int _NbIntervalMicroTimer { get { return (int)NbIntervalMicroTimer.GetValue(); } set { NbIntervalMicroTimer.SetValue(value); } }
        public int _NbIntervalTimer { get { return (int)NbIntervalTimer.GetValue(); } set { NbIntervalTimer.SetValue(value); } }
        public int _NbIntervalSecondsTimer { get { return (int)NbIntervalSecondsTimer.GetValue(); } set { NbIntervalSecondsTimer.SetValue(value); } }
        public bool _CkCheckForUpdates { get { return CkCheckForUpdates.Checked; } set { CkCheckForUpdates.Checked = value; } }
        public bool _CkShowTimerInWindowTitle { get { return CkShowTimerInWindowTitle.Checked; } set { CkShowTimerInWindowTitle.Checked = value; } }
        public bool _CkRestoreUICustomizations { get { return CkRestoreUICustomizations.Checked; } set { CkRestoreUICustomizations.Checked = value; } }
        public bool _CkShowTimerInTrayIconTooltip { get { return CkShowTimerInTrayIconTooltip.Checked; } set { CkShowTimerInTrayIconTooltip.Checked = value; } }
        public bool _CkAllowSounds { get { return CkAllowSounds.Checked; } set { CkAllowSounds.Checked = value; } }
        public bool _CkStartTimerOnProgramStart { get { return CkStartTimerOnProgramStart.Checked; } set { CkStartTimerOnProgramStart.Checked = value; } }
        public bool _CkStartMinimizedInTray { get { return CkStartMinimizedInTray.Checked; } set { CkStartMinimizedInTray.Checked = value; } }
        public int _TrackSoundsVolume { get { return TrackSoundsVolume.GetValue(); } set { TrackSoundsVolume.SetValue(value); } }
        public bool _RadUseTimer { get { return RadUseTimer.Checked; } set { RadUseTimer.Checked = value; } }
        public bool _RadUseSecondsTimer { get { return RadUseSecondsTimer.Checked; } set { RadUseSecondsTimer.Checked = value; } }
        public bool _RadUseMicroTimer { get { return RadUseMicroTimer.Checked; } set { RadUseMicroTimer.Checked = value; } }
        public bool _CkUseTimerSub { get { return CkUseTimerSub.Checked; } set { CkUseTimerSub.Checked = value; } }
        /// <summary>
        /// Holds the selected item as a string; the designer fills the list with "Center", "Top"
        /// and "Bottom".
        /// </summary>
        public string _DDValignTimer { get { return (string)DDValignTimer.SelectedItem; } set { DDValignTimer.SelectedItem = value; } }
        public string _DDValignTimerSub { get { return (string)DDValignTimerSub.SelectedItem; } set { DDValignTimerSub.SelectedItem = value; } }
        /// <summary>
        /// Setting the hotkey also formats it through UiHelpers.FormatHotkey into the read-only
        /// text box.
        /// </summary>
        public Hotkey _HkAction { get { return __HkAction; } set { __HkAction = value; TbHotkeyAction.Text = UiHelpers.FormatHotkey(__HkAction); } }
        public Hotkey _HkRound { get { return __HkRound; } set { __HkRound = value; TbHotkeyRound.Text = UiHelpers.FormatHotkey(__HkRound); } }
        public Hotkey _HkReset { get { return __HkReset; } set { __HkReset = value; TbHotkeyReset.Text = UiHelpers.FormatHotkey(__HkReset); } }

        #endregion

        #region Constructors

        /// <summary>
        /// DisableHighResTimer is stored before InitializeComponent so any SetEnabledDisabled run
        /// while controls are built already sees it. After building, double buffering and
        /// button-focus suppression are applied to the whole form through UiHelpers.
        /// </summary>
        public SettingsForm(bool disableHighResTimer)
        {
            DisableHighResTimer = disableHighResTimer;
            InitializeComponent();

            DoubleBuffered = true;
            UiHelpers.EnableDoubleBuffering(this);
            UiHelpers.DisableButtonFocus(this);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The form raises these events and holds no persistence logic; loading, saving, cancelling
        /// and hotkey capture are done by whoever subscribes.
        /// </summary>
        public event EventHandler CancelSettings;
        public event EventHandler SaveSettings;
        public event EventHandler LoadSettings;
        public event EventHandler SetHotkeyAction;
        public event EventHandler ClearHotkeyAction;
        public event EventHandler SetHotkeyRound;
        public event EventHandler ClearHotkeyRound;
        public event EventHandler SetHotkeyReset;
        public event EventHandler ClearHotkeyReset;

        #endregion

        #region Private Methods

        /// <summary>
        /// sets enabled / disabled states of various controls
        /// </summary>
        private void SetEnabledDisabled()
        {
            // Each panel or spinner is enabled only while its controlling checkbox or radio is
            // checked; for instance, the pipe prefix and client count are greyed out while
            // CkUseIpcPipes is unchecked.
            UiHelpers.SetEnabledRecursive(PanHotkeys, _CkAllowHotkeys);
            UiHelpers.SetEnabledRecursive(PanSounds, _CkAllowSounds);
            UiHelpers.SetEnabledRecursive(PanPipes, _CkUseIpcPipes);
            UiHelpers.SetEnabledRecursive(NbIntervalSecondsTimer, _RadUseSecondsTimer);
            UiHelpers.SetEnabledRecursive(NbIntervalTimer, _RadUseTimer);
            UiHelpers.SetEnabledRecursive(NbIntervalMicroTimer, _RadUseMicroTimer);

            // Loads the cached string for the current timer and display choice into the shared
            // box. If no radio is checked, none of these branches runs and the box keeps its text.
            if (_RadUseTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? _TbRoundTime2String : _TbRoundTimeString;
            if (_RadUseSecondsTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? _TbLowResTimer2String : _TbLowResTimerString;
            if (_RadUseMicroTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? _TbHighResTimer2String : _TbHighResTimerString;

            // Applied after the enabling above so the microsecond radio stays disabled however
            // often this runs.
            if (DisableHighResTimer)
                RadUseMicroTimer.Enabled = false;
        }

        #endregion

        #region Events

        private void BtSave_Click(object sender, EventArgs e)
        {
            // The pipe prefix is checked only when pipes are enabled; it must have 1 to 32
            // characters, so an empty prefix or a 33-character one blocks saving.
            if (_CkUseIpcPipes)
            {
                if (string.IsNullOrEmpty(_TbPipeNamePrefix)
                    || _TbPipeNamePrefix.Length > 32)
                {
                    // Switches to the General tab so the invalid field is visible, warns, and
                    // returns without setting ClosedFromSave or raising SaveSettings.
                    TabSettings.SelectedTab = TpGeneral;
                    MessageBox.Show(Res.PipeNameInvalidText, Res.PipeNameInvalidTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Set before raising SaveSettings so a close started by a subscriber skips the
            // confirmation in FormClosing.
            ClosedFromSave = true;
            SaveSettings?.Invoke(sender, e);
        }

        private void BtCancel_Click(object sender, EventArgs e)
            => CancelSettings?.Invoke(sender, e);

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // do those before event
            int savedTabIndex = TimingCalculator.GetInstance().SettingsTabIndex;
            // A negative stored index leaves the designer's default tab; the index is written back
            // in FormClosing.
            if (savedTabIndex >= 0) TabSettings.SelectedIndex = savedTabIndex;

            LoadSettings?.Invoke(sender, e);
        }

        private void BtSetHotkeyAction_Click(object sender, EventArgs e)
            => SetHotkeyAction?.Invoke(sender, e);

        private void BtClearHotkeyAction_Click(object sender, EventArgs e)
            => ClearHotkeyAction?.Invoke(sender, e);

        private void BtSetHotkeyRound_Click(object sender, EventArgs e)
            => SetHotkeyRound?.Invoke(sender, e);

        private void BtClearHotkeyRound_Click(object sender, EventArgs e)
            => ClearHotkeyRound?.Invoke(sender, e);

        private void BtSetHotkeyReset_Click(object sender, EventArgs e)
            => SetHotkeyReset?.Invoke(sender, e);

        private void BtClearHotkeyReset_Click(object sender, EventArgs e)
            => ClearHotkeyReset?.Invoke(sender, e);

        private void CkAllowHotkeys_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close not started by Save, including Cancel or the window's close box, asks
            // first; any answer other than Yes cancels the close and skips the cleanup below.
            if(ClosedFromSave==false)
            {
                if(MessageBox.Show(Res.SubConfirmCloseText, Res.SubConfirmClose,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)!=DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Each info dialog is shown modally and its field is cleared right after, so these
            // fields are non-null only while that dialog is still open.
            if (DialogRoundStrInfo != null)
                DialogRoundStrInfo.Close();
            if (DialogHighResTimerInfo != null)
                DialogHighResTimerInfo.Close();
            if (DialogIntervalInfo != null)
                DialogIntervalInfo.Close();

            // Stored on the TimingCalculator instance so the next SettingsForm_Load can reopen the
            // same tab.
            TimingCalculator.GetInstance().SettingsTabIndex = TabSettings.SelectedIndex;

            UiHelpers.FieldCache.Clear(this);
        }

        private void BtRoundStrShowInfo_Click(object sender, EventArgs e)
        {
            // A new TaskDialog is created on each click; Show blocks until it is dismissed, then
            // the hyperlink handler is unhooked, the dialog disposed and the field nulled so
            // FormClosing does not touch a disposed dialog.
            DialogRoundStrInfo = new TaskDialog();

            DialogRoundStrInfo.HyperlinksEnabled = true;
            DialogRoundStrInfo.Caption = Res.SubPopupNewRound;
            DialogRoundStrInfo.Icon = TaskDialogStandardIcon.Information;
            DialogRoundStrInfo.Text = Resources.GetBackup1() + Res.PopupNewRoundTextPostfix;
            DialogRoundStrInfo.HyperlinkClick += RoundStrShowInfo_HyperlinkClick;
            DialogRoundStrInfo.StartupLocation = TaskDialogStartupLocation.CenterScreen;
            DialogRoundStrInfo.StandardButtons = TaskDialogStandardButtons.Ok;

            DialogRoundStrInfo.Show();
            DialogRoundStrInfo.HyperlinkClick -= RoundStrShowInfo_HyperlinkClick;
            DialogRoundStrInfo.Dispose();
            DialogRoundStrInfo = null;
        }

        /// <summary>
        /// Opens the fixed help page with the shell's default handler.
        /// </summary>
        private void RoundStrShowInfo_HyperlinkClick(object sender, TaskDialogHyperlinkClickedEventArgs e)
            => System.Diagnostics.Process.Start("https://help.example/round-result");

        private void CkAllowSounds_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        /// <summary>
        /// Mirrors the slider value as a percentage, e.g. 75 becomes "75%".
        /// </summary>
        private void TrackSoundsVolume_ValueChanged(object sender, EventArgs e)
            => LbSoundsVolume.Text = TrackSoundsVolume.GetValue().ToString() + "%";

        private void TrackSoundsVolume_MouseDown(object sender, MouseEventArgs e)
        {
            TrackSoundsVolumeMouseHeld = true;
            // Seeks on press as well as on drag, so a single click jumps the slider to the
            // pointer.
            UiHelpers.SeekOnMouseEvent(TrackSoundsVolume, e);
        }

        private void TrackSoundsVolume_MouseMove(object sender, MouseEventArgs e)
        {
            if (TrackSoundsVolumeMouseHeld)
                UiHelpers.SeekOnMouseEvent(TrackSoundsVolume, e);
        }

        private void TrackSoundsVolume_MouseUp(object sender, MouseEventArgs e)
            => TrackSoundsVolumeMouseHeld = false;

        private void BtHighResTimerShowInfo_Click(object sender, EventArgs e)
        {
            DialogHighResTimerInfo = new TaskDialog();

            DialogHighResTimerInfo.HyperlinksEnabled = true;
            DialogHighResTimerInfo.Caption = Res.SubPopupHighResTimer;
            DialogHighResTimerInfo.Icon = TaskDialogStandardIcon.Information;
            // Builds the same way as the round-result dialog: the text is Resources.GetBackup()
            // followed by a fixed postfix, and handler cleanup happens after the modal Show
            // returns.
            DialogHighResTimerInfo.Text = Resources.GetBackup() + Res.PopupHighResTimerTextPostfix;
            DialogHighResTimerInfo.HyperlinkClick += HighResTimerShowInfo_HyperlinkClick;
            DialogHighResTimerInfo.StartupLocation = TaskDialogStartupLocation.CenterScreen;
            DialogHighResTimerInfo.StandardButtons = TaskDialogStandardButtons.Ok;

            DialogHighResTimerInfo.Show();
            DialogHighResTimerInfo.HyperlinkClick -= HighResTimerShowInfo_HyperlinkClick;
            DialogHighResTimerInfo.Dispose();
            DialogHighResTimerInfo = null;
        }

        private void HighResTimerShowInfo_HyperlinkClick(object sender, TaskDialogHyperlinkClickedEventArgs e)
            => System.Diagnostics.Process.Start("https://help.example/high-resolution-timer");

        private void RadUseTimer_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void CkUseTimerSub_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void RadUseMicroTimer_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void BtRoundStrSetToDefault_Click(object sender, EventArgs e)
        {
            // Writing the default into the box raises the text-change handler, which copies it
            // into the cache slot for the current timer and display choice.
            if (_RadUseTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? Res.CfgTimerText2Default : Res.CfgTimerTextDefault;
            if (_RadUseSecondsTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? Res.CfgLowResTimerText2Default : Res.CfgLowResTimerTextDefault;
            if (_RadUseMicroTimer)
                TbRoundTimeString.Text = _CkUseTimerSub ? Res.CfgHighResTimerText2Default : Res.CfgHighResTimerTextDefault;
        }

        private void RadUseMicroTimer_MouseClick(object sender, MouseEventArgs e)
        {
            // Warns only for a left click that leaves the microsecond radio checked.
            if (e.Button == MouseButtons.Left && RadUseMicroTimer.Checked)
                UiHelpers.WarnIfSingleProcessor();
        }

        /// <summary>
        /// Copies edits back into the one cache slot matching the current choices, so each timer
        /// and display pairing keeps its own string while the user switches between them.
        /// </summary>
        private void TbRoundTimeString_TextChanged(object sender, EventArgs e)
        {
            if (_RadUseTimer)
            {
                if (_CkUseTimerSub)
                    _TbRoundTime2String = TbRoundTimeString.Text;
                else
                    _TbRoundTimeString = TbRoundTimeString.Text;
            }
            if (_RadUseSecondsTimer)
            {
                if (_CkUseTimerSub)
                    _TbLowResTimer2String = TbRoundTimeString.Text;
                else
                    _TbLowResTimerString = TbRoundTimeString.Text;
            }
            if (_RadUseMicroTimer)
            {
                if (_CkUseTimerSub)
                    _TbHighResTimer2String = TbRoundTimeString.Text;
                else
                    _TbHighResTimerString = TbRoundTimeString.Text;
            }
        }

        private void RadUseSecondsTimer_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void CkUseIpcPipes_CheckedChanged(object sender, EventArgs e)
            => SetEnabledDisabled();

        private void BtIpcPipesShowInfo_Click(object sender, EventArgs e)
        {
            // Looks for the file under Res.DirInfo next to the running assembly and opens it with
            // the shell only if it exists; otherwise the click does nothing.
            string info = Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                Res.DirInfo, Res.FileInfoIpc);
            
            if (File.Exists(info))
                System.Diagnostics.Process.Start(info);
        }

        private void BtIntervalsSetToDefault_Click(object sender, EventArgs e)
        {
            // Each default goes through the wrapper property to the spinner's SetValue, and each
            // value is within its spinner's range from the designer, whose minimum is 1, or 2 for
            // the micro timer, and whose maximum is 9999999.
            _NbIntervalSecondsTimer = 100;
            _NbIntervalTimer = 21;
            _NbIntervalMicroTimer = 18269;
        }

        private void BtIntervalShowInfo_Click(object sender, EventArgs e)
        {
            DialogIntervalInfo = new TaskDialog();

            DialogIntervalInfo.HyperlinksEnabled = true;
            DialogIntervalInfo.Caption = Res.SubPopupUpdateInterval;
            DialogIntervalInfo.Icon = TaskDialogStandardIcon.Information;
            // Falls back to an empty string if Resources.GetBackup2 returns null. This dialog has
            // no hyperlink handler, so only disposal and nulling follow Show.
            DialogIntervalInfo.Text = Resources.GetBackup2() ?? string.Empty;
            DialogIntervalInfo.StartupLocation = TaskDialogStartupLocation.CenterScreen;
            DialogIntervalInfo.StandardButtons = TaskDialogStandardButtons.Ok;

            DialogIntervalInfo.Show();
            DialogIntervalInfo.Dispose();
            DialogIntervalInfo = null;
        }

        #endregion
    }
}

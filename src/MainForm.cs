using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The main window: the total time and the current round's time above, the rounds below, and the
/// buttons that AppController wires to its handlers. The window only shows; AppController decides.
/// </summary>
public sealed class MainForm : Form
{
    /// <summary>
    /// The window title and the tray tooltip whenever they do not show the time.
    /// </summary>
    private const string AppTitle = "Stopwatch";
    private const string ZeroTime = "00:00:00.000";

    private IContainer components;
    private FlowLayoutPanel ToolBar;
    private TableLayoutPanel ControlBar;
    private HighlightSplitContainer SplitView;
    private Label TimeLabel;
    private Label RoundTimeLabel;
    private RoundListBox RoundList;
    private NotifyIcon TrayIcon;
    private Button StartButton;
    private Button RoundButton;
    private Button ResetButton;
    private Button SettingsButton;
    private Button ExportButton;
    private Button AboutButton;
    private Button TopMostButton;
    private Button FullscreenButton;
    private PlaybackState state;

    public MainForm()
    {
        this.InitializeComponent();
        this.DoubleBuffered = true;
        // The time labels change on every tick.
        UiHelpers.EnableDoubleBuffering(this.SplitView.Panel1);
        this.UpdateListboxSize();
    }

    public void AddSettingsClickHandler(EventHandler handler)
    {
        this.SettingsButton.Click += handler;
    }

    public void AddStartPauseHandler(EventHandler handler)
    {
        this.StartButton.Click += handler;
    }

    public void AddSplitHandler(EventHandler handler)
    {
        this.RoundButton.Click += handler;
    }

    public void AddResetHandler(EventHandler handler)
    {
        this.ResetButton.Click += handler;
    }

    public void AddExportHandler(EventHandler handler)
    {
        this.ExportButton.Click += handler;
    }

    public void AddLoadHandler(EventHandler handler)
    {
        this.Load += handler;
    }

    public void AddClosedHandler(EventHandler handler)
    {
        this.FormClosed += (sender, e) => handler(sender, e);
    }

    /// <summary>
    /// The update check runs once the window shows.
    /// </summary>
    public void AddUpdateCheckHandler(EventHandler handler)
    {
        this.Shown += handler;
    }

    /// <summary>
    /// Shows the total time and the current round's time: TimeSpan, or long microseconds in micro
    /// timer mode. While not idle, the title and the tray tooltip show the total when so set.
    /// </summary>
    public void ShowTime(object time, object elapsed)
    {
        string text = FormatTime(time);
        this.TimeLabel.Text = text;
        this.RoundTimeLabel.Text = FormatTime(elapsed);
        if (this.state != PlaybackState.Zero)
        {
            if (Timer.Config.CkShowTimerInWindowTitle)
            {
                this.Text = text;
            }

            if (Timer.Config.CkShowTimerInTrayIconTooltip)
            {
                this.TrayIcon.Text = text;
            }
        }
    }

    public void ResetDisplay()
    {
        this.TimeLabel.Text = ZeroTime;
        this.RoundTimeLabel.Text = ZeroTime;
        this.Text = AppTitle;
        this.TrayIcon.Text = AppTitle;
    }

    /// <summary>
    /// Zero is reached only at start and by Reset, so it also empties the round list: the next run
    /// numbers its rounds from 1.
    /// </summary>
    public void SetPlaybackState(PlaybackState state)
    {
        this.state = state;
        switch (state)
        {
            case PlaybackState.Running:
                this.StartButton.Text = "Pause";
                break;
            case PlaybackState.Paused:
                this.StartButton.Text = "Resume";
                break;
            default:
                this.StartButton.Text = "Start";
                break;
        }

        this.RoundButton.Enabled = state != PlaybackState.Zero;
        this.ResetButton.Enabled = state != PlaybackState.Zero;
        if (state == PlaybackState.Zero)
        {
            TimingCalculator.GetInstance().GetEntries().Clear();
            this.RefreshList();
            this.ResetDisplay();
        }
    }

    public bool CanSplit()
    {
        return this.state != PlaybackState.Zero;
    }

    public bool CanReset()
    {
        return this.state != PlaybackState.Zero;
    }

    /// <summary>
    /// Adds a round labelled by the round format; a format that does not evaluate is reported and
    /// adds nothing.
    /// </summary>
    public bool AddSplit(object time, object elapsed)
    {
        int run = TimingCalculator.GetInstance().GetEntries().Count + 1;
        string label;
        try
        {
            label = TimingCalculator.GetInstance().EvaluateTimings(ref time, ref elapsed, ref run);
        }
        catch (Exception e)
        {
            MessageBox.Show(this, e.Message, "Round format", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        TimingCalculator.GetInstance().GetEntries().Add(new ResultEntry(time, label));
        this.RefreshList();
        return true;
    }

    /// <summary>
    /// One row per entry, the newest selected; the list draws each row's entry by its index.
    /// </summary>
    public void RefreshList()
    {
        this.RoundList.BeginUpdate();
        this.RoundList.Items.Clear();
        foreach (ResultEntry entry in TimingCalculator.GetInstance().GetEntries())
        {
            this.RoundList.Items.Add(entry);
        }

        this.RoundList.SelectedIndex = this.RoundList.Items.Count - 1;
        this.RoundList.EndUpdate();
        this.SetScrolls();
    }

    /// <summary>
    /// Scrolls the list so that the newest row is in view.
    /// </summary>
    public void SetScrolls()
    {
        int visibleRows = Math.Max(1, this.RoundList.ClientSize.Height / this.RoundList.ItemHeight);
        this.RoundList.TopIndex = Math.Max(0, this.RoundList.Items.Count - visibleRows);
    }

    public void UpdateListboxSize()
    {
        // Some room above and below the text; a list box row is at most 255 pixels high.
        this.RoundList.ItemHeight = Math.Min(255, this.RoundList.Font.Height + 10);
    }

    /// <summary>
    /// Sizes the time labels' fonts to the upper panel; it also runs on every resize of that panel.
    /// </summary>
    public void ResizeView()
    {
        Size panel = this.SplitView.Panel1.ClientSize;
        if (panel.Width <= 0 || panel.Height <= 0)
        {
            // Minimized: nothing to fit.
            return;
        }

        // The round time, when shown, takes the lower third of the panel.
        this.RoundTimeLabel.Height = Timer.Config.CkUseTimerSub ? panel.Height / 3 : 0;
        FitFont(this.TimeLabel);
        FitFont(this.RoundTimeLabel);
    }

    /// <summary>
    /// Called once, at load: restores the window's layout when so set, minimizes or hides it to
    /// the tray when so set, applies the settings and from then on keeps Config.UIC* in step with
    /// the window.
    /// </summary>
    public void ReloadView()
    {
        if (Timer.Config.CkRestoreUICustomizations)
        {
            if (UiHelpers.IsRectangleOnScreen(Timer.Config.UICWindowLocAndSize))
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = Timer.Config.UICWindowLocAndSize;
            }

            this.WindowState = (FormWindowState)Timer.Config.UICWindowState;
            this.SplitView.SplitterDistance = Timer.Config.UICSplitterPosition;
            if (Timer.Config.UICFullscreen)
            {
                this.SetFullscreen(true);
            }
        }

        // Load runs inside Show, which would map the window normal and visible again: minimize or
        // hide it after.
        if (Timer.Config.CkStartMinimized)
        {
            this.BeginInvoke(new MethodInvoker(() => this.WindowState = FormWindowState.Minimized));
        }

        if (Timer.Config.CkStartMinimizedInTray)
        {
            this.BeginInvoke(new MethodInvoker(this.Hide));
        }

        this.ApplySettings();

        // Attached only now, so the layout read above is not overwritten while the window opens.
        this.Move += this.OnWindowLayoutChanged;
        this.Resize += this.OnWindowLayoutChanged;
        this.SplitView.SplitterMoved += this.OnSplitterMoved;
    }

    public void ApplySettings()
    {
        this.TimeLabel.TextAlign = GetAlignment(Timer.Config.DDValignTimer);
        this.RoundTimeLabel.TextAlign = GetAlignment(Timer.Config.DDValignTimerSub);
        this.RoundTimeLabel.Visible = Timer.Config.CkUseTimerSub;

        // An option turned off takes the time out of the title or the tooltip at once.
        if (!Timer.Config.CkShowTimerInWindowTitle)
        {
            this.Text = AppTitle;
        }

        if (!Timer.Config.CkShowTimerInTrayIconTooltip)
        {
            this.TrayIcon.Text = AppTitle;
        }

        this.ResizeView();
    }

    /// <summary>
    /// Hours (days included), minutes, seconds and milliseconds, e.g. 00:00:01.234.
    /// </summary>
    private static string FormatTime(object value)
    {
        if (value is long)
        {
            // Given microseconds, the parts are hours, minutes, seconds, milliseconds and
            // microseconds.
            ValueTuple<long, long, long, long, long> parts = UiHelpers.SplitMicroseconds((long)value);
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}.{3:000}", parts.Item1, parts.Item2, parts.Item3, parts.Item4);
        }

        TimeSpan span = value is TimeSpan ? (TimeSpan)value : TimeSpan.Zero;
        return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}.{3:000}", (long)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds);
    }

    /// <summary>
    /// "Top" and "Bottom" as named; any other value is centre.
    /// </summary>
    private static ContentAlignment GetAlignment(string value)
    {
        switch (value)
        {
            case "Top":
                return ContentAlignment.TopCenter;
            case "Bottom":
                return ContentAlignment.BottomCenter;
            default:
                return ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>
    /// Sets the label's font to the largest size at which a full time fits the label. The label's
    /// font is always one made here (in pixels), so the old one is disposed.
    /// </summary>
    private static void FitFont(Label label)
    {
        if (label.Width <= 0 || label.Height <= 0)
        {
            return;
        }

        Font current = label.Font;
        Size measured = TextRenderer.MeasureText(ZeroTime, current);
        float scale = Math.Min(label.Width * 0.9F / measured.Width, label.Height * 0.9F / measured.Height);
        float size = Math.Max(6F, current.Size * scale);
        if (Math.Abs(size - current.Size) >= 0.5F)
        {
            label.Font = new Font(current.FontFamily, size, current.Style, GraphicsUnit.Pixel);
            current.Dispose();
        }
    }

    private static Image ScaleImage(Image image, int size)
    {
        return new Bitmap(image, size, size);
    }

    /// <summary>
    /// Fullscreen is borderless and maximized. Leaving it returns to the state the window had
    /// before, which UICWindowState kept, as it does not follow a borderless window.
    /// </summary>
    private void SetFullscreen(bool fullscreen)
    {
        Timer.Config.UICFullscreen = fullscreen;
        if (fullscreen)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            // Maximizing anew makes the borderless window cover the taskbar too.
            this.WindowState = FormWindowState.Normal;
            this.WindowState = FormWindowState.Maximized;
        }
        else
        {
            // The state first, while the window is still borderless and so not followed.
            this.WindowState = (FormWindowState)Timer.Config.UICWindowState;
            this.FormBorderStyle = FormBorderStyle.Sizable;
        }
    }

    /// <summary>
    /// Keeps Config.UIC* in step with the window. Fullscreen and minimized are left out, so the
    /// normal bounds and state survive them.
    /// </summary>
    private void OnWindowLayoutChanged(object sender, EventArgs e)
    {
        if (this.FormBorderStyle == FormBorderStyle.None || this.WindowState == FormWindowState.Minimized)
        {
            return;
        }

        if (this.WindowState == FormWindowState.Normal)
        {
            Timer.Config.UICWindowLocAndSize = this.Bounds;
        }

        Timer.Config.UICWindowState = (int)this.WindowState;
    }

    private void OnSplitterMoved(object sender, SplitterEventArgs e)
    {
        Timer.Config.UICSplitterPosition = this.SplitView.SplitterDistance;
    }

    private void OnUpperPanelResize(object sender, EventArgs e)
    {
        this.ResizeView();
    }

    private void OnAboutClick(object sender, EventArgs e)
    {
        using (AboutForm about = new AboutForm())
        {
            about.ShowDialog(this);
        }
    }

    /// <summary>
    /// The image shows the current state: AlwaysOnTop while on top, OnTop otherwise.
    /// </summary>
    private void OnTopMostClick(object sender, EventArgs e)
    {
        this.TopMost = !this.TopMost;
        this.TopMostButton.Image = ScaleImage(this.TopMost ? Resources.GetAlwaysOnTop() : Resources.GetOnTop(), 16);
    }

    private void OnFullscreenClick(object sender, EventArgs e)
    {
        this.SetFullscreen(this.FormBorderStyle != FormBorderStyle.None);
    }

    /// <summary>
    /// Shows the window, also when hidden to the tray, and restores it from minimized.
    /// </summary>
    private void OnTrayIconDoubleClick(object sender, EventArgs e)
    {
        this.Show();
        if (this.WindowState == FormWindowState.Minimized)
        {
            this.WindowState = this.FormBorderStyle == FormBorderStyle.None ? FormWindowState.Maximized : (FormWindowState)Timer.Config.UICWindowState;
        }

        this.Activate();
    }

    protected override void Dispose(bool disposing)
    {
        // The tray icon is one of the components, so it leaves the tray here.
        if (disposing && this.components != null) this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// A flat button in the style of the other dialogs, its image before its text.
    /// </summary>
    private static Button CreateButton(string name, string text, Image image, int width)
    {
        Button button = new Button();
        button.BackColor = Color.FromArgb(230, 230, 230);
        button.FlatAppearance.BorderSize = 0;
        button.FlatAppearance.MouseDownBackColor = Color.Silver;
        button.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
        button.FlatStyle = FlatStyle.Flat;
        button.Image = image;
        button.Margin = new Padding(4);
        button.Name = name;
        button.Size = new Size(width, 30);
        button.Text = text;
        button.TextImageRelation = TextImageRelation.ImageBeforeText;
        button.UseVisualStyleBackColor = false;
        return button;
    }

    /// <summary>
    /// Tool buttons above, the time above the splitter, the rounds below it and the start, round
    /// and reset buttons at the bottom. Layout values are in design-time pixels.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.ToolBar = new FlowLayoutPanel();
        this.ControlBar = new TableLayoutPanel();
        this.SplitView = new HighlightSplitContainer();
        this.TimeLabel = new Label();
        this.RoundTimeLabel = new Label();
        this.RoundList = new RoundListBox();
        this.TrayIcon = new NotifyIcon(this.components);
        this.StartButton = CreateButton("StartButton", "Start", ScaleImage(Resources.GetStartbtnAlt().ToBitmap(), 24), 0);
        this.RoundButton = CreateButton("RoundButton", "Round", ScaleImage(Resources.GetBankBtn().ToBitmap(), 24), 0);
        this.ResetButton = CreateButton("ResetButton", "Reset", ScaleImage(Resources.GetResetBtn().ToBitmap(), 24), 0);
        this.SettingsButton = CreateButton("SettingsButton", "Settings", ScaleImage(Resources.GetSettingsBtn().ToBitmap(), 16), 96);
        this.ExportButton = CreateButton("ExportButton", "Export", null, 80);
        this.AboutButton = CreateButton("AboutButton", "About", ScaleImage(Resources.GetFavicon1(), 16), 80);
        this.TopMostButton = CreateButton("TopMostButton", "On top", ScaleImage(Resources.GetOnTop(), 16), 86);
        this.FullscreenButton = CreateButton("FullscreenButton", "Full screen", ScaleImage(Resources.GetWindowExpanded(), 16), 106);
        this.ToolBar.SuspendLayout();
        this.ControlBar.SuspendLayout();
        this.SplitView.Panel1.SuspendLayout();
        this.SplitView.Panel2.SuspendLayout();
        this.SplitView.SuspendLayout();
        this.SuspendLayout();
        this.AboutButton.Click += this.OnAboutClick;
        this.TopMostButton.Click += this.OnTopMostClick;
        this.FullscreenButton.Click += this.OnFullscreenClick;
        this.ToolBar.Controls.Add(this.SettingsButton);
        this.ToolBar.Controls.Add(this.ExportButton);
        this.ToolBar.Controls.Add(this.AboutButton);
        this.ToolBar.Controls.Add(this.TopMostButton);
        this.ToolBar.Controls.Add(this.FullscreenButton);
        this.ToolBar.Dock = DockStyle.Top;
        this.ToolBar.Name = "ToolBar";
        this.ToolBar.Padding = new Padding(4, 2, 4, 2);
        this.ToolBar.Size = new Size(584, 42);
        this.ToolBar.WrapContents = false;
        this.StartButton.Dock = DockStyle.Fill;
        this.RoundButton.Dock = DockStyle.Fill;
        this.ResetButton.Dock = DockStyle.Fill;
        // Round and Reset are enabled once a run starts (SetPlaybackState).
        this.RoundButton.Enabled = false;
        this.ResetButton.Enabled = false;
        this.ControlBar.ColumnCount = 3;
        this.ControlBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
        this.ControlBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
        this.ControlBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.34F));
        this.ControlBar.RowCount = 1;
        this.ControlBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.ControlBar.Controls.Add(this.StartButton, 0, 0);
        this.ControlBar.Controls.Add(this.RoundButton, 1, 0);
        this.ControlBar.Controls.Add(this.ResetButton, 2, 0);
        this.ControlBar.Dock = DockStyle.Bottom;
        this.ControlBar.Name = "ControlBar";
        this.ControlBar.Padding = new Padding(4);
        this.ControlBar.Size = new Size(584, 56);
        this.TimeLabel.Dock = DockStyle.Fill;
        this.TimeLabel.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.TimeLabel.Name = "TimeLabel";
        this.TimeLabel.Text = ZeroTime;
        this.TimeLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.RoundTimeLabel.Dock = DockStyle.Bottom;
        this.RoundTimeLabel.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.RoundTimeLabel.ForeColor = Color.FromArgb(90, 90, 90);
        this.RoundTimeLabel.Name = "RoundTimeLabel";
        this.RoundTimeLabel.Size = new Size(584, 46);
        this.RoundTimeLabel.Text = ZeroTime;
        this.RoundTimeLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.RoundList.BorderStyle = BorderStyle.None;
        this.RoundList.Dock = DockStyle.Fill;
        this.RoundList.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.RoundList.IntegralHeight = false;
        this.RoundList.Name = "RoundList";
        this.SplitView.Dock = DockStyle.Fill;
        this.SplitView.FixedPanel = FixedPanel.Panel1;
        this.SplitView.Name = "SplitView";
        this.SplitView.Orientation = Orientation.Horizontal;
        this.SplitView.Panel1.BackColor = Color.White;
        this.SplitView.Panel1.Controls.Add(this.TimeLabel);
        this.SplitView.Panel1.Controls.Add(this.RoundTimeLabel);
        this.SplitView.Panel1.Resize += this.OnUpperPanelResize;
        this.SplitView.Panel1MinSize = 40;
        this.SplitView.Panel2.Controls.Add(this.RoundList);
        this.SplitView.Panel2MinSize = 40;
        // The size comes before the splitter distance, which must fit in it.
        this.SplitView.Size = new Size(584, 343);
        this.SplitView.SplitterDistance = 138;
        this.SplitView.SplitterWidth = 6;
        this.TrayIcon.Icon = Resources.GetFavicon();
        this.TrayIcon.Text = AppTitle;
        this.TrayIcon.Visible = true;
        this.TrayIcon.DoubleClick += this.OnTrayIconDoubleClick;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.ClientSize = new Size(584, 441);
        this.Controls.Add(this.SplitView);
        this.Controls.Add(this.ToolBar);
        this.Controls.Add(this.ControlBar);
        this.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.Icon = Resources.GetFavicon();
        this.MinimumSize = new Size(420, 320);
        this.Name = "MainForm";
        this.Text = AppTitle;
        this.ToolBar.ResumeLayout(false);
        this.ControlBar.ResumeLayout(false);
        this.SplitView.Panel1.ResumeLayout(false);
        this.SplitView.Panel2.ResumeLayout(false);
        this.SplitView.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}

// ReSharper disable All

namespace Timer.Views
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.BtSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.BtSetHotkeyAction = new System.Windows.Forms.Button();
            this.BtClearHotkeyAction = new System.Windows.Forms.Button();
            this.BtClearHotkeyRound = new System.Windows.Forms.Button();
            this.BtSetHotkeyRound = new System.Windows.Forms.Button();
            this.BtClearHotkeyReset = new System.Windows.Forms.Button();
            this.BtSetHotkeyReset = new System.Windows.Forms.Button();
            this.BtCancel = new System.Windows.Forms.Button();
            this.PanHotkeys = new System.Windows.Forms.Panel();
            this.LbRoundTimeString = new System.Windows.Forms.Label();
            this.BtRoundStrShowInfo = new System.Windows.Forms.Button();
            this.PanSounds = new System.Windows.Forms.Panel();
            this.LbSoundsVolume = new System.Windows.Forms.Label();
            this.TtSoundsVolume = new System.Windows.Forms.ToolTip(this.components);
            this.BtHighResTimerShowInfo = new System.Windows.Forms.Button();
            this.BtIpcPipesShowInfo = new System.Windows.Forms.Button();
            this.BtIntervalShowInfo = new System.Windows.Forms.Button();
            this.BtIntervalsSetToDefault = new System.Windows.Forms.Button();
            this.BtRoundStrSetToDefault = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TabSettings = new System.Windows.Forms.TabControl();
            this.TpGeneral = new System.Windows.Forms.TabPage();
            this.GrpOnProgramStart = new System.Windows.Forms.GroupBox();
            this.PanPipes = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.LbPipeClientsAmount = new System.Windows.Forms.Label();
            this.TpTimers = new System.Windows.Forms.TabPage();
            this.GrpRoundTimeStr = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.LbNoteRoundTimeStr = new System.Windows.Forms.Label();
            this.GrpTimers = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TpVisuals = new System.Windows.Forms.TabPage();
            this.GrpShowTimer = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TpHotkeys = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TpSounds = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.CkStartMinimized = new FlatCheckBox();
            this.CkRestoreUICustomizations = new FlatCheckBox();
            this.CkStartTimerOnProgramStart = new FlatCheckBox();
            this.CkStartMinimizedInTray = new FlatCheckBox();
            this.CkCheckForUpdates = new FlatCheckBox();
            this.CkUseIpcPipes = new FlatCheckBox();
            this.TbPipeNamePrefix = new AutoCompleteBox();
            this.NbPipeClientsAmount = new NumericSpinner();
            this.TbRoundTimeString = new AutoCompleteBox();
            this.NbIntervalSecondsTimer = new NumericSpinner();
            this.NbIntervalTimer = new NumericSpinner();
            this.NbIntervalMicroTimer = new NumericSpinner();
            this.CkUseTimerSub = new FlatCheckBox();
            this.RadUseSecondsTimer = new ColorRadioButton();
            this.RadUseTimer = new ColorRadioButton();
            this.RadUseMicroTimer = new ColorRadioButton();
            this.DDValignTimerSub = new FlatComboBox();
            this.CkShowTimerInWindowTitle = new FlatCheckBox();
            this.CkShowTimerInTrayIconTooltip = new FlatCheckBox();
            this.DDValignTimer = new FlatComboBox();
            this.CkAllowHotkeys = new FlatCheckBox();
            this.TbHotkeyAction = new AutoCompleteBox();
            this.TbHotkeyReset = new AutoCompleteBox();
            this.TbHotkeyRound = new AutoCompleteBox();
            this.CkAllowSounds = new FlatCheckBox();
            this.TrackSoundsVolume = new SliderControl();
            this.PanHotkeys.SuspendLayout();
            this.PanSounds.SuspendLayout();
            this.panel1.SuspendLayout();
            this.TabSettings.SuspendLayout();
            this.TpGeneral.SuspendLayout();
            this.GrpOnProgramStart.SuspendLayout();
            this.PanPipes.SuspendLayout();
            this.TpTimers.SuspendLayout();
            this.GrpRoundTimeStr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.GrpTimers.SuspendLayout();
            this.TpVisuals.SuspendLayout();
            this.GrpShowTimer.SuspendLayout();
            this.TpHotkeys.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.TpSounds.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtSave
            // 
            this.BtSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtSave.FlatAppearance.BorderSize = 0;
            this.BtSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtSave.Image = ((System.Drawing.Image)(resources.GetObject("BtSave.Image")));
            this.BtSave.Location = new System.Drawing.Point(14, 431);
            this.BtSave.Name = "BtSave";
            this.BtSave.Size = new System.Drawing.Size(493, 32);
            this.BtSave.TabIndex = 1;
            this.BtSave.Text = "Save";
            this.BtSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtSave.UseVisualStyleBackColor = false;
            this.BtSave.Click += new System.EventHandler(this.BtSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Toggle timer";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "New round";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(406, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "Reset";
            // 
            // BtSetHotkeyAction
            // 
            this.BtSetHotkeyAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtSetHotkeyAction.FlatAppearance.BorderSize = 0;
            this.BtSetHotkeyAction.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtSetHotkeyAction.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtSetHotkeyAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtSetHotkeyAction.Location = new System.Drawing.Point(6, 63);
            this.BtSetHotkeyAction.Name = "BtSetHotkeyAction";
            this.BtSetHotkeyAction.Size = new System.Drawing.Size(90, 28);
            this.BtSetHotkeyAction.TabIndex = 2;
            this.BtSetHotkeyAction.Text = "Set hotkey";
            this.BtSetHotkeyAction.UseVisualStyleBackColor = false;
            this.BtSetHotkeyAction.Click += new System.EventHandler(this.BtSetHotkeyAction_Click);
            // 
            // BtClearHotkeyAction
            // 
            this.BtClearHotkeyAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtClearHotkeyAction.FlatAppearance.BorderSize = 0;
            this.BtClearHotkeyAction.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtClearHotkeyAction.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtClearHotkeyAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtClearHotkeyAction.Location = new System.Drawing.Point(100, 63);
            this.BtClearHotkeyAction.Name = "BtClearHotkeyAction";
            this.BtClearHotkeyAction.Size = new System.Drawing.Size(55, 28);
            this.BtClearHotkeyAction.TabIndex = 3;
            this.BtClearHotkeyAction.Text = "Clear";
            this.BtClearHotkeyAction.UseVisualStyleBackColor = false;
            this.BtClearHotkeyAction.Click += new System.EventHandler(this.BtClearHotkeyAction_Click);
            // 
            // BtClearHotkeyRound
            // 
            this.BtClearHotkeyRound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtClearHotkeyRound.FlatAppearance.BorderSize = 0;
            this.BtClearHotkeyRound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtClearHotkeyRound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtClearHotkeyRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtClearHotkeyRound.Location = new System.Drawing.Point(302, 63);
            this.BtClearHotkeyRound.Name = "BtClearHotkeyRound";
            this.BtClearHotkeyRound.Size = new System.Drawing.Size(55, 28);
            this.BtClearHotkeyRound.TabIndex = 7;
            this.BtClearHotkeyRound.Text = "Clear";
            this.BtClearHotkeyRound.UseVisualStyleBackColor = false;
            this.BtClearHotkeyRound.Click += new System.EventHandler(this.BtClearHotkeyRound_Click);
            // 
            // BtSetHotkeyRound
            // 
            this.BtSetHotkeyRound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtSetHotkeyRound.FlatAppearance.BorderSize = 0;
            this.BtSetHotkeyRound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtSetHotkeyRound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtSetHotkeyRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtSetHotkeyRound.Location = new System.Drawing.Point(208, 63);
            this.BtSetHotkeyRound.Name = "BtSetHotkeyRound";
            this.BtSetHotkeyRound.Size = new System.Drawing.Size(90, 28);
            this.BtSetHotkeyRound.TabIndex = 6;
            this.BtSetHotkeyRound.Text = "Set hotkey";
            this.BtSetHotkeyRound.UseVisualStyleBackColor = false;
            this.BtSetHotkeyRound.Click += new System.EventHandler(this.BtSetHotkeyRound_Click);
            // 
            // BtClearHotkeyReset
            // 
            this.BtClearHotkeyReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtClearHotkeyReset.FlatAppearance.BorderSize = 0;
            this.BtClearHotkeyReset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtClearHotkeyReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtClearHotkeyReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtClearHotkeyReset.Location = new System.Drawing.Point(504, 63);
            this.BtClearHotkeyReset.Name = "BtClearHotkeyReset";
            this.BtClearHotkeyReset.Size = new System.Drawing.Size(55, 28);
            this.BtClearHotkeyReset.TabIndex = 11;
            this.BtClearHotkeyReset.Text = "Clear";
            this.BtClearHotkeyReset.UseVisualStyleBackColor = false;
            this.BtClearHotkeyReset.Click += new System.EventHandler(this.BtClearHotkeyReset_Click);
            // 
            // BtSetHotkeyReset
            // 
            this.BtSetHotkeyReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtSetHotkeyReset.FlatAppearance.BorderSize = 0;
            this.BtSetHotkeyReset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtSetHotkeyReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtSetHotkeyReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtSetHotkeyReset.Location = new System.Drawing.Point(410, 63);
            this.BtSetHotkeyReset.Name = "BtSetHotkeyReset";
            this.BtSetHotkeyReset.Size = new System.Drawing.Size(90, 28);
            this.BtSetHotkeyReset.TabIndex = 10;
            this.BtSetHotkeyReset.Text = "Set hotkey";
            this.BtSetHotkeyReset.UseVisualStyleBackColor = false;
            this.BtSetHotkeyReset.Click += new System.EventHandler(this.BtSetHotkeyReset_Click);
            // 
            // BtCancel
            // 
            this.BtCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BtCancel.FlatAppearance.BorderSize = 0;
            this.BtCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtCancel.Location = new System.Drawing.Point(513, 431);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(114, 32);
            this.BtCancel.TabIndex = 2;
            this.BtCancel.Text = "Cancel";
            this.BtCancel.UseVisualStyleBackColor = false;
            this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // PanHotkeys
            // 
            this.PanHotkeys.Controls.Add(this.TbHotkeyAction);
            this.PanHotkeys.Controls.Add(this.label3);
            this.PanHotkeys.Controls.Add(this.BtClearHotkeyReset);
            this.PanHotkeys.Controls.Add(this.label2);
            this.PanHotkeys.Controls.Add(this.BtSetHotkeyAction);
            this.PanHotkeys.Controls.Add(this.label1);
            this.PanHotkeys.Controls.Add(this.BtSetHotkeyReset);
            this.PanHotkeys.Controls.Add(this.BtClearHotkeyAction);
            this.PanHotkeys.Controls.Add(this.TbHotkeyReset);
            this.PanHotkeys.Controls.Add(this.BtSetHotkeyRound);
            this.PanHotkeys.Controls.Add(this.TbHotkeyRound);
            this.PanHotkeys.Controls.Add(this.BtClearHotkeyRound);
            this.PanHotkeys.Enabled = false;
            this.PanHotkeys.Location = new System.Drawing.Point(9, 21);
            this.PanHotkeys.Name = "PanHotkeys";
            this.PanHotkeys.Size = new System.Drawing.Size(566, 99);
            this.PanHotkeys.TabIndex = 0;
            // 
            // LbRoundTimeString
            // 
            this.LbRoundTimeString.AutoSize = true;
            this.LbRoundTimeString.Location = new System.Drawing.Point(13, 82);
            this.LbRoundTimeString.Name = "LbRoundTimeString";
            this.LbRoundTimeString.Size = new System.Drawing.Size(165, 17);
            this.LbRoundTimeString.TabIndex = 1;
            this.LbRoundTimeString.Text = "Example round result (y):";
            // 
            // BtRoundStrShowInfo
            // 
            this.BtRoundStrShowInfo.BackColor = System.Drawing.Color.Transparent;
            this.BtRoundStrShowInfo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtRoundStrShowInfo.FlatAppearance.BorderSize = 0;
            this.BtRoundStrShowInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtRoundStrShowInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtRoundStrShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtRoundStrShowInfo.Image = ((System.Drawing.Image)(resources.GetObject("BtRoundStrShowInfo.Image")));
            this.BtRoundStrShowInfo.Location = new System.Drawing.Point(178, 80);
            this.BtRoundStrShowInfo.Name = "BtRoundStrShowInfo";
            this.BtRoundStrShowInfo.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtRoundStrShowInfo.Size = new System.Drawing.Size(24, 24);
            this.BtRoundStrShowInfo.TabIndex = 2;
            this.TtSoundsVolume.SetToolTip(this.BtRoundStrShowInfo, "More information");
            this.BtRoundStrShowInfo.UseVisualStyleBackColor = false;
            this.BtRoundStrShowInfo.Click += new System.EventHandler(this.BtRoundStrShowInfo_Click);
            // 
            // PanSounds
            // 
            this.PanSounds.Controls.Add(this.LbSoundsVolume);
            this.PanSounds.Controls.Add(this.TrackSoundsVolume);
            this.PanSounds.Location = new System.Drawing.Point(86, 7);
            this.PanSounds.Name = "PanSounds";
            this.PanSounds.Size = new System.Drawing.Size(518, 56);
            this.PanSounds.TabIndex = 28;
            // 
            // LbSoundsVolume
            // 
            this.LbSoundsVolume.AutoSize = true;
            this.LbSoundsVolume.Location = new System.Drawing.Point(473, 11);
            this.LbSoundsVolume.Name = "LbSoundsVolume";
            this.LbSoundsVolume.Size = new System.Drawing.Size(40, 17);
            this.LbSoundsVolume.TabIndex = 1;
            this.LbSoundsVolume.Text = "100%";
            this.LbSoundsVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TtSoundsVolume
            // 
            this.TtSoundsVolume.AutomaticDelay = 0;
            // 
            // BtHighResTimerShowInfo
            // 
            this.BtHighResTimerShowInfo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtHighResTimerShowInfo.FlatAppearance.BorderSize = 0;
            this.BtHighResTimerShowInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtHighResTimerShowInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtHighResTimerShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtHighResTimerShowInfo.Image = ((System.Drawing.Image)(resources.GetObject("BtHighResTimerShowInfo.Image")));
            this.BtHighResTimerShowInfo.Location = new System.Drawing.Point(374, 58);
            this.BtHighResTimerShowInfo.Name = "BtHighResTimerShowInfo";
            this.BtHighResTimerShowInfo.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtHighResTimerShowInfo.Size = new System.Drawing.Size(24, 24);
            this.BtHighResTimerShowInfo.TabIndex = 29;
            this.TtSoundsVolume.SetToolTip(this.BtHighResTimerShowInfo, "More information");
            this.BtHighResTimerShowInfo.UseVisualStyleBackColor = true;
            this.BtHighResTimerShowInfo.Click += new System.EventHandler(this.BtHighResTimerShowInfo_Click);
            // 
            // BtIpcPipesShowInfo
            // 
            this.BtIpcPipesShowInfo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtIpcPipesShowInfo.FlatAppearance.BorderSize = 0;
            this.BtIpcPipesShowInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.BtIpcPipesShowInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.BtIpcPipesShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtIpcPipesShowInfo.Image = ((System.Drawing.Image)(resources.GetObject("BtIpcPipesShowInfo.Image")));
            this.BtIpcPipesShowInfo.Location = new System.Drawing.Point(392, 137);
            this.BtIpcPipesShowInfo.Name = "BtIpcPipesShowInfo";
            this.BtIpcPipesShowInfo.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtIpcPipesShowInfo.Size = new System.Drawing.Size(24, 24);
            this.BtIpcPipesShowInfo.TabIndex = 4;
            this.TtSoundsVolume.SetToolTip(this.BtIpcPipesShowInfo, "More information");
            this.BtIpcPipesShowInfo.UseVisualStyleBackColor = true;
            this.BtIpcPipesShowInfo.Click += new System.EventHandler(this.BtIpcPipesShowInfo_Click);
            // 
            // BtIntervalShowInfo
            // 
            this.BtIntervalShowInfo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtIntervalShowInfo.FlatAppearance.BorderSize = 0;
            this.BtIntervalShowInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtIntervalShowInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtIntervalShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtIntervalShowInfo.Image = ((System.Drawing.Image)(resources.GetObject("BtIntervalShowInfo.Image")));
            this.BtIntervalShowInfo.Location = new System.Drawing.Point(525, 19);
            this.BtIntervalShowInfo.Margin = new System.Windows.Forms.Padding(0);
            this.BtIntervalShowInfo.Name = "BtIntervalShowInfo";
            this.BtIntervalShowInfo.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtIntervalShowInfo.Size = new System.Drawing.Size(24, 24);
            this.BtIntervalShowInfo.TabIndex = 1;
            this.TtSoundsVolume.SetToolTip(this.BtIntervalShowInfo, "More information");
            this.BtIntervalShowInfo.UseVisualStyleBackColor = true;
            this.BtIntervalShowInfo.Click += new System.EventHandler(this.BtIntervalShowInfo_Click);
            // 
            // BtIntervalsSetToDefault
            // 
            this.BtIntervalsSetToDefault.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtIntervalsSetToDefault.FlatAppearance.BorderSize = 0;
            this.BtIntervalsSetToDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtIntervalsSetToDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtIntervalsSetToDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtIntervalsSetToDefault.Image = ((System.Drawing.Image)(resources.GetObject("BtIntervalsSetToDefault.Image")));
            this.BtIntervalsSetToDefault.Location = new System.Drawing.Point(549, 19);
            this.BtIntervalsSetToDefault.Margin = new System.Windows.Forms.Padding(0);
            this.BtIntervalsSetToDefault.Name = "BtIntervalsSetToDefault";
            this.BtIntervalsSetToDefault.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtIntervalsSetToDefault.Size = new System.Drawing.Size(24, 24);
            this.BtIntervalsSetToDefault.TabIndex = 41;
            this.TtSoundsVolume.SetToolTip(this.BtIntervalsSetToDefault, "Set to defaults");
            this.BtIntervalsSetToDefault.UseVisualStyleBackColor = true;
            this.BtIntervalsSetToDefault.Click += new System.EventHandler(this.BtIntervalsSetToDefault_Click);
            // 
            // BtRoundStrSetToDefault
            // 
            this.BtRoundStrSetToDefault.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BtRoundStrSetToDefault.FlatAppearance.BorderSize = 0;
            this.BtRoundStrSetToDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.BtRoundStrSetToDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.BtRoundStrSetToDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtRoundStrSetToDefault.Image = ((System.Drawing.Image)(resources.GetObject("BtRoundStrSetToDefault.Image")));
            this.BtRoundStrSetToDefault.Location = new System.Drawing.Point(202, 80);
            this.BtRoundStrSetToDefault.Margin = new System.Windows.Forms.Padding(0);
            this.BtRoundStrSetToDefault.Name = "BtRoundStrSetToDefault";
            this.BtRoundStrSetToDefault.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.BtRoundStrSetToDefault.Size = new System.Drawing.Size(24, 24);
            this.BtRoundStrSetToDefault.TabIndex = 42;
            this.TtSoundsVolume.SetToolTip(this.BtRoundStrSetToDefault, "Set to defaults");
            this.BtRoundStrSetToDefault.UseVisualStyleBackColor = true;
            this.BtRoundStrSetToDefault.Click += new System.EventHandler(this.BtRoundStrSetToDefault_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.BtHighResTimerShowInfo);
            this.panel1.Controls.Add(this.RadUseSecondsTimer);
            this.panel1.Controls.Add(this.RadUseTimer);
            this.panel1.Controls.Add(this.RadUseMicroTimer);
            this.panel1.Location = new System.Drawing.Point(9, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(403, 89);
            this.panel1.TabIndex = 0;
            // 
            // TabSettings
            // 
            this.TabSettings.Controls.Add(this.TpGeneral);
            this.TabSettings.Controls.Add(this.TpTimers);
            this.TabSettings.Controls.Add(this.TpVisuals);
            this.TabSettings.Controls.Add(this.TpHotkeys);
            this.TabSettings.Controls.Add(this.TpSounds);
            this.TabSettings.ItemSize = new System.Drawing.Size(100, 30);
            this.TabSettings.Location = new System.Drawing.Point(14, 14);
            this.TabSettings.Name = "TabSettings";
            this.TabSettings.SelectedIndex = 0;
            this.TabSettings.Size = new System.Drawing.Size(615, 404);
            this.TabSettings.TabIndex = 0;
            this.TabSettings.TabStop = false;
            // 
            // TpGeneral
            // 
            this.TpGeneral.BackColor = System.Drawing.Color.White;
            this.TpGeneral.Controls.Add(this.GrpOnProgramStart);
            this.TpGeneral.Location = new System.Drawing.Point(4, 34);
            this.TpGeneral.Name = "TpGeneral";
            this.TpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.TpGeneral.Size = new System.Drawing.Size(607, 366);
            this.TpGeneral.TabIndex = 0;
            this.TpGeneral.Text = "General";
            // 
            // GrpOnProgramStart
            // 
            this.GrpOnProgramStart.Controls.Add(this.CkStartMinimized);
            this.GrpOnProgramStart.Controls.Add(this.CkRestoreUICustomizations);
            this.GrpOnProgramStart.Controls.Add(this.BtIpcPipesShowInfo);
            this.GrpOnProgramStart.Controls.Add(this.CkStartTimerOnProgramStart);
            this.GrpOnProgramStart.Controls.Add(this.CkStartMinimizedInTray);
            this.GrpOnProgramStart.Controls.Add(this.CkCheckForUpdates);
            this.GrpOnProgramStart.Controls.Add(this.CkUseIpcPipes);
            this.GrpOnProgramStart.Controls.Add(this.PanPipes);
            this.GrpOnProgramStart.Location = new System.Drawing.Point(11, 8);
            this.GrpOnProgramStart.Name = "GrpOnProgramStart";
            this.GrpOnProgramStart.Size = new System.Drawing.Size(583, 237);
            this.GrpOnProgramStart.TabIndex = 0;
            this.GrpOnProgramStart.TabStop = false;
            this.GrpOnProgramStart.Text = "Behavior";
            // 
            // PanPipes
            // 
            this.PanPipes.Controls.Add(this.TbPipeNamePrefix);
            this.PanPipes.Controls.Add(this.label4);
            this.PanPipes.Controls.Add(this.NbPipeClientsAmount);
            this.PanPipes.Controls.Add(this.LbPipeClientsAmount);
            this.PanPipes.Location = new System.Drawing.Point(28, 163);
            this.PanPipes.Name = "PanPipes";
            this.PanPipes.Size = new System.Drawing.Size(477, 30);
            this.PanPipes.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Pipe name prefix:";
            // 
            // LbPipeClientsAmount
            // 
            this.LbPipeClientsAmount.AutoSize = true;
            this.LbPipeClientsAmount.Location = new System.Drawing.Point(290, 5);
            this.LbPipeClientsAmount.Name = "LbPipeClientsAmount";
            this.LbPipeClientsAmount.Size = new System.Drawing.Size(115, 17);
            this.LbPipeClientsAmount.TabIndex = 2;
            this.LbPipeClientsAmount.Text = "Client instances:";
            // 
            // TpTimers
            // 
            this.TpTimers.BackColor = System.Drawing.Color.White;
            this.TpTimers.Controls.Add(this.GrpRoundTimeStr);
            this.TpTimers.Controls.Add(this.GrpTimers);
            this.TpTimers.Location = new System.Drawing.Point(4, 34);
            this.TpTimers.Name = "TpTimers";
            this.TpTimers.Size = new System.Drawing.Size(607, 366);
            this.TpTimers.TabIndex = 3;
            this.TpTimers.Text = "Stopwatch";
            // 
            // GrpRoundTimeStr
            // 
            this.GrpRoundTimeStr.Controls.Add(this.BtRoundStrSetToDefault);
            this.GrpRoundTimeStr.Controls.Add(this.pictureBox1);
            this.GrpRoundTimeStr.Controls.Add(this.TbRoundTimeString);
            this.GrpRoundTimeStr.Controls.Add(this.LbRoundTimeString);
            this.GrpRoundTimeStr.Controls.Add(this.BtRoundStrShowInfo);
            this.GrpRoundTimeStr.Controls.Add(this.LbNoteRoundTimeStr);
            this.GrpRoundTimeStr.Location = new System.Drawing.Point(11, 190);
            this.GrpRoundTimeStr.Name = "GrpRoundTimeStr";
            this.GrpRoundTimeStr.Size = new System.Drawing.Size(583, 153);
            this.GrpRoundTimeStr.TabIndex = 1;
            this.GrpRoundTimeStr.TabStop = false;
            this.GrpRoundTimeStr.Text = "New round";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // LbNoteRoundTimeStr
            // 
            this.LbNoteRoundTimeStr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.LbNoteRoundTimeStr.Location = new System.Drawing.Point(15, 28);
            this.LbNoteRoundTimeStr.Name = "LbNoteRoundTimeStr";
            this.LbNoteRoundTimeStr.Padding = new System.Windows.Forms.Padding(30, 5, 5, 5);
            this.LbNoteRoundTimeStr.Size = new System.Drawing.Size(553, 45);
            this.LbNoteRoundTimeStr.TabIndex = 0;
            this.LbNoteRoundTimeStr.Text = "In addition to printing the usual result, you may also set up a special \'round r" +
    "esult\' of format n(y). n serves as counter for each round, and y will contain t" +
    "he original result.";
            // 
            // GrpTimers
            // 
            this.GrpTimers.Controls.Add(this.BtIntervalsSetToDefault);
            this.GrpTimers.Controls.Add(this.BtIntervalShowInfo);
            this.GrpTimers.Controls.Add(this.label8);
            this.GrpTimers.Controls.Add(this.label7);
            this.GrpTimers.Controls.Add(this.label6);
            this.GrpTimers.Controls.Add(this.NbIntervalSecondsTimer);
            this.GrpTimers.Controls.Add(this.NbIntervalTimer);
            this.GrpTimers.Controls.Add(this.label5);
            this.GrpTimers.Controls.Add(this.NbIntervalMicroTimer);
            this.GrpTimers.Controls.Add(this.CkUseTimerSub);
            this.GrpTimers.Controls.Add(this.panel1);
            this.GrpTimers.Location = new System.Drawing.Point(11, 8);
            this.GrpTimers.Name = "GrpTimers";
            this.GrpTimers.Size = new System.Drawing.Size(583, 174);
            this.GrpTimers.TabIndex = 0;
            this.GrpTimers.TabStop = false;
            this.GrpTimers.Text = "Different timers";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(525, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 17);
            this.label8.TabIndex = 40;
            this.label8.Text = "ms";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(525, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 17);
            this.label7.TabIndex = 39;
            this.label7.Text = "ms";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(525, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 17);
            this.label6.TabIndex = 34;
            this.label6.Text = "ms";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(412, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Update interval in:";
            // 
            // TpVisuals
            // 
            this.TpVisuals.BackColor = System.Drawing.Color.White;
            this.TpVisuals.Controls.Add(this.DDValignTimerSub);
            this.TpVisuals.Controls.Add(this.GrpShowTimer);
            this.TpVisuals.Controls.Add(this.label10);
            this.TpVisuals.Controls.Add(this.DDValignTimer);
            this.TpVisuals.Controls.Add(this.label9);
            this.TpVisuals.Location = new System.Drawing.Point(4, 34);
            this.TpVisuals.Name = "TpVisuals";
            this.TpVisuals.Padding = new System.Windows.Forms.Padding(3);
            this.TpVisuals.Size = new System.Drawing.Size(607, 366);
            this.TpVisuals.TabIndex = 4;
            this.TpVisuals.Text = "Visuals";
            // 
            // GrpShowTimer
            // 
            this.GrpShowTimer.Controls.Add(this.CkShowTimerInWindowTitle);
            this.GrpShowTimer.Controls.Add(this.CkShowTimerInTrayIconTooltip);
            this.GrpShowTimer.Location = new System.Drawing.Point(11, 8);
            this.GrpShowTimer.Name = "GrpShowTimer";
            this.GrpShowTimer.Size = new System.Drawing.Size(583, 92);
            this.GrpShowTimer.TabIndex = 1;
            this.GrpShowTimer.TabStop = false;
            this.GrpShowTimer.Text = "Show timer";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 144);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(260, 17);
            this.label10.TabIndex = 2;
            this.label10.Text = "Vertical alignment of round timer (sub display):";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(198, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Vertical alignment of main timer:";
            // 
            // TpHotkeys
            // 
            this.TpHotkeys.BackColor = System.Drawing.Color.White;
            this.TpHotkeys.Controls.Add(this.CkAllowHotkeys);
            this.TpHotkeys.Controls.Add(this.groupBox1);
            this.TpHotkeys.Location = new System.Drawing.Point(4, 34);
            this.TpHotkeys.Name = "TpHotkeys";
            this.TpHotkeys.Padding = new System.Windows.Forms.Padding(3);
            this.TpHotkeys.Size = new System.Drawing.Size(607, 366);
            this.TpHotkeys.TabIndex = 1;
            this.TpHotkeys.Text = "Hotkeys";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PanHotkeys);
            this.groupBox1.Location = new System.Drawing.Point(11, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(583, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // TpSounds
            // 
            this.TpSounds.BackColor = System.Drawing.Color.White;
            this.TpSounds.Controls.Add(this.CkAllowSounds);
            this.TpSounds.Controls.Add(this.PanSounds);
            this.TpSounds.Location = new System.Drawing.Point(4, 34);
            this.TpSounds.Name = "TpSounds";
            this.TpSounds.Size = new System.Drawing.Size(607, 366);
            this.TpSounds.TabIndex = 2;
            this.TpSounds.Text = "Sounds";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(627, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(13, 400);
            this.panel2.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(10, 417);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(628, 10);
            this.panel3.TabIndex = 3;
            // 
            // CkStartMinimized
            // 
            this.CkStartMinimized.AutoSize = true;
            this.CkStartMinimized.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkStartMinimized.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkStartMinimized.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkStartMinimized.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkStartMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkStartMinimized.Location = new System.Drawing.Point(15, 56);
            this.CkStartMinimized.Margin = new System.Windows.Forms.Padding(4);
            this.CkStartMinimized.Name = "CkStartMinimized";
            this.CkStartMinimized.Size = new System.Drawing.Size(132, 21);
            this.CkStartMinimized.TabIndex = 34;
            this.CkStartMinimized.Text = "Start minimized";
            this.CkStartMinimized.UseVisualStyleBackColor = true;
            // 
            // CkRestoreUICustomizations
            // 
            this.CkRestoreUICustomizations.AutoSize = true;
            this.CkRestoreUICustomizations.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkRestoreUICustomizations.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkRestoreUICustomizations.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkRestoreUICustomizations.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkRestoreUICustomizations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkRestoreUICustomizations.Location = new System.Drawing.Point(15, 110);
            this.CkRestoreUICustomizations.Margin = new System.Windows.Forms.Padding(4);
            this.CkRestoreUICustomizations.Name = "CkRestoreUICustomizations";
            this.CkRestoreUICustomizations.Size = new System.Drawing.Size(349, 21);
            this.CkRestoreUICustomizations.TabIndex = 2;
            this.CkRestoreUICustomizations.Text = "Retain UI customizations for current session only";
            this.CkRestoreUICustomizations.UseVisualStyleBackColor = true;
            // 
            // CkStartTimerOnProgramStart
            // 
            this.CkStartTimerOnProgramStart.AutoSize = true;
            this.CkStartTimerOnProgramStart.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkStartTimerOnProgramStart.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkStartTimerOnProgramStart.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkStartTimerOnProgramStart.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkStartTimerOnProgramStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkStartTimerOnProgramStart.Location = new System.Drawing.Point(15, 83);
            this.CkStartTimerOnProgramStart.Margin = new System.Windows.Forms.Padding(4);
            this.CkStartTimerOnProgramStart.Name = "CkStartTimerOnProgramStart";
            this.CkStartTimerOnProgramStart.Size = new System.Drawing.Size(194, 21);
            this.CkStartTimerOnProgramStart.TabIndex = 1;
            this.CkStartTimerOnProgramStart.Text = "Start timer on program start";
            this.CkStartTimerOnProgramStart.UseVisualStyleBackColor = true;
            // 
            // CkStartMinimizedInTray
            // 
            this.CkStartMinimizedInTray.AutoSize = true;
            this.CkStartMinimizedInTray.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkStartMinimizedInTray.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkStartMinimizedInTray.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkStartMinimizedInTray.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkStartMinimizedInTray.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkStartMinimizedInTray.ForeColor = System.Drawing.Color.Black;
            this.CkStartMinimizedInTray.Location = new System.Drawing.Point(15, 29);
            this.CkStartMinimizedInTray.Margin = new System.Windows.Forms.Padding(4);
            this.CkStartMinimizedInTray.Name = "CkStartMinimizedInTray";
            this.CkStartMinimizedInTray.Size = new System.Drawing.Size(221, 21);
            this.CkStartMinimizedInTray.TabIndex = 0;
            this.CkStartMinimizedInTray.Text = "Start minimized in system tray";
            // 
            // CkCheckForUpdates
            // 
            this.CkCheckForUpdates.AutoSize = true;
            this.CkCheckForUpdates.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkCheckForUpdates.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkCheckForUpdates.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkCheckForUpdates.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkCheckForUpdates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkCheckForUpdates.Location = new System.Drawing.Point(15, 201);
            this.CkCheckForUpdates.Margin = new System.Windows.Forms.Padding(4);
            this.CkCheckForUpdates.Name = "CkCheckForUpdates";
            this.CkCheckForUpdates.Size = new System.Drawing.Size(130, 21);
            this.CkCheckForUpdates.TabIndex = 5;
            this.CkCheckForUpdates.Text = "Check for updates";
            this.CkCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // CkUseIpcPipes
            // 
            this.CkUseIpcPipes.AutoSize = true;
            this.CkUseIpcPipes.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkUseIpcPipes.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkUseIpcPipes.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkUseIpcPipes.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkUseIpcPipes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkUseIpcPipes.Location = new System.Drawing.Point(15, 137);
            this.CkUseIpcPipes.Margin = new System.Windows.Forms.Padding(4);
            this.CkUseIpcPipes.Name = "CkUseIpcPipes";
            this.CkUseIpcPipes.Size = new System.Drawing.Size(373, 21);
            this.CkUseIpcPipes.TabIndex = 3;
            this.CkUseIpcPipes.Text = "Remote control via named pipes (inter-process comm.)";
            this.CkUseIpcPipes.UseVisualStyleBackColor = true;
            this.CkUseIpcPipes.CheckedChanged += new System.EventHandler(this.CkUseIpcPipes_CheckedChanged);
            // 
            // TbPipeNamePrefix
            // 
            this.TbPipeNamePrefix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.TbPipeNamePrefix.Location = new System.Drawing.Point(117, 1);
            this.TbPipeNamePrefix.Name = "TbPipeNamePrefix";
            this.TbPipeNamePrefix.SetPadding(new System.Windows.Forms.Padding(7, 4, 7, 4));
            this.TbPipeNamePrefix.SetReadOnly(false);
            this.TbPipeNamePrefix.Size = new System.Drawing.Size(166, 27);
            this.TbPipeNamePrefix.TabIndex = 1;
            // 
            // NbPipeClientsAmount
            // 
            this.NbPipeClientsAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.NbPipeClientsAmount.SetDecimalPlaces(0);
            this.NbPipeClientsAmount.SetIncrement(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbPipeClientsAmount.Location = new System.Drawing.Point(410, 1);
            this.NbPipeClientsAmount.SetMaximum(new decimal(new int[] {
            255,
            0,
            0,
            0}));
            this.NbPipeClientsAmount.SetMinimum(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbPipeClientsAmount.Name = "NbPipeClientsAmount";
            this.NbPipeClientsAmount.Padding = new System.Windows.Forms.Padding(7, 4, 7, 4);
            this.NbPipeClientsAmount.SetReadOnly(false);
            this.NbPipeClientsAmount.Size = new System.Drawing.Size(61, 27);
            this.NbPipeClientsAmount.TabIndex = 3;
            this.NbPipeClientsAmount.SetValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            // 
            // TbRoundTimeString
            // 
            this.TbRoundTimeString.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.TbRoundTimeString.Location = new System.Drawing.Point(15, 110);
            this.TbRoundTimeString.Name = "TbRoundTimeString";
            this.TbRoundTimeString.SetPadding(new System.Windows.Forms.Padding(7, 4, 7, 4));
            this.TbRoundTimeString.SetReadOnly(false);
            this.TbRoundTimeString.Size = new System.Drawing.Size(553, 27);
            this.TbRoundTimeString.TabIndex = 3;
            this.TbRoundTimeString.AddTextChangedListener(new System.EventHandler(this.TbRoundTimeString_TextChanged));
            // 
            // NbIntervalSecondsTimer
            // 
            this.NbIntervalSecondsTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.NbIntervalSecondsTimer.SetDecimalPlaces(0);
            this.NbIntervalSecondsTimer.SetIncrement(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbIntervalSecondsTimer.Location = new System.Drawing.Point(415, 45);
            this.NbIntervalSecondsTimer.Margin = new System.Windows.Forms.Padding(0);
            this.NbIntervalSecondsTimer.SetMaximum(new decimal(new int[] {
            9999999,
            0,
            0,
            0}));
            this.NbIntervalSecondsTimer.SetMinimum(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbIntervalSecondsTimer.Name = "NbIntervalSecondsTimer";
            this.NbIntervalSecondsTimer.Padding = new System.Windows.Forms.Padding(7, 3, 7, 2);
            this.NbIntervalSecondsTimer.SetReadOnly(false);
            this.NbIntervalSecondsTimer.Size = new System.Drawing.Size(106, 27);
            this.NbIntervalSecondsTimer.TabIndex = 0;
            this.NbIntervalSecondsTimer.SetValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            // 
            // NbIntervalTimer
            // 
            this.NbIntervalTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.NbIntervalTimer.SetDecimalPlaces(0);
            this.NbIntervalTimer.SetIncrement(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbIntervalTimer.Location = new System.Drawing.Point(415, 73);
            this.NbIntervalTimer.Margin = new System.Windows.Forms.Padding(0);
            this.NbIntervalTimer.SetMaximum(new decimal(new int[] {
            9999999,
            0,
            0,
            0}));
            this.NbIntervalTimer.SetMinimum(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbIntervalTimer.Name = "NbIntervalTimer";
            this.NbIntervalTimer.Padding = new System.Windows.Forms.Padding(7, 3, 7, 2);
            this.NbIntervalTimer.SetReadOnly(false);
            this.NbIntervalTimer.Size = new System.Drawing.Size(106, 27);
            this.NbIntervalTimer.TabIndex = 1;
            this.NbIntervalTimer.SetValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            // 
            // NbIntervalMicroTimer
            // 
            this.NbIntervalMicroTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.NbIntervalMicroTimer.SetDecimalPlaces(0);
            this.NbIntervalMicroTimer.SetIncrement(new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.NbIntervalMicroTimer.Location = new System.Drawing.Point(415, 101);
            this.NbIntervalMicroTimer.Margin = new System.Windows.Forms.Padding(0);
            this.NbIntervalMicroTimer.SetMaximum(new decimal(new int[] {
            9999999,
            0,
            0,
            0}));
            this.NbIntervalMicroTimer.SetMinimum(new decimal(new int[] {
            2,
            0,
            0,
            0}));
            this.NbIntervalMicroTimer.Name = "NbIntervalMicroTimer";
            this.NbIntervalMicroTimer.Padding = new System.Windows.Forms.Padding(7, 3, 7, 2);
            this.NbIntervalMicroTimer.SetReadOnly(false);
            this.NbIntervalMicroTimer.Size = new System.Drawing.Size(106, 27);
            this.NbIntervalMicroTimer.TabIndex = 2;
            this.NbIntervalMicroTimer.SetValue(new decimal(new int[] {
            2,
            0,
            0,
            0}));
            // 
            // CkUseTimerSub
            // 
            this.CkUseTimerSub.AutoSize = true;
            this.CkUseTimerSub.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkUseTimerSub.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkUseTimerSub.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkUseTimerSub.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkUseTimerSub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkUseTimerSub.Location = new System.Drawing.Point(15, 139);
            this.CkUseTimerSub.Name = "CkUseTimerSub";
            this.CkUseTimerSub.Size = new System.Drawing.Size(404, 21);
            this.CkUseTimerSub.TabIndex = 3;
            this.CkUseTimerSub.Text = "Display time of current round on a second timer";
            this.CkUseTimerSub.UseVisualStyleBackColor = true;
            this.CkUseTimerSub.CheckedChanged += new System.EventHandler(this.CkUseTimerSub_CheckedChanged);
            // 
            // RadUseSecondsTimer
            // 
            this.RadUseSecondsTimer.AutoSize = true;
            this.RadUseSecondsTimer.BackColor = System.Drawing.Color.White;
            this.RadUseSecondsTimer.Location = new System.Drawing.Point(5, 4);
            this.RadUseSecondsTimer.Name = "RadUseSecondsTimer";
            this.RadUseSecondsTimer.SetNormalBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.RadUseSecondsTimer.SetHoverBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.RadUseSecondsTimer.SetCheckedColor(System.Drawing.Color.Black);
            this.RadUseSecondsTimer.SetPressedBackColor(System.Drawing.Color.Silver);
            this.RadUseSecondsTimer.Size = new System.Drawing.Size(302, 17);
            this.RadUseSecondsTimer.TabIndex = 0;
            this.RadUseSecondsTimer.TabStop = true;
            this.RadUseSecondsTimer.Text = "Use one-second timer (less accurate, less demands)";
            this.RadUseSecondsTimer.UseVisualStyleBackColor = true;
            this.RadUseSecondsTimer.CheckedChanged += new System.EventHandler(this.RadUseSecondsTimer_CheckedChanged);
            // 
            // RadUseTimer
            // 
            this.RadUseTimer.AutoSize = true;
            this.RadUseTimer.BackColor = System.Drawing.Color.White;
            this.RadUseTimer.Location = new System.Drawing.Point(5, 32);
            this.RadUseTimer.Name = "RadUseTimer";
            this.RadUseTimer.SetNormalBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.RadUseTimer.SetHoverBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.RadUseTimer.SetCheckedColor(System.Drawing.Color.Black);
            this.RadUseTimer.SetPressedBackColor(System.Drawing.Color.Silver);
            this.RadUseTimer.Size = new System.Drawing.Size(271, 17);
            this.RadUseTimer.TabIndex = 1;
            this.RadUseTimer.TabStop = true;
            this.RadUseTimer.Text = "Use 15ms timer (possibly less accurate)";
            this.RadUseTimer.UseVisualStyleBackColor = true;
            this.RadUseTimer.CheckedChanged += new System.EventHandler(this.RadUseTimer_CheckedChanged);
            // 
            // RadUseMicroTimer
            // 
            this.RadUseMicroTimer.AutoSize = true;
            this.RadUseMicroTimer.BackColor = System.Drawing.Color.White;
            this.RadUseMicroTimer.Location = new System.Drawing.Point(5, 60);
            this.RadUseMicroTimer.Name = "RadUseMicroTimer";
            this.RadUseMicroTimer.SetNormalBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.RadUseMicroTimer.SetHoverBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.RadUseMicroTimer.SetCheckedColor(System.Drawing.Color.Black);
            this.RadUseMicroTimer.SetPressedBackColor(System.Drawing.Color.Silver);
            this.RadUseMicroTimer.Size = new System.Drawing.Size(371, 17);
            this.RadUseMicroTimer.TabIndex = 2;
            this.RadUseMicroTimer.TabStop = true;
            this.RadUseMicroTimer.Text = "Use 950us timer (more accurate, higher CPU demands)";
            this.RadUseMicroTimer.UseVisualStyleBackColor = true;
            this.RadUseMicroTimer.CheckedChanged += new System.EventHandler(this.RadUseMicroTimer_CheckedChanged);
            this.RadUseMicroTimer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RadUseMicroTimer_MouseClick);
            // 
            // DDValignTimerSub
            // 
            this.DDValignTimerSub.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.DDValignTimerSub.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.DDValignTimerSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DDValignTimerSub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DDValignTimerSub.ForeColor = System.Drawing.Color.Black;
            this.DDValignTimerSub.FormattingEnabled = true;
            this.DDValignTimerSub.ItemHeight = 17;
            this.DDValignTimerSub.Items.AddRange(new object[] {
            "Center",
            "Top",
            "Bottom"});
            this.DDValignTimerSub.Location = new System.Drawing.Point(280, 141);
            this.DDValignTimerSub.Name = "DDValignTimerSub";
            this.DDValignTimerSub.Size = new System.Drawing.Size(105, 23);
            this.DDValignTimerSub.TabIndex = 3;
            this.DDValignTimerSub.TabStop = false;
            // 
            // CkShowTimerInWindowTitle
            // 
            this.CkShowTimerInWindowTitle.AutoSize = true;
            this.CkShowTimerInWindowTitle.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkShowTimerInWindowTitle.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkShowTimerInWindowTitle.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkShowTimerInWindowTitle.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkShowTimerInWindowTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkShowTimerInWindowTitle.Location = new System.Drawing.Point(15, 29);
            this.CkShowTimerInWindowTitle.Margin = new System.Windows.Forms.Padding(4);
            this.CkShowTimerInWindowTitle.Name = "CkShowTimerInWindowTitle";
            this.CkShowTimerInWindowTitle.Size = new System.Drawing.Size(266, 21);
            this.CkShowTimerInWindowTitle.TabIndex = 0;
            this.CkShowTimerInWindowTitle.Text = "Show timer in window title (except while idle)";
            this.CkShowTimerInWindowTitle.UseVisualStyleBackColor = true;
            // 
            // CkShowTimerInTrayIconTooltip
            // 
            this.CkShowTimerInTrayIconTooltip.AutoSize = true;
            this.CkShowTimerInTrayIconTooltip.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkShowTimerInTrayIconTooltip.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkShowTimerInTrayIconTooltip.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkShowTimerInTrayIconTooltip.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkShowTimerInTrayIconTooltip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkShowTimerInTrayIconTooltip.Location = new System.Drawing.Point(15, 56);
            this.CkShowTimerInTrayIconTooltip.Margin = new System.Windows.Forms.Padding(4);
            this.CkShowTimerInTrayIconTooltip.Name = "CkShowTimerInTrayIconTooltip";
            this.CkShowTimerInTrayIconTooltip.Size = new System.Drawing.Size(130, 21);
            this.CkShowTimerInTrayIconTooltip.TabIndex = 1;
            this.CkShowTimerInTrayIconTooltip.Text = "Show in tray tooltip";
            this.CkShowTimerInTrayIconTooltip.UseVisualStyleBackColor = true;
            // 
            // DDValignTimer
            // 
            this.DDValignTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.DDValignTimer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.DDValignTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DDValignTimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DDValignTimer.ForeColor = System.Drawing.Color.Black;
            this.DDValignTimer.FormattingEnabled = true;
            this.DDValignTimer.ItemHeight = 17;
            this.DDValignTimer.Items.AddRange(new object[] {
            "Center",
            "Top",
            "Bottom"});
            this.DDValignTimer.Location = new System.Drawing.Point(280, 112);
            this.DDValignTimer.Name = "DDValignTimer";
            this.DDValignTimer.Size = new System.Drawing.Size(105, 23);
            this.DDValignTimer.TabIndex = 1;
            this.DDValignTimer.TabStop = false;
            // 
            // CkAllowHotkeys
            // 
            this.CkAllowHotkeys.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkAllowHotkeys.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkAllowHotkeys.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkAllowHotkeys.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkAllowHotkeys.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkAllowHotkeys.Location = new System.Drawing.Point(20, 7);
            this.CkAllowHotkeys.Margin = new System.Windows.Forms.Padding(4);
            this.CkAllowHotkeys.Name = "CkAllowHotkeys";
            this.CkAllowHotkeys.Size = new System.Drawing.Size(77, 21);
            this.CkAllowHotkeys.TabIndex = 1;
            this.CkAllowHotkeys.Text = "On/off";
            this.CkAllowHotkeys.UseVisualStyleBackColor = true;
            this.CkAllowHotkeys.CheckedChanged += new System.EventHandler(this.CkAllowHotkeys_CheckedChanged);
            // 
            // TbHotkeyAction
            // 
            this.TbHotkeyAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.TbHotkeyAction.Location = new System.Drawing.Point(6, 32);
            this.TbHotkeyAction.Name = "TbHotkeyAction";
            this.TbHotkeyAction.SetPadding(new System.Windows.Forms.Padding(7, 4, 7, 4));
            this.TbHotkeyAction.SetReadOnly(true);
            this.TbHotkeyAction.Size = new System.Drawing.Size(149, 27);
            this.TbHotkeyAction.TabIndex = 1;
            // 
            // TbHotkeyReset
            // 
            this.TbHotkeyReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.TbHotkeyReset.Location = new System.Drawing.Point(410, 32);
            this.TbHotkeyReset.Name = "TbHotkeyReset";
            this.TbHotkeyReset.SetPadding(new System.Windows.Forms.Padding(7, 4, 7, 4));
            this.TbHotkeyReset.SetReadOnly(true);
            this.TbHotkeyReset.Size = new System.Drawing.Size(149, 27);
            this.TbHotkeyReset.TabIndex = 9;
            // 
            // TbHotkeyRound
            // 
            this.TbHotkeyRound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.TbHotkeyRound.Location = new System.Drawing.Point(208, 32);
            this.TbHotkeyRound.Name = "TbHotkeyRound";
            this.TbHotkeyRound.SetPadding(new System.Windows.Forms.Padding(7, 4, 7, 4));
            this.TbHotkeyRound.SetReadOnly(true);
            this.TbHotkeyRound.Size = new System.Drawing.Size(149, 27);
            this.TbHotkeyRound.TabIndex = 5;
            // 
            // CkAllowSounds
            // 
            this.CkAllowSounds.AutoSize = true;
            this.CkAllowSounds.SetBoxBackColor(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230))))));
            this.CkAllowSounds.SetHoverBoxColor(System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218))))));
            this.CkAllowSounds.SetPressedBoxColor(System.Drawing.Color.Silver);
            this.CkAllowSounds.SetCheckMarkColor(System.Drawing.Color.Black);
            this.CkAllowSounds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CkAllowSounds.Location = new System.Drawing.Point(11, 16);
            this.CkAllowSounds.Margin = new System.Windows.Forms.Padding(4);
            this.CkAllowSounds.Name = "CkAllowSounds";
            this.CkAllowSounds.Size = new System.Drawing.Size(70, 21);
            this.CkAllowSounds.TabIndex = 0;
            this.CkAllowSounds.Text = "On/off";
            this.CkAllowSounds.UseVisualStyleBackColor = true;
            this.CkAllowSounds.CheckedChanged += new System.EventHandler(this.CkAllowSounds_CheckedChanged);
            // 
            // TrackSoundsVolume
            // 
            this.TrackSoundsVolume.BackColor = System.Drawing.Color.White;
            this.TrackSoundsVolume.Location = new System.Drawing.Point(12, 4);
            this.TrackSoundsVolume.SetMaximum(100);
            this.TrackSoundsVolume.SetMinimum(0);
            this.TrackSoundsVolume.Name = "TrackSoundsVolume";
            this.TrackSoundsVolume.Size = new System.Drawing.Size(447, 32);
            this.TrackSoundsVolume.TabIndex = 0;
            this.TrackSoundsVolume.TabStop = false;
            this.TrackSoundsVolume.SetValue(100);
            this.TrackSoundsVolume.AddValueChangedListener(new System.EventHandler(this.TrackSoundsVolume_ValueChanged));
            this.TrackSoundsVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrackSoundsVolume_MouseDown);
            this.TrackSoundsVolume.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrackSoundsVolume_MouseMove);
            this.TrackSoundsVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackSoundsVolume_MouseUp);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(641, 477);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.TabSettings);
            this.Controls.Add(this.BtCancel);
            this.Controls.Add(this.BtSave);
            this.Font = new System.Drawing.Font("Verdana", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.PanHotkeys.ResumeLayout(false);
            this.PanHotkeys.PerformLayout();
            this.PanSounds.ResumeLayout(false);
            this.PanSounds.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TabSettings.ResumeLayout(false);
            this.TpGeneral.ResumeLayout(false);
            this.GrpOnProgramStart.ResumeLayout(false);
            this.GrpOnProgramStart.PerformLayout();
            this.PanPipes.ResumeLayout(false);
            this.PanPipes.PerformLayout();
            this.TpTimers.ResumeLayout(false);
            this.GrpRoundTimeStr.ResumeLayout(false);
            this.GrpRoundTimeStr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.GrpTimers.ResumeLayout(false);
            this.GrpTimers.PerformLayout();
            this.TpVisuals.ResumeLayout(false);
            this.TpVisuals.PerformLayout();
            this.GrpShowTimer.ResumeLayout(false);
            this.GrpShowTimer.PerformLayout();
            this.TpHotkeys.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.TpSounds.ResumeLayout(false);
            this.TpSounds.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private FlatCheckBox CkAllowHotkeys;
        private System.Windows.Forms.Button BtSave;
        private AutoCompleteBox TbHotkeyAction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BtSetHotkeyAction;
        private System.Windows.Forms.Button BtClearHotkeyAction;
        private System.Windows.Forms.Button BtClearHotkeyRound;
        private System.Windows.Forms.Button BtSetHotkeyRound;
        private AutoCompleteBox TbHotkeyRound;
        private System.Windows.Forms.Button BtClearHotkeyReset;
        private System.Windows.Forms.Button BtSetHotkeyReset;
        private AutoCompleteBox TbHotkeyReset;
        private System.Windows.Forms.Button BtCancel;
        private System.Windows.Forms.Panel PanHotkeys;
        private FlatCheckBox CkShowTimerInWindowTitle;
        private FlatCheckBox CkShowTimerInTrayIconTooltip;
        private AutoCompleteBox TbRoundTimeString;
        private System.Windows.Forms.Label LbRoundTimeString;
        private System.Windows.Forms.Button BtRoundStrShowInfo;
        private FlatCheckBox CkAllowSounds;
        private SliderControl TrackSoundsVolume;
        private System.Windows.Forms.Panel PanSounds;
        private System.Windows.Forms.ToolTip TtSoundsVolume;
        private System.Windows.Forms.Label LbSoundsVolume;
        private System.Windows.Forms.Button BtHighResTimerShowInfo;
        private ColorRadioButton RadUseTimer;
        private ColorRadioButton RadUseMicroTimer;
        private System.Windows.Forms.Panel panel1;
        private FlatCheckBox CkUseTimerSub;
        private System.Windows.Forms.TabControl TabSettings;
        private System.Windows.Forms.TabPage TpGeneral;
        private System.Windows.Forms.TabPage TpTimers;
        private System.Windows.Forms.TabPage TpHotkeys;
        private System.Windows.Forms.TabPage TpSounds;
        private System.Windows.Forms.Label LbNoteRoundTimeStr;
        private ColorRadioButton RadUseSecondsTimer;
        private FlatCheckBox CkStartMinimizedInTray;
        private FlatCheckBox CkStartTimerOnProgramStart;
        private System.Windows.Forms.GroupBox GrpOnProgramStart;
        private System.Windows.Forms.GroupBox GrpShowTimer;
        private System.Windows.Forms.GroupBox GrpRoundTimeStr;
        private System.Windows.Forms.GroupBox GrpTimers;
        private FlatCheckBox CkCheckForUpdates;
        private FlatCheckBox CkUseIpcPipes;
        private System.Windows.Forms.Button BtIpcPipesShowInfo;
        private System.Windows.Forms.Panel PanPipes;
        private NumericSpinner NbPipeClientsAmount;
        private System.Windows.Forms.Label LbPipeClientsAmount;
        private AutoCompleteBox TbPipeNamePrefix;
        private System.Windows.Forms.Label label4;
        private NumericSpinner NbIntervalMicroTimer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private NumericSpinner NbIntervalSecondsTimer;
        private NumericSpinner NbIntervalTimer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button BtIntervalShowInfo;
        private System.Windows.Forms.TabPage TpVisuals;
        private FlatComboBox DDValignTimer;
        private System.Windows.Forms.Label label9;
        private FlatComboBox DDValignTimerSub;
        private System.Windows.Forms.Label label10;
        private FlatCheckBox CkRestoreUICustomizations;
        private System.Windows.Forms.GroupBox groupBox1;
        private FlatCheckBox CkStartMinimized;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button BtIntervalsSetToDefault;
        private System.Windows.Forms.Button BtRoundStrSetToDefault;
    }
}

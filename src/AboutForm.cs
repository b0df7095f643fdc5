/*
 * A small fixed-size dialog with an info label, an icon, two link buttons that pass a decoded
 * string to Process.Start, and a third button that opens a message dialog. The constructor turns
 * on double buffering and removes focus cues from the buttons. On Shown, the active control is
 * cleared so that no button starts out focused.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed class AboutForm : Form
{
    private IContainer components;
    private Button NoButton;
    private Label InfoLabel;
    private PictureBox IconPictureBox;
    private Button DonateLink;
    private Button IssuesLink;

    public AboutForm()
    {
        this.InitializeComponent();
        this.DoubleBuffered = true;
        UiHelpers.EnableDoubleBuffering(this);
        UiHelpers.DisableButtonFocus(this);
    }

    private void NoButton_Click(object sender, EventArgs e)
    {
        // These are static settings on MessageDialog, so they stay set for any later
        // MessageDialog.Show call in the program, not just this one.
        MessageDialog.WarnRatio = 0.5;
        MessageDialog.AlertRatio = 0.45f;
        MessageDialog.DialogFont = this.Font;
        MessageDialog.Show(this, Resources.GetSetDefErrorMsg(), StringResources.DecodeString(633378313));
    }

    private void IssuesLink_Click(object sender, EventArgs e)
    {
        Process.Start(StringResources.DecodeString(633372892));
    }

    private void DonateLink_Click(object sender, EventArgs e)
    {
        Process.Start(StringResources.DecodeString(633378388));
    }

    private void OnShown(object sender, EventArgs e)
    {
        this.ActiveControl = null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null) this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutForm));
        this.NoButton = new Button();
        this.InfoLabel = new Label();
        this.IconPictureBox = new PictureBox();
        this.DonateLink = new Button();
        this.IssuesLink = new Button();
        ((ISupportInitialize)this.IconPictureBox).BeginInit();
        this.SuspendLayout();
        this.NoButton.BackColor = Color.FromArgb(230, 230, 230);
        this.NoButton.FlatAppearance.BorderSize = 0;
        this.NoButton.FlatAppearance.MouseDownBackColor = Color.Silver;
        this.NoButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
        this.NoButton.FlatStyle = FlatStyle.Flat;
        this.NoButton.Location = new Point(99, 164);
        this.NoButton.Margin = new Padding(4);
        this.NoButton.Name = StringResources.DecodeString(633378381);
        this.NoButton.Size = new Size(354, 32);
        this.NoButton.TabIndex = 1;
        this.NoButton.Text = StringResources.DecodeString(633378475);
        this.NoButton.UseVisualStyleBackColor = false;
        this.NoButton.Click += this.NoButton_Click;
        this.InfoLabel.Location = new Point(96, 14);
        this.InfoLabel.Margin = new Padding(0);
        this.InfoLabel.Name = StringResources.DecodeString(633378557);
        this.InfoLabel.Size = new Size(357, 187);
        this.InfoLabel.TabIndex = 0;
        this.InfoLabel.Text = componentResourceManager.GetString(StringResources.DecodeString(633378539));
        this.IconPictureBox.Image = (Image)componentResourceManager.GetObject(StringResources.DecodeString(633378524));
        this.IconPictureBox.Location = new Point(14, 14);
        this.IconPictureBox.Margin = new Padding(0);
        this.IconPictureBox.Name = StringResources.DecodeString(633378612);
        this.IconPictureBox.Size = new Size(64, 64);
        this.IconPictureBox.TabIndex = 3;
        this.IconPictureBox.TabStop = false;
        this.DonateLink.BackColor = Color.FromArgb(230, 230, 230);
        this.DonateLink.FlatAppearance.BorderSize = 0;
        this.DonateLink.FlatAppearance.MouseDownBackColor = Color.Silver;
        this.DonateLink.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
        this.DonateLink.FlatStyle = FlatStyle.Flat;
        this.DonateLink.Image = (Image)componentResourceManager.GetObject(StringResources.DecodeString(633378598));
        this.DonateLink.Location = new Point(353, 51);
        this.DonateLink.Margin = new Padding(0);
        this.DonateLink.Name = StringResources.DecodeString(633378584);
        this.DonateLink.Size = new Size(100, 32);
        this.DonateLink.TabIndex = 3;
        this.DonateLink.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.DonateLink.UseVisualStyleBackColor = false;
        this.DonateLink.Click += this.DonateLink_Click;
        this.IssuesLink.BackColor = Color.FromArgb(230, 230, 230);
        this.IssuesLink.FlatAppearance.BorderSize = 0;
        this.IssuesLink.FlatAppearance.MouseDownBackColor = Color.Silver;
        this.IssuesLink.FlatAppearance.MouseOverBackColor = Color.FromArgb(218, 218, 218);
        this.IssuesLink.FlatStyle = FlatStyle.Flat;
        this.IssuesLink.Image = (Image)componentResourceManager.GetObject(StringResources.DecodeString(633380788));
        this.IssuesLink.Location = new Point(353, 13);
        this.IssuesLink.Margin = new Padding(0);
        this.IssuesLink.Name = StringResources.DecodeString(633380779);
        this.IssuesLink.Size = new Size(100, 32);
        this.IssuesLink.TabIndex = 2;
        this.IssuesLink.Text = StringResources.DecodeString(633380760);
        this.IssuesLink.TextAlign = ContentAlignment.MiddleRight;
        this.IssuesLink.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.IssuesLink.UseVisualStyleBackColor = false;
        this.IssuesLink.Click += this.IssuesLink_Click;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.ClientSize = new Size(466, 209);
        this.Controls.Add(this.DonateLink);
        this.Controls.Add(this.IssuesLink);
        this.Controls.Add(this.NoButton);
        this.Controls.Add(this.InfoLabel);
        this.Controls.Add(this.IconPictureBox);
        this.Font = new Font(StringResources.DecodeString(633380439), 13F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResources.DecodeString(633372838);
        this.Padding = new Padding(10,12,10,12);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResources.DecodeString(633378564);
        this.Shown += this.OnShown;
        ((ISupportInitialize)this.IconPictureBox).EndInit();
        this.ResumeLayout(false);
    }
}
